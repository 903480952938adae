/*
 * Opens the image editor as a modal dialog and returns the edited result. The parameters are
 * checked first, then ImageEditComponent is shown inside ModalRefCountGuard.GuardCallAsync and its
 * ModalResult is awaited. ZspSimpleFileAccessProtector.DoGarbageCollect runs after the dialog
 * closes, whatever the outcome.
 */
using Blazored.Modal;
using Blazored.Modal.Services;

using System;
using System.Threading.Tasks;
using NorvoFen.Main.Assets.UI.Images.Other.Models;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;
using ZetaShortPaths;

namespace NorvoFen.Main.Assets.UI.Images.Other.Edit {
	public static class ImageEditComponentHelper {
		public static async Task<EditImageResult> ShowImageEditComponent(this IModalService modal, EditImageParameters parameters)
		{
			validate(parameters);

			ModalResult result = await ModalRefCountGuard.GuardCallAsync(
				async () =>
				{
					var options = new ModalOptions
					             {
						             UseCustomLayout = true
					             };

					var modalParameters = new ModalParameters()
					                     .Add("Parameters", parameters);

					IModalReference modalReference = modal.Show<ImageEditComponent>(string.Empty, modalParameters, options);
					ModalResult dialogResult = await modalReference.Result;

					return dialogResult;
				});

			ZspSimpleFileAccessProtector.DoGarbageCollect(true, true);
			// A cancelled or dismissed dialog yields null, so callers must treat null as "no
			// change".
			return result.Confirmed ? result.GetData<EditImageResult>() : null;
		}

		/// <summary>
		/// Only null is rejected here: an empty path string passes and reaches the editor
		/// unchanged.
		/// </summary>
		private static void validate(EditImageParameters parameters)
		{
			if (parameters == null) {
				throw new ArgumentNullException(nameof(parameters));
			}

			if (parameters.OriginalImageFilePath == null) {
				throw new ArgumentNullException(string.Empty, "Original image file path not specified.");
			}

			if (parameters.WorkingCopyImageFilePath == null) {
				throw new ArgumentNullException(string.Empty, "Working copy image file path not specified.");
			}
		}
	}
}
