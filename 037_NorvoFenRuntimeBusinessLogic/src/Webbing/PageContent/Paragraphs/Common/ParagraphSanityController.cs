using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Common;

/// <summary>Keeps what lies below a paragraph on the paragraph's page, container and area.</summary>
public static class ParagraphSanityController
{
    /// <summary>
    /// Gives the paragraph's columns, and their articles, the paragraph's page, container and area
    /// where they differ, and stores them. True when anything was changed.
    /// </summary>
    public static bool EnsureHierachy(StoreInformation storeInformation, WebParagraph paragraph)
    {
        if (paragraph == null) throw new ArgumentNullException(nameof(paragraph));
        var changed = false;
        foreach (var column in paragraph.Columns)
        {
            if (column.PageID != paragraph.PageID || column.ContainerID != paragraph.ContainerID || !sameArea(column.AreaName, paragraph.AreaName))
            {
                column.Paragraph = paragraph;
                column.Store(storeInformation);
                changed = true;
            }

            foreach (var article in column.GetArticles())
            {
                if (article.PageID == column.PageID && article.ContainerID == column.ContainerID && article.ParagraphID == column.ParagraphID &&
                    sameArea(article.AreaName, column.AreaName))
                {
                    continue;
                }

                article.ParagraphColumn = column;
                article.Store(storeInformation);
                changed = true;
            }
        }

        return changed;
    }

    /// <summary>
    /// Gives the container's paragraphs the container's page and area where they differ (and so on
    /// down to the articles). True when anything was changed.
    /// </summary>
    public static bool EnsureHierachy(StoreInformation storeInformation, WebContainer container)
    {
        if (container == null) throw new ArgumentNullException(nameof(container));
        var changed = false;
        foreach (var paragraph in container.Paragraphs)
        {
            if (paragraph.PageID != container.PageID || !sameArea(paragraph.AreaName, container.AreaName))
            {
                paragraph.Container = container;
                paragraph.Store(storeInformation);
                changed = true;
            }

            changed |= EnsureHierachy(storeInformation, paragraph);
        }

        return changed;
    }

    private static bool sameArea(string? a, string? b) => string.Equals(a ?? string.Empty, b ?? string.Empty, StringComparison.OrdinalIgnoreCase);
}
