namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Deletion;

/// <summary>What deleting an article would take along (<see cref="ArticleDeletionController.CalcResultOnFutureDeletion"/>).</summary>
public class FutureArticleDeletionResult
{
    public ArticleDeletionEffect What { get; set; }
}
