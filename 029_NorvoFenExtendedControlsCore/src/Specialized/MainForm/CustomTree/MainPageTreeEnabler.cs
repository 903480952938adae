/*
 * Gives a DevExpress tree list the main-page look and a gear icon on the hovered row that opens a
 * context menu. Attach stores the tree, applies the skin colors and row layout, subscribes to
 * mouse, expand/collapse, selection and custom-draw events, and renders the gear bitmaps from the
 * current skin. Mouse moves track the hovered node, and the gear is placed at that row's right
 * edge, left of any vertical scrollbar. The gear's bitmap and the cursor change with whether the
 * pointer is over the gear and whether the row is selected. Custom-draw handlers paint selected or
 * hovered backgrounds and the gear, and a click on the gear raises NeedShowContextMenu.
 */
using System.Reflection;

using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Scrolling;

using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Normal;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration.Skins;

namespace NorvoFen.ExtendedControls.Core.Specialized.MainForm.CustomTree;

public sealed class MainPageTreeEnabler
{
	private enum GearIconHitTest
	{
		OverGearIcon,
		OutsideGearIcon
	}

	/// <summary>
	/// Scrollbar width captured just before an expand or collapse, so the after-handler can tell
	/// whether the vertical scrollbar appeared or vanished; null until the first expand or
	/// collapse.
	/// </summary>
	private int? _beforeScrollbar;

	/// <summary>
	/// Node under the mouse, or null after the pointer leaves the tree; it drives the hover
	/// background, where the gear is placed and which node a gear click reports.
	/// </summary>
	private TreeListNode _hoverNode;

	private MyTreeList _treeView;

	/// <summary>
	/// Gear bitmaps built by buildImages. _imageX44, rendered from HeadlineGearNone, is only used
	/// for its size, which fixes the gear rectangle and position; the other four are the ones
	/// chosen for drawing in handleMouseOverOrNotInfoLabel.
	/// </summary>
	private Image _imageX44;

	private Image _imageX45;

	private Image _imageX46;

	private Image _imageX47;

	private Image _imageX48;

	/// <summary>
	/// Set in startShowIconTipForNode and read by drawing, hit testing and invalidation;
	/// _currentGearIconImage holds the bitmap drawHoverIcon paints.
	/// </summary>
	private bool _gearIconVisible;

	private Point _gearIconLocation;

	private Image _currentGearIconImage;

	/// <summary>
	/// When false, canShowHoverMenu returns false, so no gear is placed, highlighted or clickable,
	/// while hover backgrounds are still drawn.
	/// </summary>
	public bool AllowHoverMenu { get; set; } = true;

	/// <summary>
	/// Falls back to 100x100 before the images exist, so hit tests and invalidation still get a
	/// defined rectangle.
	/// </summary>
	private Rectangle getGearIconRect()
	{
		Size size = _imageX44?.Size ?? new Size(100, 100);
		return new Rectangle(_gearIconLocation, size);
	}

	private int scrollbarWidth
	{
		get
		{
			// Reports the system scrollbar width only when the tree's scrollInfo field, read
			// through GetField, shows the vertical bar as visible; no tree or a null field gives
			// 0.
			if (_treeView?.GetField<ScrollInfo>("scrollInfo")?.VScrollVisible != true)
			{
				return 0;
			}
			return SystemInformation.VerticalScrollBarWidth;
		}
	}

	/// <summary>
	/// Raised from canShowHoverMenu on each mouse move, click, expand/collapse and selection
	/// change, so handlers run often; setting Show to false hides the gear for that node.
	/// </summary>
	public event EventHandler<MainPageTreeEnablerWantShowHoverIconEventArgs> WantShowHoverIcon;

	/// <summary>
	/// _treeView must be set before the helper calls, since each of them reads it. Calling Attach
	/// twice subscribes every handler twice.
	/// </summary>
	public void Attach(MyTreeList treeView, bool allowHoverMenu = true)
	{
		AllowHoverMenu = allowHoverMenu;
		_treeView = treeView;
		attachForColorize();
		attachForHoverMenu();
		_treeView.CustomDrawNodeCell += treeView_CustomDrawNodeCell;
		_treeView.CustomDrawNodeImages += treeView_CustomDrawNodeImages;
		_treeView.CustomDrawNodeIndent += treeView_CustomDrawNodeIndent;
		_treeView.CustomDrawRow += treeView_CustomDrawRow;
		_treeView.NodeCellStyle += treeView_NodeCellStyle;
		// Images are built last from the current skin; RebuildAfterDpiChange repeats this at the
		// new scale.
		buildImages();
	}

