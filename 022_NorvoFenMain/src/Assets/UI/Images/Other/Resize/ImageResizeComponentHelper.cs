/*
 * Extension on IModalService that validates the parameters and shows ImageResizeComponent in a
 * custom-layout modal under ModalRefCountGuard. It returns the ScaleImageResult only when the
 * modal was confirmed, otherwise null. ZspSimpleFileAccessProtector.DoGarbageCollect runs after
 * the modal closes, whatever the outcome.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.Assets.UI.Images.Other.Models;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;
using ZetaShortPaths;

namespace NorvoFen.Main.Assets.UI.Images.Other.Resize;

public static class ImageResizeComponentHelper
{
	public static async Task<ScaleImageResult?> ShowImageResizeComponent(this IModalService modal, ScaleImageParameters parameters)
	{
		validate(parameters);

		var result = await ModalRefCountGuard.GuardCallAsync(async () =>
		{
			var options = new ModalOptions
			{
				UseCustomLayout = true
			};

			var modalParameters = new ModalParameters();
			modalParameters.Add("Parameters", parameters);

			IModalReference modalReference = modal.Show<ImageResizeComponent>(string.Empty, modalParameters, options);
			return await modalReference.Result;
		});

		ZspSimpleFileAccessProtector.DoGarbageCollect();

		return result.Confirmed ? result.GetData<ScaleImageResult>() : null;
	}

	/// <summary>
	/// Throws before any modal opens when the parameters object or either path is null;
	/// createResult needs the working-copy path to save its output.
	/// </summary>
	private static void validate(ScaleImageParameters parameters)
	{
		if (parameters is null)
		{
			throw new ArgumentNullException(nameof(parameters));
		}
		if (parameters.OriginalImageFilePath is null)
		{
			throw new ArgumentNullException(string.Empty, "Original image file path not specified.");
		}

		if (parameters.WorkingCopyImageFilePath is null)
		{
			throw new ArgumentNullException(string.Empty, "Working copy image file path not specified.");
		}
	}
}
