/*
 * Gathers the notify bar's fixed pixel sizes and the data it is styled from. DimensionInfos
 * derives its spacing from FinalHeight. MyNotifyBarOverallContextInfo maps each NotifyBarIcon to a
 * NotifyBarDiscreteContextInfo with that variant's icon, background, colors and button skin names,
 * plus the close button SVGs. Both context types use init-only properties, so they are filled in
 * an object initializer.
 */
using System.Collections.Generic;
using System.Drawing;

namespace NorvoFen.ExtendedControls.Core.Specialized.NotifyBar.Internals;

internal static class DimensionInfos
{
	public static int FinalHeight => 39;
	public static int IconHeight => 16;
	public static int CloseIconHeight => 20;

	/// <summary>
	/// With FinalHeight at 39 this is 39 / 3 = 13.
	/// </summary>
	public static int Distance => FinalHeight / 3;

	/// <summary>
	/// Integer division truncates: 39 / 6 is 6.5, so this is 6.
	/// </summary>
	public static int DistanceSmall => FinalHeight / 6;

	public const float HighDpiLinkHeightAdd = -2;
}

public class MyNotifyBarOverallContextInfo
{
	/// <summary>
	/// Stays null unless set in the object initializer.
	/// </summary>
	public Dictionary<NotifyBarIcon, NotifyBarDiscreteContextInfo> DiscreteInfos { get; init; }

	public byte[] CloseButtonSvgNormal { get; init; }

	public byte[] CloseButtonSvgHover { get; init; }
}

public class NotifyBarDiscreteContextInfo
{
	public byte[] IconSvg { get; init; }

	public Image BackgroundImage { get; init; }

	public Color TextColor { get; init; }

	public Color LinkColor { get; init; }

	public Color IconColor { get; init; }

	public Color CloseColor { get; init; }

	public Color CloseColorHover { get; init; }

	public string ButtonSkinElementNamePrimary { get; init; }

	public string ButtonSkinElementNameSecondary { get; init; }

	public Color ButtonPrimaryNormalTextColor { get; init; }

	public Color ButtonPrimaryHoverTextColor { get; init; }

	public Color ButtonSecondaryNormalTextColor { get; init; }

	public Color ButtonSecondaryHoverTextColor { get; init; }
}