	private void buildImages()
	{
		if (_treeView == null)
		{
			return;
		}
		ProducerSingleSkinInfoBase currentSkin = ProducerSkinManager.Instance.CurrentSkin;
		MyMainFormTreeListAppearanceInfos mainFormTreeListAppearanceInfos = currentSkin?.MainFormTreeListAppearanceInfos;
		// Icons are rendered into a box 1000 wide and one row height minus 6 scaled units top and
		// bottom tall; with unscaled units that is 28 - 12 = 16, and the 6/3 padding added
		// afterwards brings a 16-high image back to 28, a full row.
		Size boundingBox = new Size(1000, (int)(getRowHeightScaled(_treeView) - (float)(2 * HighDpiHelper.HighDpiFormCalculationHelper.CalculateDpiAwareSizeF(_treeView, 6f))));
		_imageX44 = MainPageTreeImageDrawingHelper.ScaleAndSizeAndColorizeImage(currentSkin.ExternalResources.MainFormResourcesHolder.HeadlineGearNone, mainFormTreeListAppearanceInfos.TreeMenuIconHoverRowNormalForegroundColor, boundingBox, Color.Transparent, HighDpiHelper.HighDpiFormCalculationHelper.CalculateDpiAwareSize(_treeView, 6f), HighDpiHelper.HighDpiFormCalculationHelper.CalculateDpiAwareSize(_treeView, 3f));
		// The same artwork in four colors: normal and selected row, each for the pointer off and
		// on the gear.
		_imageX45 = MainPageTreeImageDrawingHelper.ScaleAndSizeAndColorizeImage(currentSkin.ExternalResources.MainFormResourcesHolder.HeadlineGearDown, mainFormTreeListAppearanceInfos.TreeMenuIconHoverRowNormalForegroundColor, boundingBox, Color.Transparent, HighDpiHelper.HighDpiFormCalculationHelper.CalculateDpiAwareSize(_treeView, 6f), HighDpiHelper.HighDpiFormCalculationHelper.CalculateDpiAwareSize(_treeView, 3f));
		_imageX46 = MainPageTreeImageDrawingHelper.ScaleAndSizeAndColorizeImage(currentSkin.ExternalResources.MainFormResourcesHolder.HeadlineGearDown, mainFormTreeListAppearanceInfos.TreeMenuIconSelectedHoverForegroundColor, boundingBox, Color.Transparent, HighDpiHelper.HighDpiFormCalculationHelper.CalculateDpiAwareSize(_treeView, 6f), HighDpiHelper.HighDpiFormCalculationHelper.CalculateDpiAwareSize(_treeView, 3f));
		_imageX47 = MainPageTreeImageDrawingHelper.ScaleAndSizeAndColorizeImage(currentSkin.ExternalResources.MainFormResourcesHolder.HeadlineGearDown, mainFormTreeListAppearanceInfos.TreeMenuIconHoverRowHoverForegroundColor, boundingBox, Color.Transparent, HighDpiHelper.HighDpiFormCalculationHelper.CalculateDpiAwareSize(_treeView, 6f), HighDpiHelper.HighDpiFormCalculationHelper.CalculateDpiAwareSize(_treeView, 3f));
		_imageX48 = MainPageTreeImageDrawingHelper.ScaleAndSizeAndColorizeImage(currentSkin.ExternalResources.MainFormResourcesHolder.HeadlineGearDown, mainFormTreeListAppearanceInfos.TreeMenuIconSelectedNormalForegroundColor, boundingBox, Color.Transparent, HighDpiHelper.HighDpiFormCalculationHelper.CalculateDpiAwareSize(_treeView, 6f), HighDpiHelper.HighDpiFormCalculationHelper.CalculateDpiAwareSize(_treeView, 3f));
	}

