/*
 * Opens the shop texts dialog as a custom-layout modal through ModalRefCountGuard and waits for it
 * to close. A confirmed close returns the dialog's ShopTextsComponentResult, and a cancelled close
 * returns null.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;

namespace NorvoFen.Main.Shop.UI.Texts;

public static class ShopTextsComponentHelper
{
	public static async Task<ShopTextsComponentResult?> ShowShopTextsComponent(this IModalService modal)
	{
		ModalResult modalResult = await ModalRefCountGuard.GuardCallAsync((Func<Task<ModalResult>>)async delegate
		{
			ModalOptions modalOptions = new ModalOptions
			{
				UseCustomLayout = true
			};
			IModalReference modalReference = modal.Show<ShopTextsComponent>(string.Empty, modalOptions);
			return await modalReference.Result;
		});
		if (modalResult.Confirmed)
		{
			return modalResult.GetData<ShopTextsComponentResult>();
		}
		return null;
	}
}
