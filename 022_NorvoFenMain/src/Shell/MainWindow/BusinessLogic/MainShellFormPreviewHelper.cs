/*
 * Forwards preview requests to the main form's Blazor side. Each public method logs a caption and
 * then queues work on the host's idle queue. That work wraps the method's arguments in a payload
 * model under a fixed message name and awaits OnMessageFromWinForms on the form's communication
 * context. If the helper was built with a null form, nothing is sent, but the log entry is still
 * written.
 */
#nullable enable

using System;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.MainWindow.WebViewScriptCommunication.Models;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.Shell.MainWindow.BusinessLogic;

public sealed class MainShellFormPreviewHelper(MainShellForm? mainForm)
{
	public void ShowFile(string? previewFilePathInput, string previewHttpUrlInput, bool rendered, string? anchorNameInput, bool needPhpInput, bool forceReload = false)
	{
		string caption = $"Datei '" + previewHttpUrlInput + "' soll angezeigt werden.";
		LogAndTraceHelper.LogInfo(caption);

		// The callback runs only when the idle queue processes it, so the method returns before
		// the message is delivered. The caption also serves as the label of the queue entry.
		MainHost.Instance.IdleQueueProcessor.AddAsync(caption, async () =>
		{
			if (mainForm != null)
			{
				await mainForm.Context.Communication.OnMessageFromWinForms.InvokeAsync(new MessageFromWinFormsModel
				{
					Message = "PreviewShowFile",
					Payload = new PreviewShowFileModel
					{
						PreviewFilePathInput = previewFilePathInput,
						PreviewHttpUrlInput = previewHttpUrlInput,
						Rendered = rendered,
						AnchorNameInput = anchorNameInput,
						NeedPhp = needPhpInput,
						ForceReload = forceReload
					}
				});
			}
		});
	}

	public void ShowRenderingError(WebPage page, Exception x)
	{
		// Reads x.Message, page.Name and page.ID before queuing, so a null page or exception fails
		// here rather than in the queued work.
		string caption = $"Rendering-Fehler '{x.Message}' für Seite '{page.Name}', ID #{page.ID} soll angezeigt werden.";
		LogAndTraceHelper.LogInfo(caption);

		MainHost.Instance.IdleQueueProcessor.AddAsync(caption, async () =>
		{
			if (mainForm != null)
			{
				await mainForm.Context.Communication.OnMessageFromWinForms.InvokeAsync(new MessageFromWinFormsModel
				{
					Message = "PreviewShowRenderingError",
					Payload = new PreviewShowRenderingErrorModel
					{
						Page = page,
						Exception = x
					}
				});
			}
		});
	}

	public void CheckDoUpdatePreview(string? anchorName, bool needPhp)
	{
		string caption = "Vorschau soll für Anchor '" + anchorName + "' aktualisiert werden.";
		LogAndTraceHelper.LogInfo(caption);

		MainHost.Instance.IdleQueueProcessor.AddAsync(caption, async () =>
		{
			if (mainForm != null)
			{
				await mainForm.Context.Communication.OnMessageFromWinForms.InvokeAsync(new MessageFromWinFormsModel
				{
					Message = "PreviewCheckDoUpdatePreview",
					Payload = new PreviewCheckDoUpdatePreviewModel
					{
						AnchorName = anchorName,
						NeedPhp = needPhp
					}
				});
			}
		});
	}
}