	private void attachForHoverMenu()
	{
		if (_treeView != null)
		{
			_treeView.MouseClick += treeView_MouseClick;
			_treeView.MouseMove += treeView_MouseMove;
			_treeView.MouseLeave += treeView_MouseLeave;
			_treeView.BeforeExpand += treeView_BeforeExpand;
			_treeView.AfterExpand += treeView_AfterExpand;
			_treeView.BeforeCollapse += treeView_BeforeCollapse;
			_treeView.AfterCollapse += treeView_AfterCollapse;
			_treeView.SelectionChanged += treeView_SelectionChanged;
			_treeView.FocusedNodeChanged += treeView_FocusedNodeChanged;
		}
	}

	public event EventHandler<MainPageTreeEnablerNeedShowContextMenuEventArgs> NeedShowContextMenu;

	private void treeView_MouseClick(object sender, MouseEventArgs e)
	{
		// Only a click inside the gear rectangle of a node the WantShowHoverIcon handlers still
		// allow opens the menu.
		if (_treeView != null && canShowHoverMenu(_hoverNode) && getGearIconHitTest(e.Location) == GearIconHitTest.OverGearIcon)
		{
			Point clientLocation = _gearIconLocation;
			// The menu anchor sits one row height below the gear's top; a gear at y 59 with a
			// 28-pixel row gives y 87, so the menu opens under the gear.
			clientLocation.Y = (int)((float)_gearIconLocation.Y + getRowHeightScaled(_treeView));
			OnNeedShowContextMenu(new MainPageTreeEnablerNeedShowContextMenuEventArgs(_treeView, _hoverNode, clientLocation, _treeView.PointToScreen(clientLocation)));
		}
	}

	private void treeView_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
	{
		handleMouseOverOrNotInfoLabel();
	}

	private void treeView_SelectionChanged(object sender, EventArgs e)
	{
		handleMouseOverOrNotInfoLabel();
	}

	private void OnNeedShowContextMenu(MainPageTreeEnablerNeedShowContextMenuEventArgs args)
	{
		this.NeedShowContextMenu?.Invoke(this, args);
	}

	private void treeView_MouseMove(object sender, MouseEventArgs e)
	{
		TreeListHitTest hitTest = _treeView?.ViewInfo.GetHitTest(e.Location);
		if (hitTest == null)
		{
			return;
		}
		// Refreshing the old row before switching and the new row after switching repaints both
		// hover backgrounds; the gear is only repositioned when the node changes.
		if (_hoverNode != hitTest.Node)
		{
			_treeView.RefreshNode(_hoverNode);
			_hoverNode = hitTest.Node;
			_treeView.RefreshNode(_hoverNode);
			startShowIconTipForNode(_hoverNode);
		}
		// Over the indent, expand button or empty space the gear is hidden while the row stays
		// hovered.
		if (hitTest.HitInfoType != HitInfoType.Cell)
		{
			hideIconTipForNode();
		}
		// Runs on every move so the gear bitmap and cursor follow the pointer entering or leaving
		// the gear within the same row.
		handleMouseOverOrNotInfoLabel();
	}

	private void treeView_BeforeExpand(object sender, NodeEventArgs e)
	{
		_beforeScrollbar = scrollbarWidth;
	}

	private void treeView_BeforeCollapse(object sender, NodeEventArgs e)
	{
		// Delegates with null arguments; the shared handler uses neither sender nor e.
		treeView_BeforeExpand(null, null);
	}

	private void treeView_AfterExpand(object sender, NodeEventArgs e)
	{
		// The pointer has not moved, so the hit test uses the current mouse position converted to
		// client coordinates.
		TreeListHitTest hitTest = _treeView?.ViewInfo.GetHitTest(_treeView.PointToClient(Control.MousePosition));
		if (hitTest == null)
		{
			return;
		}
		// Only when the scrollbar appeared or vanished is hover recomputed, because the gear's x
		// depends on the scrollbar width; a 17-pixel bar appearing moves the gear 17 pixels left.
		if (_beforeScrollbar.HasValue && _beforeScrollbar != scrollbarWidth)
		{
			_treeView.RefreshNode(_hoverNode);
			_hoverNode = hitTest.Node;
			_treeView.RefreshNode(_hoverNode);
			startShowIconTipForNode(_hoverNode);
		}
		handleMouseOverOrNotInfoLabel();
	}

