using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

// What a page holds: containers, paragraphs, paragraph columns and articles (Webbing.PageContent).
public partial class WebProject
{
    public WebArticleManager ArticleManager => AreaState(() => new WebArticleManager(this));

    public WebContainerManager ContainerManager => AreaState(() => new WebContainerManager(this));

    public WebParagraphManager ParagraphManager => AreaState(() => new WebParagraphManager(this));

    public WebParagraphColumnManager ParagraphColumnManager => AreaState(() => new WebParagraphColumnManager(this));
}
