/*
 * An IModalService extension that starts remote support. If a tool executable already exists
 * locally, it is started directly and an Ok result is returned without any dialog. Otherwise the
 * download dialog is shown inside ModalRefCountGuard.GuardCallAsync, and the dialog's result is
 * passed back.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.MainMaui.Components.Modals;
using NorvoFen.Main.MainMaui.Components.Program.RemoteSupport.Logic;

namespace NorvoFen.Main.MainMaui.Components.Program.RemoteSupport;

/// <summary>
/// RemoteSupportDownloadComponent helper static class.
/// </summary>
public static class RemoteSupportDownloadComponentHelper
{
	/// <summary>
	/// Shows the >RemoteSupportDownloadComponent> dialog.
	/// </summary>
	/// <returns>The dialog result.</returns>
	public static async Task<ModalResult> ShowRemoteSupportComponent(this IModalService modal)
	{
		var processer = new RemoteSupportToolDownloadProcessor();
		// An existing local executable skips the download entirely.
		if (processer.IsPresentLocally())
		{
			processer.StartLocally();
			return ModalResult.Ok();
		}

		var result = await ModalRefCountGuard
			.GuardCallAsync(async () =>
			{
				var modalOptions = new ModalOptions
				{
					UseCustomLayout = true
				};
				var parameters = new ModalParameters();

				// The title is empty and UseCustomLayout is set, because the component renders its
				// own popup with its own header.
				IModalReference moda = modal.Show<RemoteSupportDownloadComponent>(string.Empty, parameters, modalOptions);
				var result = await moda.Result;
				return result;
			});
		return result;
	}
}
