using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;

public partial class WebContainer
{
    /// <summary>
    /// The style whose fields a container's settings are: a container names none ([Container] has no style
    /// column), so it is null and what can be edited on a container is what the layout allows (its CSS).
    /// </summary>
    public WebArticleStyle? ArticleStyle => null;
}
