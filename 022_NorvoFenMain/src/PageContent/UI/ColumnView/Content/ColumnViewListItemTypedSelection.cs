using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;

namespace NorvoFen.Main.PageContent.UI.ColumnView.Content;

/// <summary>
/// Represents a strongly-typed view of the current column view selection,
/// where each property contains only the resolved entities for that type.
/// </summary>
public sealed class ColumnViewListItemTypedSelection
{
    /// <summary>
    /// Selected container entities.
    /// <br/><see langword="null"/> means no container is selected,
    /// an empty array means no selected container is available for the current mode,
    /// otherwise it contains one or more selected containers.
    /// </summary>
    public WebContainer[]? Containers { get; init; }

    /// <summary>
    /// Selected paragraph entities.
    /// <br/><see langword="null"/> means no paragraph is selected,
    /// an empty array means no selected paragraph is available for the current mode,
    /// otherwise it contains one or more selected paragraphs.
    /// </summary>
    public WebParagraph[]? Paragraphs { get; init; }

    /// <summary>
    /// Selected paragraph column entities.
    /// <br/><see langword="null"/> means no column is selected,
    /// an empty array means no selected column is available for the current mode,
    /// otherwise it contains one or more selected columns.
    /// </summary>
    public WebParagraphColumn[]? Columns { get; init; }

    /// <summary>
    /// Selected article entities.
    /// <br/><see langword="null"/> means no article is selected,
    /// an empty array means no selected article is available for the current mode,
    /// otherwise it contains one or more selected articles.
    /// </summary>
    public WebArticle[]? Articles { get; init; }
}
