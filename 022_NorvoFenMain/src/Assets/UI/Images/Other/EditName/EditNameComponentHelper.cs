/*
 * Extension methods that open EditNameComponent as a modal inside
 * ModalRefCountGuard.GuardCallAsync. The public method unwraps the ModalResult into an
 * EditNameComponentResult, or null when the dialog was not confirmed.
 */
using System.Threading.Tasks;

using Blazored.Modal;
using Blazored.Modal.Services;

using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;

namespace NorvoFen.Main.Assets.UI.Images.Other.EditName {
	public static class EditNameComponentHelper
	{
		public static async Task<EditNameComponentResult?> ShowAssetManagementEditNameComponentIntelli(
			this IModalService modal, bool isNew, int  categoryId, string[] forbidden,string? alternativeName=null)
		{
			ModalResult result = await modal.ShowAssetManagementEditNameComponent(isNew, categoryId, forbidden,alternativeName);
			// Null means the user cancelled or closed the dialog, not that an empty name was
			// chosen.
			return result.Confirmed ? result.GetData<EditNameComponentResult>() : null;
		}
		private static async Task<ModalResult> ShowAssetManagementEditNameComponent(
			this IModalService modal, bool isNew, int categoryId, string[] forbidden, string alternativeName = null)
		{
			ModalResult result = await ModalRefCountGuard.GuardCallAsync(
				async () =>
				{
					var options = new ModalOptions
					             {
						             UseCustomLayout = true
					             };

					// The keys must match the component's [Parameter] property names exactly,
					// because Blazored.Modal assigns the values by name.
					var modalParameters = new ModalParameters();
					modalParameters.Add("IsNew", isNew);
					modalParameters.Add("CategoryId", categoryId);
					modalParameters.Add("Forbidden", forbidden);
					modalParameters.Add("AlternativeName", alternativeName);

					IModalReference modalReference = modal.Show<EditNameComponent>(string.Empty, modalParameters, options);
					ModalResult dialogResult = await modalReference.Result;

					return dialogResult;
				});
			return result;
		}

	}
}
