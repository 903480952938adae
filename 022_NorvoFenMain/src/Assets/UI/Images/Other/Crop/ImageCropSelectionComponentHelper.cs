/*
 * Decides whether an image must be cropped to a target size and, if so, shows the crop modal and
 * returns its result. An exact-dimensions result comes back without any modal when the target size
 * is not positive, or when the source or its scaled temporary copy already has the target size.
 * Otherwise the modal is shown under ModalRefCountGuard, and a cancel yields null after the
 * temporary copy is deleted. The WinForms variant runs the same flow through the main form's async
 * action message and yields null when there is no main form.
 */
using System.IO;
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.Shell.MainWindow.WebViewScriptCommunication.Models;
using NorvoFen.Main.Shell.UI.Main;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;
using NorvoFen.RuntimeBase.Images;

namespace NorvoFen.Main.Assets.UI.Images.Other.Crop
{
	public static class ImageCropSelectionComponentHelper
	{
		public static async Task<ImageCropSelectionComponentResult?> ShowImageCropSelectionComponentIntelli(this IModalService modal
																		  , string sourceFilePath
																		  , System.Drawing.Size targetSize
																		  , bool allowNoImage = false)
		{
			// A zero or negative width or height leaves nothing to crop to, so the image is
			// treated as already fitting.
			if (targetSize.Width <= 0 || targetSize.Height <= 0)
			{
				return ImageCropSelectionComponentResult.CreateExactDimensions();
			}

			var imageFileInfo = new FileInfo(sourceFilePath);
			var sourceImageSize = ProducerImageHelper.GetImageDimensionsIntelli(imageFileInfo);
			if (sourceImageSize.Width == targetSize.Width &&
				sourceImageSize.Height == targetSize.Height)
			{
				// Can't crop or pan: The original image fits exactly the target dimensions
				return ImageCropSelectionComponentResult.CreateExactDimensions();
			}

			// Create throws a ValidationException for a blank or missing path and writes a scaled
			// copy into a new temporary folder.
			var prepared = ImageCropSelectionComponentPrepared.Create(
				sourceFilePath,
				targetSize,
				allowNoImage);

			// Scaling can change the size, so a second check against the copy is needed; since no
			// modal will own the copy in this case, it is deleted here.
			if (prepared.SourceImageSize.Width == targetSize.Width &&
				prepared.SourceImageSize.Height == targetSize.Height)
			{
				// Can't crop or pan: The prepared image fits exactly the target dimensions
				prepared.CheckDeleteTemporaryFiles();
				return ImageCropSelectionComponentResult.CreateExactDimensions();
			}

			var result = await modal.ShowImageCropSelectionComponent(prepared);

			// On cancel the copy is deleted here; on confirm it stays, and the result's
			// PreparedSourceImageFilePath lets the caller delete it later through the result's
			// CheckDeleteTemporaryFiles.
			if (!result.Confirmed)
			{
				prepared.CheckDeleteTemporaryFiles();
				return null;
			}

			return result.GetData<ImageCropSelectionComponentResult>();
		}

		public static async Task<ImageCropSelectionComponentResult?> ShowImageCropSelectionComponentFromWinFormsIntelli(string sourceFilePath
																											  , System.Drawing.Size targetSize
																											  , bool allowNoImage = false
																											  , string description = "Bild zuschneiden.")
		{
			var mainForm = MainHost.Instance.ApplicationContext?.MainForm;
			if (mainForm == null)
			{
				return null;
			}

			// Set inside the action lambda, so this returns whatever the action has assigned when
			// the invocation task completes, and null if it has not run.
			ImageCropSelectionComponentResult? result = null;

			await mainForm.Context.Communication.OnAsyncActionMessageFromWinForms.InvokeAsync(
				new AsyncActionMessageFromWinFormsModel
				{
					Description = description,
					Action = async (MainIndex main) =>
					{
						result = await main.Modal.ShowImageCropSelectionComponentIntelli(
							sourceFilePath,
							targetSize,
							allowNoImage);
					}
				});

			return result;
		}

		private static async Task<ModalResult> ShowImageCropSelectionComponent(this IModalService modal
																			 , ImageCropSelectionComponentPrepared prepared)
		{
			return await ModalRefCountGuard.GuardCallAsync(async () =>
				{
					var mo = new ModalOptions
					{
						UseCustomLayout = true,
					};

					var par = new ModalParameters
					{
						{ "Prepared"
                          , prepared },
					};

					var reference = modal.Show<ImageCropSelectionComponent>(
						string.Empty,
						par,
						mo);

					var result = await reference.Result;
					return result;
				});
		}
	}
}
