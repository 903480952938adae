/*
 * Result that the styles overview modal returns on a confirmed close.
 */
namespace NorvoFen.Main.PageContent.UI.Articles.Styles.Overview;

public sealed class ArticleStylesOverviewComponentResult
{
    public bool SavedChanges { get; init; }
}
