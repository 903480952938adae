/*
 * Opens EditNameComponent as a custom-layout modal and returns the awaited ModalResult from inside
 * ModalRefCountGuard.GuardCallAsync. It passes the mode, category id, forbidden names and optional
 * alternative name as modal parameters.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using System.Threading.Tasks;
using NorvoFen.Main.MainMaui.Components.Modals;

namespace NorvoFen.Main.MainMaui.Components.Files.Other.EditName
{
	public static class EditNameComponentHelper
	{
		public static async Task<ModalResult> ShowAssetManagementEditNameComponent(this IModalService modal,
			bool isNew,
			int categoryId,
			string[] forbidden,
			string? alternativeName = null)
		{
			return await ModalRefCountGuard.GuardCallAsync(async () =>
			{
				ModalOptions options = new ModalOptions()
				{
					UseCustomLayout = true,
				};

				ModalParameters parameters = new ModalParameters();
				// The keys come from nameof, so they always match the component's [Parameter]
				// property names, which Blazored.Modal uses to assign the values.
				parameters.Add(nameof(EditNameComponent.IsNew), isNew);
				parameters.Add(nameof(EditNameComponent.CategoryId), categoryId);
				parameters.Add(nameof(EditNameComponent.Forbidden), forbidden);
				parameters.Add(nameof(EditNameComponent.AlternativeName), alternativeName);

				IModalReference reference = modal.Show<EditNameComponent>(string.Empty, parameters, options);

				ModalResult result = await reference.Result;

				return result;
			});
		}
	}
}
