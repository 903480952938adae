using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

// What a page holds: containers, paragraphs, paragraph columns and articles (Webbing.PageContent).
public partial class WebProject
{
    private WebArticleManager? _articleManager;
    private WebContainerManager? _containerManager;
    private WebParagraphManager? _paragraphManager;
    private WebParagraphColumnManager? _paragraphColumnManager;

    public WebArticleManager ArticleManager => _articleManager ??= new WebArticleManager(this);

    public WebContainerManager ContainerManager => _containerManager ??= new WebContainerManager(this);

    public WebParagraphManager ParagraphManager => _paragraphManager ??= new WebParagraphManager(this);

    public WebParagraphColumnManager ParagraphColumnManager => _paragraphColumnManager ??= new WebParagraphColumnManager(this);
}
