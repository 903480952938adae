/*
 * Adds extension methods on IModalService that show the shop activate and fill wizard as a
 * custom-layout modal. The modal is shown inside ModalRefCountGuard, which wraps the whole
 * open-and-await sequence. The public method turns an unconfirmed close into null and otherwise
 * extracts the wizard's result data.
 */
using NorvoFen.Main.UI.Helper;

namespace NorvoFen.Main.Shop.UI.Filling
{
	/// <summary>
	/// Helps with showing the shop activate and fill wizard.
	/// </summary>
	public static class ShopActivateAndFillWizardComponentHelper
	{
		/// <summary>
		/// Shows the wizard and returns its result, or null when it was cancelled.
		/// </summary>
		public static async Task<ShopActivateAndFillWizardComponentResult>
												ShowShopActivateAndFillWizardComponentIntelli
												(this Blazored.Modal.Services.IModalService modal)
		{
			Blazored.Modal.Services.ModalResult res = await modal.ShowShopActivateAndFillWizardComponent();
			// Any close that is not a confirmation, such as a cancel, yields null for callers.
			if (!res.Confirmed)
			{
				return null;
			}

			return res?.GetData<ShopActivateAndFillWizardComponentResult>();
		}

		private static async Task<Blazored.Modal.Services.ModalResult>
												ShowShopActivateAndFillWizardComponent
												(this Blazored.Modal.Services.IModalService modal)
		{
			return await NorvoFen.Main.UI.Modals.ModalRefCountGuard.GuardCallAsync
			(
				async () =>
				{
					Blazored.Modal.ModalOptions options = new Blazored.Modal.ModalOptions()
					{
						UseCustomLayout = true
					};

					Blazored.Modal.ModalParameters parameters = new Blazored.Modal.ModalParameters();
					// Shown with an empty title and no parameters, since the wizard's custom
					// layout supplies its own presentation.
					Blazored.Modal.IModalReference resultReference = modal.Show
													<ShopActivateAndFillWizardComponent>
													(string.Empty, parameters, options);
					Blazored.Modal.Services.ModalResult resultData = await resultReference.Result;

					return resultData;
				}
			);
		}
	}
}
