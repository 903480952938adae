/*
 * Pastes whatever the clipboard holds into the preview at the position described by an
 * ArticleAddInformation. The work is deferred to the idle queue. There it tries, in order, an
 * image, text, an article, a container, a paragraph and a paragraph column, and stops at the first
 * paste that succeeds. Only after a success does it rebuild the current page and request the
 * owner's UI update.
 */
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.App;
using NorvoFen.RuntimeBase.Common.NewStringFormat;
using NorvoFen.Main.MainMaui.Components.Properties.Operations.Cut;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.Main.MainMaui.ContentOperations.Article;
using NorvoFen.Main.MainMaui.ContentOperations.Article.Add;
using NorvoFen.Main.MainMaui.ContentOperations.Article.Paste;
using NorvoFen.Main.MainMaui.ContentOperations.Container.Paste;
using NorvoFen.Main.MainMaui.ContentOperations.Paragraph.Paste;
using NorvoFen.Main.MainMaui.ContentOperations.ParagraphColumn.Paste;
using NorvoFen.Main.Clipboard;
using NorvoFen.Main.MainMaui.Components.Main;
using NorvoFen.Main.MainMaui.Components.Preview.Operations.Container;
using NorvoFen.Main.MainMaui.Components.Preview.Operations.ParagraphColumn;
using NorvoFen.Main.MainMaui.Components.Preview.Operations.Paragraph;

namespace NorvoFen.Main.MainMaui.Components.Preview.Operations.Article;

internal sealed class PreviewArticlePasteController
{
	/// <summary>
	/// The owning MainIndex is passed to most of the paste controllers, supplies the selected page
	/// through getPage, and is the target of the UI update.
	/// </summary>
	private readonly MainIndex mainIndex;

	public PreviewArticlePasteController(MainIndex owner)
	{
		mainIndex = owner;
	}

	public void PasteArticle(ArticleAddInformation addInformation)
	{
		// Everything inside this lambda runs later from the idle queue, so PasteArticle itself
		// returns at once and reports no outcome.
		MainHost.Instance.IdleQueueProcessor.Add(nameof(PasteArticle), () =>
		{
			// Each branch pastes only if its clipboard test is true, and the || chain stops at the
			// first paste that returns true. A kind that is present but whose paste returns false
			// falls through to the next kind. For example, clipboard text that fails to paste
			// still lets a producer article on the clipboard be tried.
			if (ArticlePasteImageController.CanPasteImageFromClipboard && new ArticlePasteImageController(mainIndex).PasteImageFromClipboard(addInformation)
			    || ArticlePasteTextController.CanPasteTextFromClipboard && new ArticlePasteTextController(mainIndex).PasteTextFromClipboard(addInformation)
			    || ProducerClipboard.IsArticleOnClipboard && new ArticlePasteController().PasteArticle(addInformation)
			    || ProducerClipboard.IsContainerOnClipboard && new ContainerPasteController(mainIndex).PasteContainer(PreviewContainerAddController.Parse(getPage(), addInformation.RawParameters))
			    || ProducerClipboard.IsParagraphOnClipboard && new ParagraphPasteController(mainIndex).PasteParagraph(PreviewParagraphAddController.Parse(getPage(), addInformation.RawParameters))
			    || ProducerClipboard.IsParagraphColumnOnClipboard && new ParagraphColumnPasteController(mainIndex).PasteParagraphColumn(PreviewParagraphColumnAddController.Parse(getPage(), addInformation.RawParameters))) {
				// Reached only after one of the pastes succeeded. The rebuild runs only if the
				// command is enabled, and the UI update follows in either case.
				UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteCurrentPage, UICommandArgs.Empty);
				((IUpdateUI)mainIndex).PerformUpdateUI(null);
			}
		});
	}

	/// <summary>
	/// Called only in the container, paragraph and paragraph-column branches, to resolve the
	/// selected page that their Parse methods use. When no page is selected, the null-conditional
	/// passes a null ID to GetPageByID, and the ! operator only silences the compiler's null
	/// warning.
	/// </summary>
	private RuntimeBusinessLogic.Webbing.Pages.WebPage getPage()
		=> MainHost.Instance.Project.PageManager.GetPageByID(mainIndex.GetCurrentSelectedPage()?.Id)!;
}
