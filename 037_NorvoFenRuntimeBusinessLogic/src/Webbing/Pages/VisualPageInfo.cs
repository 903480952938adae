using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

/// <summary>
/// A page as the editor's page tree shows it: the page's own values, and whether it has sub-pages
/// (then the tree gives its node a dummy child, to be filled when it is opened).
/// </summary>
public class VisualPageInfo : IWebPage
{
    public VisualPageInfo(WebPage page)
    {
        Page = page ?? throw new ArgumentNullException(nameof(page));
    }

    public WebPage Page { get; }

    public bool HasChildPages => Page.HasChildren();

    public int ID => Page.ID;

    public string Name => Page.Name;

    public PageType Type => Page.Type;

    public WebProject WebProject => Page.WebProject;

    public int ProjectFolderID => Page.ProjectFolderID;

    public int ParentID => Page.ParentID;

    public int OrderPosition
    {
        get => Page.OrderPosition;
        set => Page.OrderPosition = value;
    }

    public bool IsVisible => Page.IsVisible;

    public bool HasUrl => Page.HasUrl;

    public bool IsActive => Page.IsActive;

    public DateTime ActiveBegin => Page.ActiveBegin;

    public DateTime ActiveEnd => Page.ActiveEnd;

    public override string ToString() => Page.ToString();
}
