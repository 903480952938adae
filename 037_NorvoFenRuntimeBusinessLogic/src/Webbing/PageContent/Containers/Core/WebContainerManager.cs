using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;

/// <summary>Reads the containers of a project's pages.</summary>
public class WebContainerManager
{
    public WebContainerManager(WebProject webProject)
    {
        WebProject = webProject ?? throw new ArgumentNullException(nameof(webProject));
    }

    public WebProject WebProject { get; }

    public WebContainer? GetContainerByID(int containerID) =>
        PageContentQuery.ReadByID(WebProject, WebContainer.ContainerTableName, containerID, () => new WebContainer(WebProject));

    public WebContainerCollection GetContainersForPage(WebPage page) => GetContainersForPage(page?.ID ?? 0);

    public WebContainerCollection GetContainersForPage(int pageID) =>
        new(PageContentQuery.Read(WebProject, WebContainer.ContainerTableName, "[PageID] = @PageID", () => new WebContainer(WebProject), ("@PageID", pageID)));

    /// <summary>The containers in one area of a page, in their order.</summary>
    public WebContainerCollection GetContainersForPageAndArea(WebPage page, string? areaName) => GetContainersForPageAndArea(page?.ID ?? 0, areaName);

    public WebContainerCollection GetContainersForPageAndArea(int pageID, string? areaName) =>
        new(GetContainersForPage(pageID).Where(c => string.Equals(c.AreaName ?? string.Empty, areaName ?? string.Empty, StringComparison.OrdinalIgnoreCase)));

    public WebParagraphCollection GetParagraphsForContainer(WebContainer container) => GetParagraphsForContainer(container?.ID ?? 0);

    public WebParagraphCollection GetParagraphsForContainer(int containerID) =>
        new(PageContentQuery.Read(WebProject, WebParagraph.ParagraphTableName, "[ContainerID] = @ContainerID", () => new WebParagraph(WebProject), ("@ContainerID", containerID)));
}
