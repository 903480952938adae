/*
 * Opens the image manager or the image picker from code that may lack Blazor services. When the
 * modal service is missing, or for the picker the SweetAlert service, the request goes through
 * WinForms-side paths; otherwise it goes straight through the Blazor helpers.
 */
using Blazored.Modal.Services;
using CurrieTechnologies.Razor.SweetAlert2;
using Microsoft.AspNetCore.Components;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Assets.UI.Images.Other;
using NorvoFen.Main.Assets.UI.Images.Other.ImageSelect;
using NorvoFen.Main.Shell.MainWindow;
using NorvoFen.Main.Shell.MainWindow.WebViewScriptCommunication.Models;
using NorvoFen.Main.Shell.UI.Main;

namespace NorvoFen.Main.Assets.UI.Images.Main;

public static class AssetManagementImagesUiDevelopmentHelper
{
	public static async Task ShowImageAssetManagement(IModalService modal, Control owner, int? initialImageAssetIdToSelect = 0)
	{
		// A null modal service routes the request through the main form's WinForms-to-web message
		// channel instead of opening the modal directly.
		if (modal == null)
		{
			await showImageAssetManagementFromWinFormsIntelli(initialImageAssetIdToSelect);
		}
		else
		{
			await modal.ShowAssetManagementImagesComponent(initialImageAssetIdToSelect);
		}
	}

	public static async Task<SelectImageComponentResult?> ShowSelectImageUi(IModalService? modal,
		SweetAlertService? swal,
		Control owner,
		SelectImageComponentParameters inputParameters,
		string? sweetAlertTarget = null)
	{
		// The Blazor picker needs both services, so if either one is missing the request goes to
		// the WinForms path with a fixed caption.
		var anyIsNull = ((modal == null) || (swal == null));
		if (anyIsNull)
		{
			return await AssetManagementImagesComponentUiHelper.SelectImagesFromWinFormsIntelli(inputParameters, sweetAlertTarget, "Bild auswählen.");
		}

		var result = await SelectImageComponentHelper.ShowSelectImageComponentIntelli(modal, swal, inputParameters, sweetAlertTarget);
		return result;
	}

	private static async Task showImageAssetManagementFromWinFormsIntelli(int? initialImageAssetIdToSelect)
	{
		var mainForm = MainHost.Instance.ApplicationContext?.MainForm;
		// Without a main form there is nowhere to post the message, and the call ends silently.
		if (mainForm == null)
		{
			return;
		}

		// The posted action receives the main context and opens the component through its Modal
		// service, passing the same initial image id.
		await mainForm.Context.Communication.OnAsyncActionMessageFromWinForms.InvokeAsync(new AsyncActionMessageFromWinFormsModel()
		{
			Description = "Bilderverwaltung öffnen.",
			Action = async (main) =>
			{
				await main.Modal.ShowAssetManagementImagesComponent(initialImageAssetIdToSelect);
			}
		});
	}
}
