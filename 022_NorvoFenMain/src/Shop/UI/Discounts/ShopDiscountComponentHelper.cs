/*
 * An extension on IModalService that opens ShopDiscountComponent for one discount, waits for it to
 * close, and reports whether the user confirmed it.
 */
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.Main.Shop.UI.Discounts;

public sealed class ShopDiscountComponentResult
{
	public bool SavedChanges { get; init; }
}

public static class ShopDiscountComponentHelper
{
	public static async Task<ShopDiscountComponentResult?> ShowShopDiscountComponent(this IModalService modal, ShopDiscountModel discount, bool isNewModel = false, string? caption = null)
	{
		ModalResult result = await ModalRefCountGuard.GuardCallAsync(async () =>
		{
			var options = new ModalOptions
			{
				UseCustomLayout = true
			};

			var parameters = new ModalParameters();
			// These keys must match parameter names on ShopDiscountComponent, because Blazored
			// assigns modal parameters to the component by name.
			parameters.Add("Discount", discount);
			parameters.Add("IsNewModel", isNewModel);
			parameters.Add("Caption", caption);

			IModalReference modalReference = modal.Show<ShopDiscountComponent>(string.Empty, parameters, options);
			ModalResult modalResult = await modalReference.Result;
			return modalResult;
		});

		// A cancelled or dismissed modal yields null, and a confirmed one yields its returned data
		// read as ShopDiscountComponentResult.
		return result.Confirmed ? result.GetData<ShopDiscountComponentResult>() : null;
	}
}
