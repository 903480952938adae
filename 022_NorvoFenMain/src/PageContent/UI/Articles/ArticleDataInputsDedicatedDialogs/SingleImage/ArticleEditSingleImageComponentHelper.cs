/*
 * Opens the single-image article dialog as a Blazored modal inside ModalRefCountGuard and returns
 * the modal's result.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.PageContent.Articles.Helper;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputsDedicatedDialogs.SingleImage;
using NorvoFen.Main.UI.Modals;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Templates.Core;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputsDedicatedDialogs.SingleImage;

public static class ArticleEditSingleImageComponentHelper
{
	/// <summary>
	/// Extension on IModalService. On OK the returned result carries the dialog's result object
	/// with the saved article ID.
	/// </summary>
	public static async Task<ModalResult> ShowArticleEditSingleImageComponent(this IModalService modal, WebArticle article, long? formFieldId = null, ArticleEditFormContextInformation contextInformation = null)
	{
		ModalResult res = await ModalRefCountGuard.GuardCallAsync(async () =>
		{
			ModalOptions options = new()
			{
				UseCustomLayout = true
			};

			// Keys are matched by name to the dialog's parameters.
			ModalParameters parameters = new()
			{
				{ "Article", article }, { "FormFeldId", formFieldId }, { "ContextInformation", contextInformation }
			};

			// Custom layout is used because the dialog renders its own popup, header and footer.
			IModalReference dialog = modal.Show<ArticleEditSingleImageComponent>("", parameters, options);
			ModalResult res = await dialog.Result;
			return res;
		});

		return res;
	}
}
