using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

/// <summary>
/// A project folder: a page at the root of the page tree (column IsProjectFolder) that holds a
/// website's pages, e.g. one per language.
/// </summary>
public partial class WebProjectFolder : WebPage
{
    public WebProjectFolder(WebProject webProject) : base(webProject)
    {
    }

    public override bool IsProjectFolder => true;
}
