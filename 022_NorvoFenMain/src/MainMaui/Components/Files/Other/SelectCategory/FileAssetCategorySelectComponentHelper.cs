/*
 * Extension on IModalService that opens the category selection dialog. It passes the category to
 * preselect and the one to exclude as component parameters, then awaits and returns the modal's
 * result. The whole show-and-wait sequence runs inside ModalRefCountGuard.GuardCallAsync.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Helper;
using NorvoFen.Main.MainMaui.Components.Modals;

namespace NorvoFen.Main.MainMaui.Components.Files.Other.SelectCategory;

public static class FileAssetCategorySelectComponentHelper
{
	public static async Task<ModalResult> ShowFileAssetCategorySelectComponent(this IModalService modal, int categoryIdToSelectInitially, int unselectableCategoryId)
	{
		var modalResult = await ModalRefCountGuard.GuardCallAsync(async () =>
		{
			ModalOptions options = new()
			{
				UseCustomLayout = true,
			};
			ModalParameters parameters = new();
			// Names come from nameof so they match the component's [Parameter] properties.
			parameters.Add(nameof(FileAssetCategorySelectComponent.CategoryIdToSelectInitially), categoryIdToSelectInitially);
			parameters.Add(nameof(FileAssetCategorySelectComponent.UnselectableCategoryId), unselectableCategoryId);

			IModalReference reference = modal.Show<FileAssetCategorySelectComponent>(string.Empty, parameters, options);

			return await reference.Result;
		});

		return modalResult;
	}
}
