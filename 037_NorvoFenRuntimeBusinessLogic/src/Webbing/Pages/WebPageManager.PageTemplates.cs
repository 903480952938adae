namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

public partial class WebPageManager
{
    /// <summary>The pages that name a page template of their own (<see cref="WebPage.OwnTemplateFile"/>) instead of the layout's default.</summary>
    public IEnumerable<WebPage> GetAllPagesWithNonDefaultPageTemplate() =>
        GetAllPagesDeep().Where(p => !string.IsNullOrWhiteSpace(p.OwnTemplateFile)).ToList();

    /// <summary>The page template file names the pages name of their own, each once (compared ignoring case).</summary>
    public string[] GetDistinctEnteredPageTemplateNames() =>
        GetAllPagesWithNonDefaultPageTemplate().Select(p => p.OwnTemplateFile!.Trim()).Distinct(StringComparer.OrdinalIgnoreCase).ToArray();
}
