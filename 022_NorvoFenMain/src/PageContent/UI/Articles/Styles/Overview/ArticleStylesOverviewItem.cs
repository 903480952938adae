/*
 * Wraps one article style as an overview row and works out its display name, scope text, category
 * names and sort positions each time they are read. Category data is fetched again from the
 * current project's style manager on every read, so nothing is cached.
 */
using Zeta.VoyagerLibrary.Core.Tools.Text;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Categories;

namespace NorvoFen.Main.PageContent.UI.Articles.Styles.Overview;

internal sealed class ArticleStylesOverviewItem
{
    public ArticleStylesOverviewItem(WebArticleStyle style)
    {
        // Adding the folder path keeps keys distinct for styles with the same name, e.g. "Card|/a"
        // and "Card|/b".
        Key = style.Name + "|" + style.LoadedFromJsonFolderPath;
        Style = style;
    }

    public string Key { get; }
    public WebArticleStyle Style { get; }

    public string Name
    {
        get
        {
            if (!string.IsNullOrEmpty(Style.UINameIntelligent))
                return Style.UINameIntelligent;
            return Style.Name;
        }
    }

    public string Scope => StringHelper.GetEnumDescription(Style.GetScopeIntelligentForUIOnly(MainHost.Instance.Project), true)!;

    /// <summary>
    /// A category that cannot be found falls back to the default name and order position 0, so the
    /// style is still listed and sorted.
    /// </summary>
    public string RootCategoryName => getRootCategoryByInternalName(Style)?.UIName ?? WebStyleRootCategory.DefaultName;
    public string CategoryName => getChildCategoryByInternalName(Style)?.UIName ?? WebStyleChildCategory.DefaultName;

    public int RootCategoryOrderPosition => getRootCategoryByInternalName(Style)?.OrderPosition ?? 0;
    public int CategoryOrderPosition => getChildCategoryByInternalName(Style)?.OrderPosition ?? 0;
    public int OrderPosition => Style.OrderPosition;

    /// <summary>
    /// One text holding name, categories and scope, so a single filter can match any of them.
    /// </summary>
    public string FilterSearchString => $"{Name} {RootCategoryName} {CategoryName} {Scope}";

    private static WebStyleRootCategory? getRootCategoryByInternalName(WebArticleStyle style)
    {
        var cats = MainHost.Instance.Project.StyleManager.GetCategories();
        return cats.GetByInternalName(style.RootCategoryInternalName);
    }

    private static WebStyleChildCategory? getChildCategoryByInternalName(WebArticleStyle style)
    {
        var root = getRootCategoryByInternalName(style);
        // The child category is looked up only under its root, so a missing root also gives null.
        return root?.ChildCategories.GetByInternalName(style.ChildCategoryInternalName);
    }
}
