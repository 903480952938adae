/*
 * Pastes content at an article insert position in the preview, running the whole attempt later on
 * the idle queue. An image paste, then a text paste, is tried first. If neither applies, the
 * producer clipboard is checked for an article, container, paragraph or paragraph column, and each
 * is pasted through its own controller. The first paste that succeeds rebuilds the current page
 * and updates the UI. If none succeeds, nothing else happens.
 */
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Clipboard;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.ContentOperations.Article.Add;
using NorvoFen.Main.ContentOperations.Article.Paste;
using NorvoFen.Main.ContentOperations.Container.Paste;
using NorvoFen.Main.ContentOperations.Paragraph.Paste;
using NorvoFen.Main.ContentOperations.ParagraphColumn.Paste;
using NorvoFen.Main.Preview.UI.Operations.Container;
using NorvoFen.Main.Preview.UI.Operations.Paragraph;
using NorvoFen.Main.Preview.UI.Operations.ParagraphColumn;
using NorvoFen.Main.Shell.UI.Main;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.Preview.UI.Operations.Article;

[System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "PartialTypeWithSinglePart")]
internal sealed class PreviewArticlePasteController
{
    private readonly MainIndex? _MainIndex;

    public PreviewArticlePasteController(MainIndex? owner) => _MainIndex = owner;

    public void PasteArticle(ArticleAddInformation addInformation)
    {
        MainHost.Instance.IdleQueueProcessor.AddAsync("PasteArticle", async () =>
        {
            var toEdit = false;

            // Text is tried only when no image was pasted, so an image takes priority.
            if (ArticlePasteImageController.CanPasteImageFromClipboard)
                toEdit = await new ArticlePasteImageController(_MainIndex).PasteImageFromClipboard(addInformation);

            if (!toEdit)
                if (ArticlePasteTextController.CanPasteTextFromClipboard)
                    toEdit = await new ArticlePasteTextController(_MainIndex).PasteTextFromClipboard(addInformation);

            // The || chain short-circuits in the written order, so a kind is tried only if every
            // earlier one failed. A kind whose flag is set but whose paste returns false lets the
            // next kind be tried. Parse and getPage run only for the branch that is reached.
            if (toEdit
                || ProducerClipboard.IsArticleOnClipboard && new ArticlePasteController().PasteArticle(addInformation)
                || ProducerClipboard.IsContainerOnClipboard && new ContainerPasteController(_MainIndex).PasteContainer(
                    PreviewContainerAddController.Parse(getPage(), addInformation.RawParameters))
                || ProducerClipboard.IsParagraphOnClipboard && new ParagraphPasteController(_MainIndex).PasteParagraph(
                    PreviewParagraphAddController.Parse(getPage(), addInformation.RawParameters))
                || ProducerClipboard.IsParagraphColumnOnClipboard && new ParagraphColumnPasteController(_MainIndex).PasteParagraphColumn(
                    PreviewParagraphColumnAddController.Parse(getPage(), addInformation.RawParameters)))
            {
                UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteCurrentPage, UICommandArgs.Empty);
                _MainIndex?.PerformUpdateUI();
            }
        });
    }

    /// <summary> Liefert die Seite anhand der aktuell gewählten Seiten-Id. </summary>
    private WebPage? getPage()
    {
        // The owner must be non-null here; with no selected page, a null ID is passed on to
        // GetPageByID.
        var selectedPage = _MainIndex!.GetCurrentSelectedPage();
        return MainHost.Instance.Project.PageManager.GetPageByID(selectedPage?.Id);
    }
}
