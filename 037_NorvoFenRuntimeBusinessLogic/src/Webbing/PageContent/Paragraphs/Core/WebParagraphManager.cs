using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;

/// <summary>Reads the paragraphs of a project's pages.</summary>
public class WebParagraphManager
{
    public WebParagraphManager(WebProject webProject)
    {
        WebProject = webProject ?? throw new ArgumentNullException(nameof(webProject));
    }

    public WebProject WebProject { get; }

    public WebParagraph? GetParagraphByID(int paragraphID) =>
        PageContentQuery.ReadByID(WebProject, WebParagraph.ParagraphTableName, paragraphID, () => new WebParagraph(WebProject));

    public WebParagraphCollection GetParagraphsForPage(int pageID) =>
        new(PageContentQuery.Read(WebProject, WebParagraph.ParagraphTableName, "[PageID] = @PageID", () => new WebParagraph(WebProject), ("@PageID", pageID)));
}
