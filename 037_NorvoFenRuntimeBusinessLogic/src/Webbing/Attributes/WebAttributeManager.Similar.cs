namespace NorvoFen.RuntimeBusinessLogic.Webbing.Attributes;

public partial class WebAttributeManager
{
    /// <summary>
    /// The attribute of the same name that an ancestor of the page hands down (Entail), the nearest one;
    /// null when none does (the page's own attribute is not looked at).
    /// </summary>
    public WebAttribute? GetSimilarEntailedAttributeForPage(Pages.WebPage? page, WebAttribute? attribute)
    {
        if (page == null || attribute == null || string.IsNullOrEmpty(attribute.Name)) return null;
        var parent = page.ParentPage;
        return parent == null ? null : GetAttributeByName(parent, attribute.Name, AttributeSearchMode.FirstParent, false);
    }
}
