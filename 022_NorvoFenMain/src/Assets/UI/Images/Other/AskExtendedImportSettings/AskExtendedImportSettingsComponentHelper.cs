/*
 * Shows the extended import settings modal for a set of files inside ModalRefCountGuard. It turns
 * the ModalResult into a typed result, with null meaning the dialog was cancelled.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using System.IO;
using NorvoFen.Main.UI.Helper;

namespace NorvoFen.Main.Assets.UI.Images.Other.AskExtendedImportSettings
{
	public static class AskExtendedImportSettingsComponentHelper
	{
		public static async Task<AskExtendedImportSettingsComponentResult?> ShowAskExtendedImportSettingsComponentIntelli(this IModalService modal, IEnumerable<FileInfo> filesToImport)
		{
			var r = await ShowAskExtendedImportSettingsComponent(modal, filesToImport);
			// A cancelled result maps to null, so callers only need to test for null.
			if (r.Cancelled)
			{
				return null;
			}

			var model = r.GetData<AskExtendedImportSettingsComponentResult>();

			return model;
		}

		private static async Task<ModalResult> ShowAskExtendedImportSettingsComponent(this IModalService modal, IEnumerable<FileInfo> filesToImport)
		{
			ModalResult r = await NorvoFen.Main.UI.Modals.ModalRefCountGuard.GuardCallAsync(async () =>
			{
				var options = new ModalOptions() { UseCustomLayout = true };
				var parameters = new ModalParameters();
				// The files are copied into a List before they are passed, so the caller's
				// sequence is enumerated once, here, and the component receives a materialized
				// list.
				parameters.Add("FilesToImport", filesToImport.ToList());
				var verifyChecksumModalReference = modal.Show<AskExtendedImportSettingsComponent>(string.Empty, parameters, options);
				var result = await verifyChecksumModalReference.Result;
				return result;
			});

			return r;
		}
	}
}
