/*
 * Extension methods on IModalService that open SelectFileComponent as a Blazored modal and unwrap
 * its result. The public method returns the SelectFileComponentResult when the modal was confirmed
 * and null when it was cancelled. Choosing no file still counts as confirmed and yields an empty
 * FileOids. The private method builds the options and parameters and awaits the dialog inside
 * ModalRefCountGuard.GuardCallAsync.
 */
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.Assets.UI.Files.Main.Models;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;

namespace NorvoFen.Main.Assets.UI.Files.Other.FileSelect;
public static class SelectFileComponentHelper
{
    public static async Task<SelectFileComponentResult?> ShowSelectFileComponentIntelli(this IModalService modal, string[]? fileOids = null, AssetSelectionMode selectionMode = AssetSelectionMode.SingleSelect, bool enableNoneButton = true, string? allowedFileTypes = null)
    {
        ModalResult modalResult = await modal.ShowSelectFileComponent(fileOids, selectionMode, enableNoneButton, allowedFileTypes);
		return modalResult.Confirmed ? modalResult.GetData<SelectFileComponentResult>() : null;
    }
	private static async Task<ModalResult> ShowSelectFileComponent(this IModalService modal, string[]? fileOids = null, AssetSelectionMode selectionMode = AssetSelectionMode.SingleSelect, bool enableNoneButton = true, string? allowedFileTypes = null)
	{
		return await ModalRefCountGuard.GuardCallAsync(async () =>
		{
			ModalOptions options = new ModalOptions
			{
				// Diese Option ist wichtig und macht einen großen Unterschied, wenn wir hier Aufrufe aus dem Frontend (Vs Backend) machen. Blazor kann das schon.
				// Siehe https://github.com/Blazored/Modal/issues/88#issuecomment-2086435983
				UseCustomLayout = true
			};
			ModalParameters parameters = new ModalParameters();
			// Parameter names come from nameof so they match the component's [Parameter]
			// properties; a null fileOids becomes an empty array in the component's setter.
			parameters.Add(nameof(SelectFileComponent.FileOids), fileOids);
			parameters.Add(nameof(SelectFileComponent.AllowedFileTypes), allowedFileTypes);
			parameters.Add(nameof(SelectFileComponent.EnableNoneButton), enableNoneButton);
			parameters.Add(nameof(SelectFileComponent.SelectionMode), selectionMode);

			var dialog = modal.Show<SelectFileComponent>(string.Empty, parameters, options);
			var result = await dialog.Result;
			return result;
		});
	}
}
