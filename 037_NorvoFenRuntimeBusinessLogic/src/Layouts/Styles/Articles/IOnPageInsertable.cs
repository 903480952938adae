namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;

/// <summary>
/// What the widget selection hands back to be put into an area of a page: an article style (a new article
/// of it) or an article group (its articles); the caller tells them apart by their type.
/// </summary>
public interface IOnPageInsertable
{
}
