/*
 * Serves fourteen images from ResourcesFiles.LayoutSelectionNew2Resources to
 * LayoutSelectionNew2ResourcesHolderBase. Each is loaded once on first read and returned from a
 * private field afterwards. The images come in left and right pairs for two badges and for frames
 * in four states, plus a selected and an unselected dot. No property depends on another, so they
 * can be read in any order.
 */
using System.Diagnostics.CodeAnalysis;
using NorvoFen.ExtendedControls.ExternalResourcesBase.ResourcesHolders;

namespace NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesHolders;

public sealed class LayoutSelectionNew2ResourcesHolder : LayoutSelectionNew2ResourcesHolderBase
{
	/// <summary>
	/// Each left and right pair uses two fields. Drawing both sides reads the resource twice in
	/// total, once per side, and after that neither property reads the resource again.
	/// </summary>
	[AllowNull, MaybeNull] private System.Drawing.Image _badgeBusinessRight;
	[AllowNull, MaybeNull] private System.Drawing.Image _badgeBusinessLeft;
	[AllowNull, MaybeNull] private System.Drawing.Image _badgeExpressRight;
	[AllowNull, MaybeNull] private System.Drawing.Image _badgeExpressLeft;
	[AllowNull, MaybeNull] private System.Drawing.Image _dotSelected;
	[AllowNull, MaybeNull] private System.Drawing.Image _dotUnselected;
	[AllowNull, MaybeNull] private System.Drawing.Image _frameNormalRight;
	[AllowNull, MaybeNull] private System.Drawing.Image _frameNormalLeft;
	[AllowNull, MaybeNull] private System.Drawing.Image _frameNormalHoverRight;
	[AllowNull, MaybeNull] private System.Drawing.Image _frameNormalHoverLeft;
	[AllowNull, MaybeNull] private System.Drawing.Image _frameSelectedRight;
	[AllowNull, MaybeNull] private System.Drawing.Image _frameSelectedLeft;
	[AllowNull, MaybeNull] private System.Drawing.Image _frameSelectedHoverRight;
	[AllowNull, MaybeNull] private System.Drawing.Image _frameSelectedHoverLeft;

	/// <summary>
	/// This reads the resource entry bade_business_right, which is spelled differently from the
	/// badge_ prefix of its three sibling entries. This property and the resource entry must be
	/// renamed together.
	/// </summary>
	public override System.Drawing.Image BadgeBusinessRight
	{
		get { return _badgeBusinessRight ?? (_badgeBusinessRight = ResourcesFiles.LayoutSelectionNew2Resources.bade_business_right); }
	}
	public override System.Drawing.Image BadgeBusinessLeft
	{
		get { return _badgeBusinessLeft ?? (_badgeBusinessLeft = ResourcesFiles.LayoutSelectionNew2Resources.badge_business_left); }
	}
	public override System.Drawing.Image BadgeExpressRight
	{
		get { return _badgeExpressRight ?? (_badgeExpressRight = ResourcesFiles.LayoutSelectionNew2Resources.badge_express_right); }
	}
	public override System.Drawing.Image BadgeExpressLeft
	{
		get { return _badgeExpressLeft ?? (_badgeExpressLeft = ResourcesFiles.LayoutSelectionNew2Resources.badge_express_left); }
	}
	/// <summary>
	/// DotSelected and DotUnselected are cached separately. Moving a dot to the other state reads
	/// the other property, which loads its image on that first switch.
	/// </summary>
	public override System.Drawing.Image DotSelected
	{
		get { return _dotSelected ?? (_dotSelected = ResourcesFiles.LayoutSelectionNew2Resources.dot_selected); }
	}
	public override System.Drawing.Image DotUnselected
	{
		get { return _dotUnselected ?? (_dotUnselected = ResourcesFiles.LayoutSelectionNew2Resources.dot_unselected); }
	}
	public override System.Drawing.Image FrameNormalRight
	{
		get { return _frameNormalRight ?? (_frameNormalRight = ResourcesFiles.LayoutSelectionNew2Resources.frame_normal_right); }
	}
	public override System.Drawing.Image FrameNormalLeft
	{
		get { return _frameNormalLeft ?? (_frameNormalLeft = ResourcesFiles.LayoutSelectionNew2Resources.frame_normal_left); }
	}
	/// <summary>
	/// The two NormalHover properties read frame_hover_right and frame_hover_left, entries whose
	/// names lack the normal part of the property name. The SelectedHover pair reads
	/// frame_selected_hover_right and frame_selected_hover_left instead.
	/// </summary>
	public override System.Drawing.Image FrameNormalHoverRight
	{
		get { return _frameNormalHoverRight ?? (_frameNormalHoverRight = ResourcesFiles.LayoutSelectionNew2Resources.frame_hover_right); }
	}
	public override System.Drawing.Image FrameNormalHoverLeft
	{
		get { return _frameNormalHoverLeft ?? (_frameNormalHoverLeft = ResourcesFiles.LayoutSelectionNew2Resources.frame_hover_left); }
	}
	public override System.Drawing.Image FrameSelectedRight
	{
		get { return _frameSelectedRight ?? (_frameSelectedRight = ResourcesFiles.LayoutSelectionNew2Resources.frame_selected_right); }
	}
	public override System.Drawing.Image FrameSelectedLeft
	{
		get { return _frameSelectedLeft ?? (_frameSelectedLeft = ResourcesFiles.LayoutSelectionNew2Resources.frame_selected_left); }
	}
	public override System.Drawing.Image FrameSelectedHoverRight
	{
		get { return _frameSelectedHoverRight ?? (_frameSelectedHoverRight = ResourcesFiles.LayoutSelectionNew2Resources.frame_selected_hover_right); }
	}
	public override System.Drawing.Image FrameSelectedHoverLeft
	{
		get { return _frameSelectedHoverLeft ?? (_frameSelectedHoverLeft = ResourcesFiles.LayoutSelectionNew2Resources.frame_selected_hover_left); }
	}
}
