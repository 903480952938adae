/*
 * Opens the hyperlink selection modal, either from a Blazor modal service or from WinForms code.
 * The extension method shows the modal with a custom layout, passes the UrlEnterInformation as its
 * one parameter and waits for it to close, all inside ModalRefCountGuard.GuardCallAsync. The
 * WinForms entry point sends an async action through the main form's communication channel; that
 * action, given the MainIndex, calls the extension method and keeps the confirmed result.
 */
using System.Threading.Tasks;

using Blazored.Modal;
using Blazored.Modal.Services;

using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect.Modal.Content;
using NorvoFen.Main.Shell.MainWindow;
using NorvoFen.Main.Shell.MainWindow.WebViewScriptCommunication.Models;
using NorvoFen.Main.Shell.UI.Main;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect.Modal;

public static class SelectInsertUrlHyperLinkComponentHelper
{
	public static async Task<ModalResult> ShowSelectInsertUrlHyperLinkComponent(this IModalService modal, UrlEnterInformation urlEnterInformation)
	{
		return await ModalRefCountGuard.GuardCallAsync(async () =>
		{
			var modalOptions = new ModalOptions
			{
				UseCustomLayout = true,
			};

			var modalParameters = new ModalParameters
			{
				{ nameof(SelectInsertUrlHyperLinkComponent.UrlEnterInformation), urlEnterInformation },
			};

			var modalReference = modal.Show<SelectInsertUrlHyperLinkComponent>(string.Empty, modalParameters, modalOptions);

			var modalResult = await modalReference.Result;

			return modalResult;
		});
	}

	public static async Task<UrlEnterResult?> ShowSelectInsertUrlHyperLinkComponentFromWinFormsIntelli(UrlEnterInformation urlEnterInformation, string description = "URL auswählen.")
	{
		var webForm = MainHost.Instance.ApplicationContext?.MainForm;

		// Without a main form no message can be sent, so the caller gets null.
		if (webForm is null)
			return null;

		UrlEnterResult? result = null;

		await webForm.Context.Communication.OnAsyncActionMessageFromWinForms
				.InvokeAsync(new AsyncActionMessageFromWinFormsModel
				{
					Description = description,
					Action = async (MainIndex main) =>
						{
							var modalResult = await main.Modal.ShowSelectInsertUrlHyperLinkComponent(urlEnterInformation);

							if (!modalResult.Confirmed)
								return;

							var resultData = modalResult.GetData<SelectInsertUrlHyperLinkComponentResult>();

							result = resultData?.Result;
						},
				});

		// Read after the awaited message call; it is non-null only if the action ran and the modal
		// was confirmed with data.
		return result;
	}
}
