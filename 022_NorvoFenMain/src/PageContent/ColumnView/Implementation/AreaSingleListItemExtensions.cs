/*
 * Casts column-view list items to their page-content entity types and builds a TypedSelection that
 * splits items into containers, paragraphs, columns and articles. TypedSelection can widen a
 * selection down the hierarchy or prune entries whose ancestor is also selected, and the other
 * methods test the four resulting arrays.
 */
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks.Core;

namespace NorvoFen.Main.PageContent.ColumnView.Implementation;

internal static class AreaSingleListItemExtensions
{
    /// <summary>
    /// Each As… helper yields null when the item is null or its wrapped entity is another type, so
    /// callers can probe all four in turn.
    /// </summary>
    public static WebArticle? AsArticle(this AreaSingleListItem item) =>
        item?.Entity.Entity as WebArticle;

    public static WebParagraphColumn? AsColumn(this AreaSingleListItem item) =>
        item?.Entity.Entity as WebParagraphColumn;

    public static WebParagraph? AsParagraph(this AreaSingleListItem item) =>
        item?.Entity.Entity as WebParagraph;

    public static WebContainer? AsContainer(this AreaSingleListItem item) =>
        item?.Entity.Entity as WebContainer;
    
    /// <summary>
    /// True only when no entity in any of the four arrays reports IsSymlinkIntelligent; checking
    /// stops at the first hit, and an empty selection gives true.
    /// </summary>
    public static bool IsNoSymlinkAtAll(this TypedSelection sel)
    {
        if (sel.Articles.Any(e => e.IsSymlinkIntelligent()))
        {
            return false;
        }

        if (sel.Columns.Any(e => e.IsSymlinkIntelligent()))
        {
            return false;
        }
        
        if (sel.Paragraphs.Any(e => e.IsSymlinkIntelligent()))
        {
            return false;
        }
        
        if (sel.Container.Any(e => e.IsSymlinkIntelligent()))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Same shape as IsNoSymlinkAtAll but tests IsImplicitSymlink, so the two results can differ
    /// for one selection.
    /// </summary>
    public static bool IsNoSymlinkChildAtAll(this TypedSelection sel)
    {
        if (sel.Articles.Any(e => e.IsImplicitSymlink()))
        {
            return false;
        }

        if (sel.Columns.Any(e => e.IsImplicitSymlink()))
        {
            return false;
        }
        
        if (sel.Paragraphs.Any(e => e.IsImplicitSymlink()))
        {
            return false;
        }
        
        if (sel.Container.Any(e => e.IsImplicitSymlink()))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Counts non-empty arrays; zero or one passes, so an empty selection also counts as one type,
    /// while articles plus columns gives 2 and fails.
    /// </summary>
    public static bool IsOfOneTypeOnly(this TypedSelection sel)
    {
        var numberOfFilledArrays = 0;

        if (sel.Container.Any()) numberOfFilledArrays++;
        if (sel.Paragraphs.Any()) numberOfFilledArrays++;
        if (sel.Columns.Any()) numberOfFilledArrays++;
        if (sel.Articles.Any()) numberOfFilledArrays++;

        return numberOfFilledArrays <= 1;
    }

    public static bool IsEmpty(this TypedSelection sel)
    {
        var numberOfFilledArrays = 0;

        if (sel.Container.Any()) numberOfFilledArrays++;
        if (sel.Paragraphs.Any()) numberOfFilledArrays++;
        if (sel.Columns.Any()) numberOfFilledArrays++;
        if (sel.Articles.Any()) numberOfFilledArrays++;

        return numberOfFilledArrays <= 0;
    }
    
    public static TypedSelection TypedSelection(this IEnumerable<AreaSingleListItem> items, TypedSelectionMode mode)
    {
        // Materialized once because the items are walked four times below.
        var folderItemAsList = items.ToList();

        // Each item goes into the set for its entity's runtime type; other types are dropped and
        // duplicates collapse in the hash sets.
        var container = folderItemAsList.Select(i => i.Entity.Entity).OfType<WebContainer>().ToHashSet();
        var paragraphs = folderItemAsList.Select(i => i.Entity.Entity).OfType<WebParagraph>().ToHashSet();
        var columns = folderItemAsList.Select(i => i.Entity.Entity).OfType<WebParagraphColumn>().ToHashSet();
        var articles = folderItemAsList.Select(i => i.Entity.Entity).OfType<WebArticle>().ToHashSet();

        switch (mode)
        {
            case TypedSelectionMode.UnwindAll:
                // Order matters: paragraphs are filled from containers before being walked for
                // columns, and columns before articles, so one pass reaches every level, inactive
                // articles included.
                MoreLinq.MoreEnumerable.ForEach(container, e => paragraphs.UnionWith(e.Paragraphs));
                MoreLinq.MoreEnumerable.ForEach(paragraphs, e => columns.UnionWith(e.Columns));
                MoreLinq.MoreEnumerable.ForEach(columns, e => articles.UnionWith(e.GetArticles(ArticleActiveMode.IncludingInactive)));
                break;

            case TypedSelectionMode.RemoveExplicitChildren:
                // Articles are pruned first while the other sets still hold their original
                // members; with container C, paragraph P in C and article A in P, A goes because P
                // is present, P goes because of C, leaving only C.
                articles.RemoveWhere(e =>
                    columns.Contains(e.ParagraphColumn) ||
                    paragraphs.Contains(e.Paragraph) ||
                    container.Contains(e.Paragraph?.Container));
                columns.RemoveWhere(e =>
                    paragraphs.Contains(e.Paragraph) ||
                    container.Contains(e.Paragraph?.Container));
                paragraphs.RemoveWhere(e => container.Contains(e.Container));
                break;
        }

        // Any other mode keeps the type-sorted sets with only duplicates removed.
        var o = new TypedSelection
        {
            Container = container.ToArray(),
            Paragraphs = paragraphs.ToArray(),
            Columns = columns.ToArray(),
            Articles = articles.ToArray(),
        };
        return o;
    }
}
