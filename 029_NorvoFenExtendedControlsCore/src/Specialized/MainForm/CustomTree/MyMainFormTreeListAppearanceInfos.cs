/*
 * Skin-supplied colors and font for the main-page tree. Most are init-only and fixed after
 * construction; HoverItemForegroundColor and the four TreeMenuIcon background colors stay
 * settable. MainPageTreeEnabler reads the normal, selected and hover colors for text and
 * backgrounds, and the four TreeMenuIcon foreground colors to tint the gear bitmaps.
 */
namespace NorvoFen.ExtendedControls.Core.Specialized.MainForm.CustomTree;

public sealed class MyMainFormTreeListAppearanceInfos
{
	public Color NormalForegroundColor { get; init; }

	public Color NormalBackgroundColor { get; init; }

	public Color SelectedItemForegroundColor { get; init; }

	public Color SelectedItemBackgroundColor { get; init; }

	public Color HoverItemBackgroundColor { get; init; }

	public Color HoverItemForegroundColor { get; set; }

	public Color TreeMenuIconHoverRowHoverBackgroundColor { get; set; }

	public Color TreeMenuIconHoverRowNormalBackgroundColor { get; set; }

	public Color TreeMenuIconSelectedHoverBackgroundColor { get; set; }

	public Color TreeMenuIconSelectedNormalBackgroundColor { get; set; }

	public Color TreeMenuIconHoverRowHoverForegroundColor { get; init; }

	public Color TreeMenuIconHoverRowNormalForegroundColor { get; init; }

	public Color TreeMenuIconSelectedHoverForegroundColor { get; init; }

	public Color TreeMenuIconSelectedNormalForegroundColor { get; init; }

	public Color F8ListHeaderForegroundColor { get; init; }

	public Color F8ListHeaderBackgroundColor { get; init; }

	public Color F8ListHeaderBorderColor { get; init; }

	public Font F8ListHeaderFont { get; init; }
}
