using NorvoFen.RuntimeBusinessLogic.Rendering.Engine;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

/// <summary>
/// Calculates the values of a page that follow from its other values, as the build names its output
/// (<see cref="SiteOutputMap"/>): the file name from the page name, the address below the website's root,
/// the folder names of its parent pages and a free object ID.
/// </summary>
public sealed class WebPageValueCalculationController
{
    private readonly WebProject? _webProject;

    public WebPageValueCalculationController(WebProject? webProject)
    {
        _webProject = webProject;
    }

    /// <summary>A page name as stored: no line breaks or other control characters, no outer blanks.</summary>
    public static string SanitizePageName(string? name)
    {
        var chars = (name ?? string.Empty).Select(c => char.IsControl(c) ? ' ' : c).ToArray();
        return new string(chars).Trim();
    }

    /// <summary>The file name (without extension) that the page's name gives; null for no page.</summary>
    public string? CalculateFileName(WebPageValueCalculationInformation info)
    {
        var page = info.ElementToEdit;
        return page == null ? null : SiteOutputMap.MakeFileNameBase(page.Name);
    }

    /// <summary>The title as a search engine shows it: the page's title, else its name.</summary>
    public string CalculateNameOrTitle(WebPageValueCalculationInformation info) =>
        info.ElementToEdit?.TitleOrName ?? string.Empty;

    /// <summary>The page's address below the website's root ("/folder/file.html") from its current values.</summary>
    public string CalculateRelativeUrl(WebPageValueCalculationInformation info)
    {
        var page = info.ElementToEdit;
        if (page == null) return "/";

        var folder = page.FolderName?.Replace('\\', '/').Trim().Trim('/');
        var file = string.IsNullOrWhiteSpace(page.FileName) ? CalculateFileName(info)! : page.FileName!.Trim().Trim('/');
        if (!Path.HasExtension(file)) file += ".html";
        return "/" + (string.IsNullOrEmpty(folder) ? string.Empty : folder + "/") + file;
    }

    /// <summary>
    /// An object ID from the page's file name (else its name) that no other page of the project uses
    /// (the page's ID is added when the plain one is taken).
    /// </summary>
    public string? CalculateObjectID(WebPageValueCalculationInformation info)
    {
        var page = info.ElementToEdit;
        if (page == null) return null;

        var id = SiteOutputMap.MakeFileNameBase(string.IsNullOrWhiteSpace(page.FileName) ? page.Name : Path.GetFileNameWithoutExtension(page.FileName!.Trim()));
        var project = _webProject ?? page.WebProject;
        return project.PageManager.IsPageObjectIDInUse(id, page.ID) ? id + "-" + page.ID : id;
    }

    /// <summary>The file names of the parent pages, top first ("produkte/schuhe"); empty for a top page.</summary>
    public string CalculateParentFolderHierarchy(WebPageValueCalculationInformation info)
    {
        var names = new List<string>();
        var seen = new HashSet<int>();
        for (var p = info.ElementToEdit?.ParentPage; p is { IsProjectFolder: false } && seen.Add(p.ID); p = p.ParentPage)
        {
            names.Insert(0, SiteOutputMap.MakeFileNameBase(p.Name));
        }

        return string.Join("/", names);
    }
}
