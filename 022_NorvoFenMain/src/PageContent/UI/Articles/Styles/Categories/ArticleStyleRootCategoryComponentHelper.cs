/*
 * Opens the root-category editor modal for the given category, passing it as the Category
 * parameter, and awaits its close inside ModalRefCountGuard.GuardCallAsync. A confirmed close
 * yields ArticleStyleRootCategoryComponentResult with the edited category; a cancel returns null.
 */
namespace NorvoFen.Main.PageContent.UI.Articles.Styles.Categories;

using Blazored.Modal;
using Blazored.Modal.Services;

using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Categories;

public static class ArticleStyleRootCategoryComponentHelper
{
	public static async Task<ArticleStyleRootCategoryComponentResult?> ShowArticleStyleRootCategoryComponent(this IModalService modal, WebStyleRootCategory category)
	{
		var rc = await ModalRefCountGuard.GuardCallAsync(async () =>
		{
			var modalOptions = new ModalOptions
			{
				UseCustomLayout = true
			};
			var parameters = new ModalParameters
			{
				{ nameof(ArticleStyleRootCategoryComponent.Category), category }
			};

			var modalRef = modal.Show<ArticleStyleRootCategoryComponent>(string.Empty, parameters, modalOptions);
			var data = await modalRef.Result;

			return data;
		});

		return rc.Confirmed ? rc.GetData<ArticleStyleRootCategoryComponentResult>() : null;
	}
}
