/*
 * Holds the colors and fonts a new-website wizard layout draws with, as settable properties with
 * no defaults, so each Color starts as Color.Empty and both fonts as null until assigned.
 */
using System.Drawing;

namespace NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard.CombinedLargeLayoutSelection.BackendDimensions;

public sealed class MyNewWebsiteWizardAppearanceInfos
{
	public Color ListLineSeparatorColor { get; set; }

	public Color TopPanelBackgroundColor { get; set; }

	public Color LogoSelectionTextShadowColor { get; set; }

	public Color LogoSelectionTextColor { get; set; }

	public Color HeaderBackgroundColor { get; set; }

	public Color ContentBackgroundColor { get; set; }

	public Color HeaderTextColor { get; set; }

	public Color LayoutLineColor { get; set; }

	/// <summary>
	/// Reads the height from Font on each access and gives 0 while Font is null, so layout math
	/// needs no null check.
	/// </summary>
	public int FontHeight => Font?.Height ?? 0;

	public Font Font { get; set; }

	public Font FontBold { get; set; }

	public Color TextColor { get; set; }

	public Color BackgroundColor { get; set; }

	public Color GroupBoxBackgroundColor { get; set; }

	public Color GroupBoxTextColor { get; set; }
}
