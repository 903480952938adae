/*
 * Opens the root-categories editor as a modal with a custom layout and awaits its close inside
 * ModalRefCountGuard.GuardCallAsync. Only a confirmed close yields the typed result; a cancelled
 * modal returns null.
 */
namespace NorvoFen.Main.PageContent.UI.Articles.Styles.Categories;

using Blazored.Modal;
using Blazored.Modal.Services;

using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;

public static class ArticleStyleRootCategoriesComponentHelper
{
	public static async Task<ArticleStyleRootCategoriesComponentResult?> ShowArticleStyleRootCategoriesComponent(this IModalService modal)
	{
		var rc = await ModalRefCountGuard.GuardCallAsync(async () =>
		{
			var modalOptions = new ModalOptions
			{
				UseCustomLayout = true
			};
			var modalRef = modal.Show<ArticleStyleRootCategoriesComponent>(string.Empty, modalOptions);
			var data = await modalRef.Result;

			return data;
		});

		// GetData is read only when Confirmed is true, so a cancel never tries to read data.
		return rc.Confirmed ? rc.GetData<ArticleStyleRootCategoriesComponentResult>() : null;
	}
}
