/*
 * Event data naming a page and an article to go to, with the kind of area node and an optional
 * attribute id or name.
 */
using System;
using NorvoFen.Main.PageContent.UI.ColumnView;

namespace NorvoFen.Main.Assets.UI.Files.Main.Content;

/// <summary>
/// Bei einem User-Objekt!
/// Oder den ConditionalName.
/// </summary>
public sealed class FileAssetFilesGotoEventArgs : EventArgs
{
	public required int PageID { get; init; }

	public required int ArticleID { get; init; }

	public required AreaNodeType GotoType { get; init; }

	public int AttributeID { get; init; }

	public string? AttributeName { get; init; }
}
