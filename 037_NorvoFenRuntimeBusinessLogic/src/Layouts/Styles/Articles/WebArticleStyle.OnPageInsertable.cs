namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;

public sealed partial class WebArticleStyle : IOnPageInsertable
{
}
