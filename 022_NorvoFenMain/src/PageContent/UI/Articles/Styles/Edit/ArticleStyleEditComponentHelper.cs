/*
 * Opens the article style edit component as a modal and returns its result data. The call runs
 * inside ModalRefCountGuard.GuardCallAsync. The modal gets no title and a custom layout, and the
 * method waits until the modal is closed.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.PageContent.Articles.Styles.EditStyle;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;

namespace NorvoFen.Main.PageContent.UI.Articles.Styles.Edit;

public static class ArticleStyleEditComponentHelper
{
	public static async Task<ArticleStyleEditComponentResult?> ShowArticleStyleEditComponent(this IModalService modal, WebArticleStyle style, OpenFor openFor, FolderScope? storeLocationOverride)
	{
		return await ModalRefCountGuard.GuardCallAsync(async () =>
		{
			ModalOptions modalOptions = new() { UseCustomLayout = true };
			// These parameter names must match the component's parameter property names, because
			// Blazored.Modal assigns parameters by name.
			ModalParameters modalParameters = new ModalParameters()
				.Add("Style", style)
				.Add("OpenFor", openFor)
				.Add("StoreLocationOverride", storeLocationOverride);
			IModalReference modalReference = modal.Show<ArticleStyleEditComponent>(string.Empty, modalParameters, modalOptions);
			ModalResult result = await modalReference.Result;
			// The result type is nullable, so callers must handle a missing result.
			return result.GetData<ArticleStyleEditComponentResult>();
		});
	}
}
