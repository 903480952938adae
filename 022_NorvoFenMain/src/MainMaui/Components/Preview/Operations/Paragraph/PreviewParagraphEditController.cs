/*
 * Edits the paragraph that holds a given article and rebuilds the current page when the edit
 * reports a change. The article is looked up by ID, and its paragraph is handed to the shared
 * paragraph edit controller together with the UI owner. The rebuild command and the owner refresh
 * are queued together as one idle task.
 */
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.MainMaui.ContentOperations.Paragraph.Edit;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.Main.AppHost;

namespace NorvoFen.Main.MainMaui.Components.Preview.Operations.Paragraph;

internal sealed class PreviewParagraphEditController
{
    private IUpdateUI _owner;

    public PreviewParagraphEditController(IUpdateUI owner)
    {
        _owner = owner;
    }

    public void EditParagraphForArticle(int articleID)
    {
        WebProject webProject = MainHost.Instance.Project;
        var article = webProject.ArticleManager.GetArticleByID(articleID);
        // An unknown article yields a null paragraph, which is passed to EditParagraph unchanged.
        WebParagraph? paragraph = article?.Paragraph;
        ParagraphEditController controller = new(_owner);
        if (controller.EditParagraph(paragraph))
        {
            // The build command runs before the UI refresh, and both run only on the idle queue.
            MainHost.Instance.IdleQueueProcessor.Add("BuildWebsiteCurrentPage", () =>
            {
                UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteCurrentPage, UICommandArgs.Empty);
                _owner.PerformUpdateUI(null);
            });
        }
    }
}
