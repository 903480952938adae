/*
 * Edits the paragraph column that holds a given article, awaiting the column edit controller's
 * asynchronous result. The article is looked up by ID and its column is passed with the UI owner
 * to that controller. Only a true result queues an idle task that runs the current-page build
 * command and then refreshes the owner. Callers have to await the returned task to see the edit
 * finish.
 */
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.MainMaui.ContentOperations.ParagraphColumn.Edit;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.Main.AppHost;

namespace NorvoFen.Main.MainMaui.Components.Preview.Operations.ParagraphColumn;

internal sealed class PreviewParagraphColumnEditController
{
    private IUpdateUI _owner;

    public PreviewParagraphColumnEditController(IUpdateUI owner)
    {
        _owner = owner;
    }

    public async Task EditParagraphColumnForArticle(int articleID)
    {
        WebProject webProject = MainHost.Instance.Project;
        WebArticle? article = webProject.ArticleManager.GetArticleByID(articleID);
        // An unknown article yields a null column, which is handed on to EditParagraphColumn.
        WebParagraphColumn? paragraphColumn = article?.ParagraphColumn;
        ParagraphColumnEditController controller = new(_owner);
        bool changed = await controller.EditParagraphColumn(paragraphColumn);
        if (changed)
        {
            // Build and refresh are queued as one idle task, in that order, after the await
            // completes.
            MainHost.Instance.IdleQueueProcessor.Add("EditParagraphColumnForArticle", () =>
            {
                UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteCurrentPage, UICommandArgs.Empty);
                _owner.PerformUpdateUI(null);
            });
        }
    }
}
