/*
 * Opens the paragraph editor from the preview for the paragraph of a given article. If the user
 * saved, it queues an idle-time build of the current page followed by a UI update of MainIndex.
 */
using System.Threading.Tasks;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.ContentOperations.Paragraph.Edit;
using NorvoFen.Main.Shell.UI.Main;

namespace NorvoFen.Main.Preview.UI.Operations.Paragraph;

internal sealed class PreviewParagraphEditController
{
    private readonly MainIndex mainIndex;

    public PreviewParagraphEditController(MainIndex owner)
    {
        mainIndex = owner;
    }

    public async Task EditParagraphForArticle(int articleID)
    {
        var webProject = MainHost.Instance.Project;
        var webArticle = webProject.ArticleManager.GetArticleByID(articleID);
        // An unknown article ID leaves webParagraph null, and that null is still handed to the
        // editor.
        var webParagraph = webArticle?.Paragraph;

        // Open through the controller.
        ParagraphEditController controller = new ParagraphEditController(mainIndex);
        bool saved = await controller.EditParagraph(webParagraph);

        if (saved)
        {
            MainHost.Instance.IdleQueueProcessor.Add("BuildWebsiteCurrentPage", () =>
            {
                UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteCurrentPage, UICommandArgs.Empty);
                // The UI update runs after the build command, inside the same idle item.
                this.mainIndex.PerformUpdateUI(null);
            });
        }
    }
}
