/*
 * Opens ShopArticleImportComponent for one category as a custom-layout modal inside
 * ModalRefCountGuard, then waits for it to close. The component's result comes back only when the
 * modal was confirmed; a cancel or close yields null.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;

namespace NorvoFen.Main.Shop.UI.ArticleImport;

public static class ShopArticleImportComponentHelper
{
	public static async Task<ShopArticleImportComponentResult?> ShowShopArticleImportComponent(
		this IModalService modal,
		ShopCategoryModel category)
	{
		ModalResult result = await ModalRefCountGuard.GuardCallAsync(async () =>
		{
			var options = new ModalOptions
			{
				UseCustomLayout = true,
			};

			var parameters = new ModalParameters();
			parameters.Add(nameof(ShopArticleImportComponent.Category), category);

			var modalResult = modal.Show<ShopArticleImportComponent>(string.Empty, parameters, options);
			return await modalResult.Result;
		});

		return result.Confirmed ? result.GetData<ShopArticleImportComponentResult>() : null;
	}
}
