/*
 * Carries the settings the color selection modal receives as its Information parameter: initial
 * color, alpha permission, an optional extra button, swatch colors as HTML color strings, and a
 * color-change callback. Swatches default to an empty list and alpha to allowed.
 */
using System.Collections.Generic;
using System.Drawing;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.ColorSelect.Modal;

public sealed class BlazorColorSelectionComponentInformation
{
		public Color? InitialColor { get; init; }
		public bool AllowAlpha { get; init; } = true;
		public string? AdditionalButtonText { get; init; }
		public Color? AdditionalButtonColor { get; init; }
		public IReadOnlyList<string> SwatchColors { get; init; } = System.Array.Empty<string>();
		public System.Action<Color>? ColorChanged { get; init; }
}