	private void treeView_AfterCollapse(object sender, NodeEventArgs e)
	{
		treeView_AfterExpand(null, null);
	}

	private void treeView_MouseLeave(object sender, EventArgs e)
	{
		// Hiding first, while _hoverNode is still set, lets hideIconTipForNode invalidate the old
		// row and gear area.
		hideIconTipForNode();
		// The old node is kept so its row can be refreshed after _hoverNode is cleared, which
		// removes its hover background.
		TreeListNode previousNode = _hoverNode;
		_hoverNode = null;
		_treeView?.RefreshNode(previousNode);
	}

	private void hideIconTipForNode()
	{
		// Invalidates both the row and the gear rectangle so the gear's pixels are repainted
		// without it.
		if (AllowHoverMenu && _gearIconVisible)
		{
			_gearIconVisible = false;
			if (_treeView != null && _hoverNode != null)
			{
				_treeView.InvalidateNode(_hoverNode);
				_treeView.Invalidate(getGearIconRect());
			}
		}
	}

	private void startShowIconTipForNode(TreeListNode node)
	{
		// The gear sits 11 pixels plus any scrollbar width in from the tree's right edge, centered
		// in the row: width 300, icon 24, scrollbar 17 gives x 248; row top 56, height 28, icon 22
		// gives y 59.
		if (canShowHoverMenu(node) && node != null)
		{
			// A node without a row in the view gets Rectangle.Empty, which puts a 22-pixel gear at
			// y -11.
			Rectangle nodeBounds = getNodeBounds(_treeView, node);
			_gearIconVisible = _treeView != null;
			_gearIconLocation = ((_treeView == null) ? new Point(0, 0) : new Point(_treeView.Width - _imageX44.Width - scrollbarWidth - 11, nodeBounds.Top + (nodeBounds.Height - _imageX44.Height) / 2));
		}
		else
		{
			// When hidden, only the gear rectangle at its last location is invalidated.
			_gearIconVisible = false;
			_treeView?.Invalidate(getGearIconRect());
		}
		handleMouseOverOrNotInfoLabel();
	}

	/// <summary>
	/// Show starts true, so with no subscribers every non-null node gets the gear while
	/// AllowHoverMenu is on and a tree is attached; with several subscribers the last one to set
	/// Show decides.
	/// </summary>
	private bool canShowHoverMenu(TreeListNode node)
	{
		if (!AllowHoverMenu || node == null || _treeView == null)
		{
			return false;
		}
		MainPageTreeEnablerWantShowHoverIconEventArgs mainPageTreeEnablerWantShowHoverIconEventArgs = new MainPageTreeEnablerWantShowHoverIconEventArgs(_treeView, node);
		this.WantShowHoverIcon?.Invoke(this, mainPageTreeEnablerWantShowHoverIconEventArgs);
		return mainPageTreeEnablerWantShowHoverIconEventArgs.Show;
	}

	private GearIconHitTest getGearIconHitTest(Point p)
	{
		if (!getGearIconRect().Contains(p))
		{
			return GearIconHitTest.OutsideGearIcon;
		}
		return GearIconHitTest.OverGearIcon;
	}

	/// <summary>
	/// Picks the bitmap from two tests, pointer inside the gear (a 1x1 rectangle at the mouse) and
	/// hovered row equal to the selected node: both gives _imageX46, pointer only _imageX47,
	/// selection only _imageX48, neither _imageX45. The cursor becomes a hand only over the gear.
	/// </summary>
	private void handleMouseOverOrNotInfoLabel()
	{
		if (canShowHoverMenu(_hoverNode) && _gearIconVisible && _treeView != null)
		{
			if (getGearIconRect().IntersectsWith(new Rectangle(_treeView.PointToClient(Control.MousePosition), new Size(1, 1))))
			{
				bool flag = _hoverNode == _treeView.GetSelectedNodeIntelli();
				_currentGearIconImage = (flag ? _imageX46 : _imageX47);
				_treeView.InvalidateNode(_hoverNode);
				_treeView.Cursor = Cursors.Hand;
			}
			else
			{
				bool flag2 = _hoverNode == _treeView.GetSelectedNodeIntelli();
				_currentGearIconImage = (flag2 ? _imageX48 : _imageX45);
				_treeView.InvalidateNode(_hoverNode);
				_treeView.Cursor = Cursors.Default;
			}
		}
	}

