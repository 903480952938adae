/*
 * Opens the image property editor as a modal, passing the asset ID as its ImageAssetId parameter.
 * The call runs inside ModalRefCountGuard and awaits the modal's result.
 */
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.UI.Modals;
using NorvoFen.Main.UI.Helper;

namespace NorvoFen.Main.Assets.UI.Images.Edit;

public static class EditImagePropertiesComponentHelper
{
	/// <summary>
	/// Returns the result data only when the modal was confirmed with OK, and null when it was
	/// cancelled.
	/// </summary>
	public static async Task<EditImagePropertiesComponentResult?> ShowEditImagePropertiesComponentIntelli(this IModalService modal, int imageAssetId)
	{
		var result = await ShowEditImagePropertiesComponent(modal, imageAssetId);

		return result.Confirmed ? result.GetData<EditImagePropertiesComponentResult>() : default;
	}

	private static async Task<ModalResult> ShowEditImagePropertiesComponent(IModalService modal, int imageAssetId)
	{
		var result = await ModalRefCountGuard.GuardCallAsync(async () =>
		{
			var options = new ModalOptions
			{
				// Use custom HTML layout
				UseCustomLayout = true,
			};

			var parameters = new ModalParameters()
				.Add("ImageAssetId", imageAssetId);

			var moda = modal.Show<EditImagePropertiesComponent>(string.Empty, parameters, options);

			var ok = await moda.Result;

			return ok;
		});

		return result;
	}
}
