/*
 * Opens the paragraph-column editor from the preview for the column belonging to an article. After
 * a save, it queues an idle-time build of the current page followed by a UI update of MainIndex.
 */
using System.Threading.Tasks;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.ContentOperations.ParagraphColumn.Edit;
using NorvoFen.Main.Shell.UI.Main;

namespace NorvoFen.Main.Preview.UI.Operations.ParagraphColumn;

internal sealed class PreviewParagraphColumnEditController
{
    private readonly MainIndex mainIndex;

    public PreviewParagraphColumnEditController(MainIndex owner)
    {
        mainIndex = owner;
    }

    public async Task EditParagraphColumnForArticle(int articleID)
    {
        var webProject = MainHost.Instance.Project;
        var webArticle = webProject.ArticleManager.GetArticleByID(articleID);
        // An unknown article ID gives a null column, which is still passed to the editor.
        var webParagraphColumn = webArticle?.ParagraphColumn;

        // Open through the controller.
        ParagraphColumnEditController controller = new ParagraphColumnEditController(mainIndex);
        // Nothing is queued unless the editor reports a save.
        bool saved = await controller.EditParagraphColumn(webParagraphColumn);

        // If we have saved, we have to rebuild the site.
        if (saved)
        {
            MainHost.Instance.IdleQueueProcessor.Add("EditParagraphColumnForArticle", () =>
            {
                // Build only the current page.
                UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteCurrentPage, UICommandArgs.Empty);
                // Runs after the build command, in the same idle item.
                this.mainIndex.PerformUpdateUI(null);
            });
        }
    }
}
