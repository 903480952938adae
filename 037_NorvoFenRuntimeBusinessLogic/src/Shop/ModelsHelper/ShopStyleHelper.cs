using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;

/// <summary>Which style names are shop styles.</summary>
public static class ShopStyleHelper
{
    /// <summary>
    /// True when the project's style folders, read afresh (not the cached styles, which may lack it), hold a style of
    /// that name (case-insensitive) in one of the shop zones.
    /// </summary>
    public static bool IsShopStyle(WebProject project, string? styleName) =>
        !string.IsNullOrWhiteSpace(styleName) &&
        project.StyleManager.GetAllArticleStyles(false).Any(s =>
            string.Equals(s.Name, styleName, StringComparison.OrdinalIgnoreCase) &&
            s.Zone is StyleZone.Shop or StyleZone.ShopAvailable or StyleZone.ShopData);
}
