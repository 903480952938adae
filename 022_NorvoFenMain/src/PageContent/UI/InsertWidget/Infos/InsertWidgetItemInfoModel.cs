/*
 * Init-only description of one insert widget entry: its element information, text, tooltip, bitmap
 * or SVG icon as base64, ordering positions, and flags for MRU entries, article styles and article
 * groups.
 */
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.StylesCaching;

namespace NorvoFen.Main.PageContent.UI.InsertWidget.Infos;

public sealed class InsertWidgetItemInfoModel
{
    /// <summary>
    /// Its Name is the key InsertWidgetMruHelper stores when the item is added to the MRU list.
    /// </summary>
    public ArticleSelectElementInformation? ElementInformation { get; init; }

    public bool IsMruEntry { get; init; } = false;

    public int OrderPosition { get; init; } = 0;

    public int ChildCategoryOrderPosition { get; init; }

    public string? Text { get; init; }

    public string? ToolTipText { get; init; }

    public string? BitmapImageBase64 { get; init; }

    public string? SvgImageBase64 { get; init; }

    public bool IsArticleStyle { get; init; }

    public bool IsArticleGroup { get; init; }
}
