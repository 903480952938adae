using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;

public partial class WebContainer
{
    /// <summary>The first article of the container (first paragraph, first column); null when it holds none.</summary>
    public WebArticle? GetFirstArticle() => GetArticles().FirstOrDefault();

    /// <summary>The containers of the same page and area, in their order.</summary>
    public WebContainerCollection GetSiblingsPlusMe() => WebProject.ContainerManager.GetContainersForPageAndArea(PageID, AreaName);

    /// <summary>The container before this one in its area; null for the first.</summary>
    public WebContainer? PreviousContainer()
    {
        var siblings = GetSiblingsPlusMe();
        var index = siblings.FindIndex(c => c.ID == ID);
        return index > 0 ? siblings[index - 1] : null;
    }

    /// <summary>The containers after this one in its area.</summary>
    public WebContainerCollection GetFollowingSiblingsExcludingMe()
    {
        var siblings = GetSiblingsPlusMe();
        var index = siblings.FindIndex(c => c.ID == ID);
        return new WebContainerCollection(index < 0 ? Enumerable.Empty<WebContainer>() : siblings.Skip(index + 1));
    }
}
