using NorvoFen.Data.Caching;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Symlinks;

/// <summary>
/// Maintenance: an article link shows its target's values, so over the whole project only the
/// links that point to another link are recalculated: they point to that link's original.
/// </summary>
public class SymlinkArticleRecalculateAllController
{
    public SymlinkArticleRecalculateAllController(object? owner, WebProject webProject)
    {
        Owner = owner;
        WebProject = webProject ?? throw new ArgumentNullException(nameof(webProject));
    }

    public object? Owner { get; }

    public WebProject WebProject { get; }

    /// <summary>Returns how many links were pointed anew.</summary>
    public int RealculateAll(StoreInformation storeInformation)
    {
        var articles = WebProject.ArticleManager.GetAllArticles().ToDictionary(a => a.ID);
        var querier = WebProject.DataQuerier ?? throw new InvalidOperationException("Das Webprojekt ist nicht geladen.");
        var renewed = 0;
        foreach (var link in articles.Values.Where(a => a.IsSymlink))
        {
            storeInformation.Cancelable?.CheckThrowCancel(null);
            var original = link.TargetArticleID;
            var seen = new HashSet<int> { link.ID };
            while (articles.TryGetValue(original, out var target) && target.IsSymlink && seen.Add(original)) original = target.TargetArticleID;
            if (original == link.TargetArticleID || seen.Contains(original)) continue;

            querier.ExecuteNonQuery("UPDATE [PageItem] SET [TargetArticleID] = @TargetArticleID WHERE [ID] = @ID",
                querier.CreateParameterCollection(querier.CreateParameter("@TargetArticleID", original), querier.CreateParameter("@ID", link.ID)),
                new DataCacheInformation(WebArticle.ArticleTableName));
            renewed++;
        }

        return renewed;
    }
}
