/*
 * Extension methods on the modal service open the file properties popup for one asset id; they
 * return its result object only when the user confirmed, and null otherwise.
 */
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;

namespace NorvoFen.Main.Assets.UI.Files.Edit;

public static class EditFilePropertiesComponentHelper
{
	public static async Task<EditFilePropertiesComponentResult?> ShowEditFilePropertiesComponentIntelli(this IModalService modal, int fileAssetId)
	{
		ModalResult res = await NorvoFen.Main.Assets.UI.Files.Edit.EditFilePropertiesComponentHelper.ShowEditFilePropertiesComponent(modal, fileAssetId);

		return res.Confirmed
				? res.GetData<EditFilePropertiesComponentResult>()
				: null;
	}

	private static async Task<ModalResult> ShowEditFilePropertiesComponent(IModalService modal, int fileAssetId)
	{
		// The popup is shown and awaited inside ModalRefCountGuard.GuardCallAsync; it receives the
		// asset id as its FileAssetId parameter and uses its own layout.
		return await ModalRefCountGuard.GuardCallAsync(async () =>
		{
			ModalOptions options = new ModalOptions
			{
				UseCustomLayout = true
			};

			ModalParameters param = new()
			{
				{ nameof(EditFilePropertiesComponent.FileAssetId), fileAssetId },
			};

			var mod = modal.Show<EditFilePropertiesComponent>(string.Empty, param, options);
			var res = await mod.Result;

			return res;
		});
	}
}
