/*
 * Opens ImportChangeSizeComponent as a custom-layout modal with an empty title and the given image
 * size, then waits for it to close. It returns the dialog's ImportChangeSizeComponentResult when
 * confirmed, or null otherwise. The private method shows the modal inside
 * ModalRefCountGuard.GuardCallAsync, and the public extension only unwraps the ModalResult.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;

using Blazored.Modal;
using Blazored.Modal.Services;

using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;
// ReSharper disable StringLiteralTypo

namespace NorvoFen.Main.Assets.UI.Images.Other.ImportChangeSize;

public static class ImportChangeSizeComponentHelper
{
	public static async Task<ImportChangeSizeComponentResult> ShowAssetManagementImportChangeSizeComponentIntelli(this IModalService modal, Size imageSize)
	{
		var modalResult = await modal.ShowAssetManagementImportChangeSizeComponent(imageSize);
		if (modalResult.Confirmed)
		{
			var settings = modalResult.GetData<ImportChangeSizeComponentResult>();
			return settings;
		}
		else
		{
			return null;
		}
	}

	private static async Task<ModalResult> ShowAssetManagementImportChangeSizeComponent(this IModalService modal, Size imageSize)
	{
		var modalResult = await ModalRefCountGuard.GuardCallAsync(async () =>
		{
			var options = new ModalOptions()
			{
				UseCustomLayout = true,
			};

			var parameters = new ModalParameters()
				{
					{ nameof(ImportChangeSizeComponent.ImageSize), imageSize },
				}
				;

			var popup = modal.Show<ImportChangeSizeComponent>(String.Empty, parameters, options);
			var result = await popup.Result;
			return result;
		});
		return modalResult;
	}
}
