namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping;

/// <summary>Whether an article group's content is still to be downloaded.</summary>
public static class IncompleteArticleGroupHelper
{
    /// <summary>True when the group has no content.json (yet).</summary>
    public static bool IsArticleGroupIncomplete(this ArticleGroup articleGroup) =>
        (articleGroup ?? throw new ArgumentNullException(nameof(articleGroup))).Content == null;
}
