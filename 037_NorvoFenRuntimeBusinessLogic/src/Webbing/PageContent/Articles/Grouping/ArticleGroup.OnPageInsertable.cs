using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping;

public partial class ArticleGroup : IOnPageInsertable
{
}
