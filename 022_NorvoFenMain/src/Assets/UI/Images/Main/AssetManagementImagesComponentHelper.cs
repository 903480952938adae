/*
 * Opens the image manager as a custom-layout modal inside ModalRefCountGuard, passing the options
 * as named parameters. After the modal closes, it carries out any goto the component requested.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.Assets.UI.Usage;
using NorvoFen.Main.UI.Helper;

namespace NorvoFen.Main.Assets.UI.Images.Main;

public static class AssetManagementImagesComponentHelper
{
	public static async Task<ModalResult> ShowAssetManagementImagesComponent(this IModalService modal,
		int? initialImageAssetIdToSelect = 0,
		bool onlyShowAlbumsWithImage = false,
		bool canShowContextMenu = true,
		bool canShowEditContextMenu = false,
		bool allowReorder = true)
	{
		var result = await NorvoFen.Main.UI.Modals.ModalRefCountGuard.GuardCallAsync(async () =>
		{
			var options = new ModalOptions() { UseCustomLayout = true };
			var parameters = new ModalParameters();
			// Parameter names must match the component's Parameter property names;
			// canShowEditContextMenu defaults to false here, while the component itself defaults
			// to true.
			parameters.Add("InitialImageAssetIdToSelect", initialImageAssetIdToSelect);
			parameters.Add("OnlyShowAlbumsWithImage", onlyShowAlbumsWithImage);
			parameters.Add("CanShowContextMenu", canShowContextMenu);
			parameters.Add("CanShowEditContextMenu", canShowEditContextMenu);
			parameters.Add("AllowReorder", allowReorder);
			var verifyChecksumModalReference = modal.Show<AssetManagementImagesComponent>(string.Empty, parameters, options);
			var result = await verifyChecksumModalReference.Result;
			return result;
		});

		var data = result.GetData<AssetManagementImagesComponentResult>();

		// The goto runs only after the modal has closed; null data or WantGoto false skips it, and
		// the result is returned in every case.
		if (data?.WantGoto == true)
		{
			await AssetUsageGotoController.Goto(modal, new AssetUsageGotoInformation()
			{
				PageID = data.PageID,
				ArticleID = data.ArticleID,
				GotoType = data.GotoType,
				AttributeID = data.AttributeID,
				AttributeName = data.AttributeName
			});
		}

		return result;
	}
}