	public void RebuildAfterDpiChange()
	{
		buildImages();
	}

	/// <summary>
	/// Returns the row's bounds, or Rectangle.Empty when the node has no row in the current view
	/// info.
	/// </summary>
	private static Rectangle getNodeBounds(TreeList tree, TreeListNode node)
	{
		if (tree == null || node == null)
		{
			return Rectangle.Empty;
		}
		if (tree.ViewInfo.RowsInfo[node] != null)
		{
			return tree.ViewInfo.RowsInfo[node].Bounds;
		}
		return Rectangle.Empty;
	}

	private void treeView_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
	{
		// Selected rows use the selected text color; every other row, hovered ones included, uses
		// the normal one.
		e.Appearance.ForeColor = ((!IsSelectedNode(e.Node)) ? ProducerSkinManager.Instance.CurrentSkin.MainFormTreeListAppearanceInfos.NormalForegroundColor : ProducerSkinManager.Instance.CurrentSkin.MainFormTreeListAppearanceInfos.SelectedItemForegroundColor);
	}

	private void treeView_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
	{
		// The background is filled first and the gear drawn on top; Handled stays unset, so the
		// cell's default content is still painted.
		drawBackground(e.Node, e);
		drawHoverIcon(e);
	}

	private void treeView_CustomDrawNodeIndent(object sender, CustomDrawNodeIndentEventArgs e)
	{
		drawBackground(e.Node, e);
		// Handled suppresses the default indent painting, leaving only this fill or nothing.
		e.Handled = true;
	}

	private void treeView_CustomDrawRow(object sender, CustomDrawRowEventArgs e)
	{
	}

	private void treeView_CustomDrawNodeImages(object sender, CustomDrawNodeImagesEventArgs e)
	{
		drawBackground(e.Node, e);
	}

	/// <summary>
	/// Static so any TreeList can get the skin colors and flat layout without an enabler. With no
	/// tree or no appearance infos it returns early and changes nothing.
	/// </summary>
	public static void SetTreeColors(TreeList treeView)
	{
		if (treeView == null)
		{
			return;
		}
		MyMainFormTreeListAppearanceInfos mainFormTreeListAppearanceInfos = ProducerSkinManager.Instance.CurrentSkin.MainFormTreeListAppearanceInfos;
		if (mainFormTreeListAppearanceInfos == null)
		{
			return;
		}
		treeView.Appearance.HideSelectionRow.ForeColor = mainFormTreeListAppearanceInfos.NormalForegroundColor;
		treeView.Appearance.HideSelectionRow.BackColor = mainFormTreeListAppearanceInfos.NormalBackgroundColor;
		treeView.Appearance.HideSelectionRow.Options.UseForeColor = true;
		treeView.Appearance.HideSelectionRow.Options.UseBackColor = true;
		treeView.Appearance.Empty.ForeColor = mainFormTreeListAppearanceInfos.NormalForegroundColor;
		treeView.Appearance.Empty.BackColor = mainFormTreeListAppearanceInfos.NormalBackgroundColor;
		treeView.Appearance.Empty.Options.UseForeColor = true;
		treeView.Appearance.Empty.Options.UseBackColor = true;
		treeView.Appearance.Row.ForeColor = mainFormTreeListAppearanceInfos.NormalForegroundColor;
		treeView.Appearance.Row.BackColor = mainFormTreeListAppearanceInfos.NormalBackgroundColor;
		treeView.Appearance.Row.Options.UseForeColor = true;
		treeView.Appearance.Row.Options.UseBackColor = true;
		treeView.Appearance.FocusedCell.ForeColor = mainFormTreeListAppearanceInfos.SelectedItemForegroundColor;
		treeView.Appearance.FocusedCell.BackColor = mainFormTreeListAppearanceInfos.SelectedItemBackgroundColor;
		treeView.Appearance.FocusedCell.Options.UseForeColor = true;
		treeView.Appearance.FocusedCell.Options.UseBackColor = true;
		treeView.Appearance.FocusedRow.ForeColor = mainFormTreeListAppearanceInfos.SelectedItemForegroundColor;
		treeView.Appearance.FocusedRow.BackColor = mainFormTreeListAppearanceInfos.SelectedItemBackgroundColor;
		treeView.Appearance.FocusedRow.Options.UseForeColor = true;
		treeView.Appearance.FocusedRow.Options.UseBackColor = true;
		treeView.Appearance.SelectedRow.ForeColor = mainFormTreeListAppearanceInfos.SelectedItemForegroundColor;
		treeView.Appearance.SelectedRow.BackColor = mainFormTreeListAppearanceInfos.SelectedItemBackgroundColor;
		treeView.Appearance.SelectedRow.Options.UseForeColor = true;
		treeView.Appearance.SelectedRow.Options.UseBackColor = true;
		// Indent per level is 17 and row height 28 in unscaled units, both DPI-scaled; the row
		// height is truncated to int.
		treeView.TreeLevelWidth = HighDpiHelper.HighDpiFormCalculationHelper.CalculateDpiAwareSize(treeView, 17f);
		treeView.RowHeight = (int)getRowHeightScaled(treeView);
		treeView.OptionsView.AllowGlyphSkinning = true;
		treeView.BorderStyle = BorderStyles.NoBorder;
		treeView.OptionsBehavior.ImmediateEditor = false;
		treeView.OptionsBehavior.Editable = false;
		// Hides headers, indicator, grid lines and focus rectangle, so rows show only these colors
		// and the custom-drawn backgrounds.
		treeView.OptionsView.ShowColumns = false;
		treeView.OptionsView.FocusRectStyle = DrawFocusRectStyle.None;
		treeView.OptionsView.ShowIndicator = false;
		treeView.OptionsView.ShowVertLines = false;
		treeView.OptionsView.ShowHorzLines = false;
	}

