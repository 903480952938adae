/*
 * An extension on IModalService opens SelectFileComponent with a custom layout and an empty title.
 * It passes its four arguments as component parameters and awaits the modal's result. The
 * show-and-wait runs inside ModalRefCountGuard.GuardCallAsync, and the guarded result is returned
 * unchanged.
 */
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.Assets.Images.Other;
using NorvoFen.Main.MainMaui.Components.Modals;

namespace NorvoFen.Main.MainMaui.Components.Files.Other.SelectFile
{
	public static class SelectFileComponentHelper
	{
		public static async Task<ModalResult> ShowSelectFileComponent(
				this IModalService modal,
				int fileAssetId = 0,
				AssetSelectionMode selectionMode = AssetSelectionMode.SingleSelect,
				bool enableNoneButton = true,
				string allowedFileTypes = null)
		{
			ModalResult modalResult = await ModalRefCountGuard.GuardCallAsync(async () =>
					{
						ModalOptions options = new ModalOptions
						{
								UseCustomLayout = true
						};

						ModalParameters parameters = new ModalParameters();
						// The keys must match the component's [Parameter] property names, and
						// nameof keeps them matching when a property is renamed.
						parameters.Add(nameof(SelectFileComponent.FileAssetId), fileAssetId);
						parameters.Add(nameof(SelectFileComponent.SelectionMode), selectionMode);
						parameters.Add(nameof(SelectFileComponent.EnableNoneButton), enableNoneButton);
						parameters.Add(nameof(SelectFileComponent.AllowedFileTypes), allowedFileTypes);

						IModalReference reference = modal.Show<SelectFileComponent>(string.Empty, parameters, options);

						ModalResult result = await reference.Result;

						return result;
					});

			return modalResult;
		}
	}
}
