/*
 * Payload classes carried with preview and page tree messages. They hold values only and have no
 * behavior.
 */
#nullable enable

using System;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.Shell.MainWindow.BusinessLogic;

public sealed class PreviewCheckSyncPageTreeModel
{
	public string? Url { get; init; }

	public string? Frame { get; init; }

	/// <summary>
	/// Url and Frame are fixed once initialized, but the frame flags and ParentFrame can still be
	/// changed after the object is built.
	/// </summary>
	public bool IsInsideFrame { get; set; }

	public bool HasParentFrame { get; set; }

	public string? ParentFrame { get; set; }
}

public sealed class PreviewJsPostMessageToInnerIFrameModel
{
	public string? Message { get; init; }

	public object? Data { get; init; }
}

public sealed class PreviewShowRenderingErrorModel
{
	/// <summary>
	/// ShowRenderingError in the preview helper sets both to non-null values.
	/// </summary>
	public WebPage? Page { get; init; }

	public Exception? Exception { get; init; }
}

public sealed class PreviewCheckDoUpdatePreviewModel
{
	public string? AnchorName { get; init; }

	public bool NeedPhp { get; init; }
}

public sealed class PreviewShowFileModel
{
	public string? PreviewFilePathInput { get; init; }

	public string? PreviewHttpUrlInput { get; init; }

	public bool Rendered { get; init; }

	public string? AnchorNameInput { get; init; }

	public bool NeedPhp { get; init; }

	public bool ForceReload { get; init; }
}

public sealed class PageTreeRefreshNodeDataModel
{
	public int PageId { get; init; }
}