	/// <summary>
	/// Shared by row height, gear bitmap height and menu anchor offset, so changing 28 moves all
	/// three together.
	/// </summary>
	internal static float getRowHeightScaled(TreeList treeView)
	{
		return HighDpiHelper.HighDpiFormCalculationHelper.CalculateDpiAwareSizeF(treeView, 28f);
	}

	/// <summary>
	/// Restores the default border that SetTreeColors removes.
	/// </summary>
	public static void EnableBorder(TreeList treeView)
	{
		treeView.BorderStyle = BorderStyles.Default;
	}

	private void attachForColorize()
	{
		SetTreeColors(_treeView);
	}

	private void drawHoverIcon(CustomDrawNodeCellEventArgs e)
	{
		if (_gearIconVisible && _currentGearIconImage != null)
		{
			e.Cache.DrawImage(_currentGearIconImage, getGearIconRect());
		}
	}

	/// <summary>
	/// Selection wins over hover, so a hovered selected row keeps the selected color. A node that
	/// is neither, or has no row in the view info, gets no fill.
	/// </summary>
	private void drawBackground(TreeListNode node, CustomDrawEventArgs e)
	{
		Color backgroundColor;
		if (IsSelectedNode(node))
		{
			backgroundColor = ProducerSkinManager.Instance.CurrentSkin.MainFormTreeListAppearanceInfos.SelectedItemBackgroundColor;
		}
		else if (IsHoverNode(node))
		{
			backgroundColor = ProducerSkinManager.Instance.CurrentSkin.MainFormTreeListAppearanceInfos.HoverItemBackgroundColor;
		}
		else
		{
			backgroundColor = Color.Empty;
		}
		Color color = backgroundColor;
		if (!(color != Color.Empty) || !(_treeView?.ViewInfo.RowsInfo[node] != null))
		{
			return;
		}
		using SolidBrush brush = new SolidBrush(color);
		Rectangle bounds = e.Bounds;
		// The fill is one pixel wider than the area handed to the event.
		bounds.Width = e.Bounds.Width + 1;
		Rectangle rc = bounds;
		e.Cache.FillRectangle(brush, rc);
	}

	private bool IsHoverNode(TreeListNode node)
	{
		if (node != null && _hoverNode != null)
		{
			return _hoverNode == node;
		}
		return false;
	}

	private bool IsSelectedNode(TreeListNode node)
	{
		if (_treeView != null && node != null)
		{
			return _treeView.IsSelectedNode(node);
		}
		return false;
	}
}
