/*
 * Opens ShopArticleOptionValueComponent as a custom-layout modal to edit one value of an article
 * option, then awaits its outcome. Option, value, isNewModel and caption are passed as component
 * parameters by property name; by default isNewModel is false and caption is null.
 */
using Blazored.Modal;
using Microsoft.AspNetCore.Components.Forms;
using Blazored.Modal.Services;
using Microsoft.AspNetCore.Components;
using DevExpress.Blazor;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.MessageBoxes;
using NorvoFen.Main.UI.Shared;

namespace NorvoFen.Main.Shop.UI.ArticleOptions;

public static class ShopArticleOptionValueComponentHelper
{
	public static async Task<ShopArticleOptionValueComponentResult?> ShowShopArticleOptionValueComponent(
		this IModalService modal,
		ShopArticleOptionModel option,
		ShopArticleOptionValueModel value,
		bool isNewModel = false,
		string? caption = null)
	{
		// The whole show-and-await runs inside ModalRefCountGuard, the same way as in the article
		// import helper.
		ModalResult result = await ModalRefCountGuard.GuardCallAsync(async () =>
		{
			var options = new ModalOptions
			{
				UseCustomLayout = true,
			};

			var parameters = new ModalParameters();
			parameters.Add(nameof(ShopArticleOptionValueComponent.Option), option);
			parameters.Add(nameof(ShopArticleOptionValueComponent.Value), value);
			parameters.Add(nameof(ShopArticleOptionValueComponent.IsNewModel), isNewModel);
			parameters.Add(nameof(ShopArticleOptionValueComponent.Caption), caption);

			var modalResult = modal.Show<ShopArticleOptionValueComponent>(string.Empty, parameters, options);
			ModalResult modalDataResult = await modalResult.Result;

			return modalDataResult;
		});

		// GetData is read only for a confirmed result, so cancelling or closing the modal returns
		// null without reading any data.
		return result.Confirmed ? result.GetData<ShopArticleOptionValueComponentResult>() : null;
	}
}
