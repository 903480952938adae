/*
 * Opens the color selection modal with swatches built from a color scheme and returns the dialog's
 * result, running the whole call inside ModalRefCountGuard.GuardCallAsync. The scheme's colors
 * become HTML color strings passed in the modal's Information parameter. When the user confirmed a
 * color and asked to add it to the swatches, that color is added to the same scheme the swatches
 * came from.
 */
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;

using Zeta.VoyagerLibrary.Core.Common;

using EldaFen;

using TellaRa.ColorSelectionNewControlsWithAlpha.Swatches.Frontend;

using NorvoFen.Main;
using NorvoFen.Main.ColorSelection;
using NorvoFen.Main.ColorSelection.Environment;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.ColorSelect.Modal;

internal sealed class BlazorColorSelectionComponentResult
{
	public ColorSelectionDialogResult DialogResult
	{
		get;
		init;
	} = new ColorSelectionDialogResult();

	public bool AddSelectedColorToSwatches
	{
		get;
		init;
	}
}

internal sealed class EyeDropperResult
{
		public string Status
		{
			get;
			init;
		} = string.Empty;

		public string SRgbHex
		{
			get;
			init;
		}

		public string ErrorName
		{
			get;
			init;
		}
}

internal static class BlazorColorSelectionComponentHelper
{
	/// <summary>
	/// Without a colorScheme argument, the current scheme from ColorSchemeCentral is used for both
	/// the swatches and the later AddColor call.
	/// </summary>
	public static async Task<ColorSelectionDialogResult> ShowBlazorColorSelectionComponent(this IModalService modal, Color? initialColor, IColorScheme? colorScheme = null, string? additionalButtonText = null,
		Color? additionalButtonColor = null, bool allowAlpha = true, System.Action<Color>? colorChanged = null)
	{
		var retVal = await ModalRefCountGuard.GuardCallAsync(async () =>
		{
			var colorSchemeFinal = colorScheme ?? ColorSchemeCentral.GetCurrentColorScheme();
			// Example: colors converting to "#FF0000", "#ff0000" and an empty string give the
			// single swatch "#FF0000", since blanks are dropped and case-insensitive duplicates
			// keep their first form.
			var swatchColors = colorSchemeFinal.Colors
				.Select(c => ColorConvertingHelper.Instance.ConvertColorToHtmlColor(c))
				.Where(s => !string.IsNullOrWhiteSpace(s))
				.Distinct(System.StringComparer.OrdinalIgnoreCase)
				.ToList();

			var options = new ModalOptions
			{
				UseCustomLayout = true,
			};

			var parameters = new ModalParameters();
			parameters.Add("Information", new BlazorColorSelectionComponentInformation
			{
				InitialColor = initialColor,
				AllowAlpha = allowAlpha,
				AdditionalButtonText = additionalButtonText,
				AdditionalButtonColor = additionalButtonColor,
				SwatchColors = swatchColors,
				ColorChanged = colorChanged
			});

			var reference = modal.Show<BlazorColorSelectionComponent>(string.Empty, parameters, options);
			var result = await reference.Result;

			// A cancelled modal returns ClosedWithOK false and no color.
			if (result.Cancelled)
				return new ColorSelectionDialogResult { ClosedWithOK = false, SelectedColor = default };

			// Missing result data falls back to an empty wrapper, whose DialogResult is a fresh
			// default instance and whose add flag is false.
			var wrapped = result.GetData<BlazorColorSelectionComponentResult>() ?? new BlazorColorSelectionComponentResult();
			if (wrapped.AddSelectedColorToSwatches)
			{
				var dialogResult = wrapped.DialogResult;
				// The color is added only when the dialog closed with OK and actually carries a
				// color.
				if (dialogResult is not null && dialogResult.ClosedWithOK && dialogResult.SelectedColor.HasValue)
					colorSchemeFinal.AddColor(dialogResult.SelectedColor.Value, 30);
			}

			return wrapped.DialogResult;

		});

		return retVal;
	}
}
