/*
 * Skins a DevExpress tree list control with fonts and colors from ProducerSkinManager, and adds
 * hot tracking, a hover gear icon, check-state propagation and an empty-tree message. Mouse moves
 * update the hot-tracked node. That node drives the cell style, the background fill and the
 * cursor. When WantShowHoverMenuIcon handlers agree, the gear is drawn at the right edge of the
 * cell in column HoverMenuIconVisibleColumnIndex for the row under the mouse. OnMouseClick
 * measures the gear at the same place and raises NeedShowHoverMenu for a click on it, and
 * SingleClick for other row clicks. The extension class resolves the current selection from focus
 * and the selection list.
 */
using System.ComponentModel;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Skinning.CustomGrid;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Extended;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using Color = System.Drawing.Color;
using FontStyle = System.Drawing.FontStyle;
using Point = System.Drawing.Point;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Normal
{
    public partial class MyTreeList : ExtendedTreeListControl
    {
        /// <summary>
        /// Node under the mouse while hot tracking, or null when there is none; write it through
        /// HotTrackNode so that rows repaint and the cursor changes.
        /// </summary>
        private TreeListNode _hotTrackNode;
        /// <summary>
        /// Recolored copies of the skin's gear image, built together on first use by
        /// checkInitImages and then reused as they are.
        /// </summary>
        private Image _imageBearbeitenNormal;
        private Image _imageBearbeitenHover;

        [DefaultValue(true)]
        public bool WantDpiScaleImages { get; set; } = true;

        /// <summary>
        /// Mouse handlers are hooked only outside design mode (see init); the check propagation
        /// handler is always hooked.
        /// </summary>
        public MyTreeList()
        {
            init();
            AfterCheckNode += checkChilds;
        }

        /// <summary>
        /// Runs once the control is created, so the skin's dialog font reaches the control and each
        /// paint appearance (empty, header, odd, even and normal rows).
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();


            // Ideale Schriftart für TreeList
            Font = ProducerSkinManager.Instance.Common.DialogNormalControlFont;
            ViewInfo.PaintAppearance.Empty.Font = ProducerSkinManager.Instance.Common.DialogNormalControlFont;
            ViewInfo.PaintAppearance.HeaderPanel.Font = ProducerSkinManager.Instance.Common.DialogNormalControlFont;
            ViewInfo.PaintAppearance.OddRow.Font = ProducerSkinManager.Instance.Common.DialogNormalControlFont;
            ViewInfo.PaintAppearance.EvenRow.Font = ProducerSkinManager.Instance.Common.DialogNormalControlFont;
            ViewInfo.PaintAppearance.Row.Font = ProducerSkinManager.Instance.Common.DialogNormalControlFont;
        }


        /// <summary>
        /// In design mode no mouse handlers are attached, so the designer never hot-tracks or
        /// repaints rows on mouse movement.
        /// </summary>
        private void init()
        {
            if (DesignModeHelper.IsDesignMode)
                return;

            MouseMove += gridView1_MouseMove;
            MouseLeave += gridControl1_MouseLeave;
        }


        /// <summary>
        /// At runtime MyTreeListPainter is used; its paint helper sets each cell's text color from
        /// the selection state.
        /// </summary>
        protected override TreeListPainter CreatePainter()
        {
            if (DesignModeHelper.IsDesignMode)
                return base.CreatePainter();

            return new MyTreeListPainter(this);
        }


        protected override Padding DefaultMargin => new Padding(0, 0, 0, 0);


        /// <summary>Checking or unchecking a node gives its child nodes the same check state.</summary>
        [DefaultValue(true)]
        public bool AutoCheckChilds { get; set; } = true;

        /// <summary>Checking or unchecking a node sets its parents to checked, unchecked or indeterminate
        /// after their children.</summary>
        [DefaultValue(true)]
        public bool AutoCheckParents { get; set; } = true;

        /// <summary>
        /// Text that OnPaint draws over an empty tree; null or empty means nothing is drawn.
        /// </summary>
        [DefaultValue(null)]
        public string NoItemsMessage { get; set; }

        /// <summary>Draws <see cref="NoItemsMessage"/> in the middle of the tree while it has no nodes.</summary>
        [DefaultValue(false)]
        public bool ShowNoItemsMessage { get; set; }

        [Browsable(false)]
        public int SelectionCount => Selection.Count;

        /// <summary>
        /// Runs after each check change. With AutoCheckChilds, each direct child gets the node's
        /// state through SetNodeCheckState. With AutoCheckParents, each ancestor up to the root
        /// takes the state shared by all its children, or Indeterminate when they differ. For
        /// example, children Checked and Unchecked give two distinct states, so the parent becomes
        /// Indeterminate, while two Checked children give Checked. Ancestors are handled bottom up,
        /// so each grandparent sees its child's new state.
        /// </summary>
        private void checkChilds(object sender, NodeEventArgs e)
        {
            if (AutoCheckChilds)
                foreach (TreeListNode child in e.Node.Nodes)
                    SetNodeCheckState(child, e.Node.CheckState);
            if (!AutoCheckParents) return;
            for (var parent = e.Node.ParentNode; parent != null; parent = parent.ParentNode)
            {
                // Distinct reduces the children to their set of states, so a count of 1 means
                // every child has the same state.
                var states = parent.Nodes.Cast<TreeListNode>().Select(n => n.CheckState).Distinct().ToList();
                parent.CheckState = states.Count == 1 ? states[0] : CheckState.Indeterminate;
            }
        }

        /// <summary>
        /// The base paints first, so the message sits on top of the empty tree; it is skipped when
        /// disabled, when there is no text, or when any root node exists.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!ShowNoItemsMessage || string.IsNullOrEmpty(NoItemsMessage) || Nodes.Count > 0) return;
            TextRenderer.DrawText(e.Graphics, NoItemsMessage, Font, ClientRectangle, Color.Gray,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }


        /// <summary>
        /// Turns on the hover highlight, the hand cursor and SingleClick events for row clicks.
        /// </summary>
        [DefaultValue(false)]
        public bool WantHotTrack { get; set; }


        [DefaultValue(false)]
        public bool WantHoverMenuIcon { get; set; }


        /// <summary>
        /// Compared against Column.VisibleIndex when drawing and clicking, and also used as the
        /// cell index into the row's view info in OnMouseClick.
        /// </summary>
        [DefaultValue(0)]
        public int HoverMenuIconVisibleColumnIndex { get; set; }
        /// <summary>
        /// Raised by a left click on the gear; carries the node and a screen point at the icon's
        /// left edge and the cell's bottom.
        /// </summary>
        public event EventHandler<NeedShowHoverMenuEventArgs> NeedShowHoverMenu;

        /// <summary>
        /// Raised by a left click on a cell while WantHotTrack is on, except when the click hits
        /// the gear.
        /// </summary>
        public event EventHandler<SingleClickEventArgs> SingleClick;


        /// <summary>
        /// True only for the current hot-tracked node, and only while hot tracking is enabled.
        /// </summary>
        public bool IsRowHotTrack(TreeListNode rowHandle)
        {
            return WantHotTrack && rowHandle != null && _hotTrackNode != null && rowHandle == _hotTrackNode;
        }

        /// <summary>
        /// Reads the live mouse position instead of event data, so drawing code can call it; true
        /// only when the pointer is over a cell of the given node.
        /// </summary>
        public bool IsRowHover(TreeListNode rowHandle)
        {
            Point mousePos = PointToClient(Control.MousePosition);
            var hitInfo = CalcHitInfo(new Point(mousePos.X, mousePos.Y));
            return hitInfo.HitInfoType == HitInfoType.Cell && hitInfo.Node == rowHandle;
        }


        /// <summary>
        /// The setter acts only when the value changes: it posts any open editor, repaints the old
        /// row so it loses its highlight, repaints the new row, and shows the hand cursor only
        /// while a node is hot.
        /// </summary>
        private TreeListNode HotTrackNode
        {
            get => _hotTrackNode;
            set
            {
                if (_hotTrackNode != value)
                {
                    TreeListNode oldHandle = _hotTrackNode;
                    _hotTrackNode = value;
                    if (ActiveEditor != null)
                        PostEditor();
                    RefreshNode(oldHandle);
                    RefreshNode(_hotTrackNode);
                    Cursor = _hotTrackNode != null ? System.Windows.Forms.Cursors.Hand : System.Windows.Forms.Cursors.Default;
                }
            }
        }


        /// <summary>
        /// Sets the hot node to the node whose cell is under the pointer, or null elsewhere. When
        /// the gear is wanted for that node, the row is repainted on every move, so the gear can
        /// switch between its normal and hover images.
        /// </summary>
        private void gridView1_MouseMove(object sender, MouseEventArgs e)
        {
            if (WantHotTrack)
            {
                var info = CalcHitInfo(new Point(e.X, e.Y));
                // Item unter Maus = HotTrack!
                HotTrackNode = info.HitInfoType == HitInfoType.Cell ? info.Node : null;
            }

            if (checkWantHoverMenuIcon(CalcHitInfo(new Point(e.X, e.Y))?.Node))
            {
                var info = CalcHitInfo(new Point(e.X, e.Y));

                if (info.HitInfoType == HitInfoType.Cell && info.Node is not null)
                {
                    RefreshNode(info.Node);
                }
            }
        }

        /// <summary>
        /// Returns false when the feature is off or there is no node; otherwise the result is
        /// whatever WantShowHoverMenuIcon handlers leave in Show.
        /// </summary>
        private bool checkWantHoverMenuIcon(TreeListNode node)
        {
            if (!WantHoverMenuIcon || node == null)
                return false;
            WantShowHoverMenuIconEventArgs args = new WantShowHoverMenuIconEventArgs(node);
            WantShowHoverMenuIcon?.Invoke(this, args);
            return args.Show;
        }

        /// <summary>
        /// Raised each time checkWantHoverMenuIcon runs, which happens on mouse moves, cell drawing
        /// and clicks, so handlers may see the same node many times.
        /// </summary>
        public event EventHandler<WantShowHoverMenuIconEventArgs> WantShowHoverMenuIcon;


        /// <summary>
        /// Leaving the control clears the hot node, which removes the highlight and restores the
        /// default cursor.
        /// </summary>
        private void gridControl1_MouseLeave(object sender, EventArgs e)
        {
            if (WantHotTrack)
            {
                HotTrackNode = null;
            }
        }


        public event EventHandler<CustomDrawNodeCellEventArgs> CustomDrawnNodeCell;

        /// <summary>
        /// The background is painted before the base raises CustomDrawNodeCell, so cell handlers
        /// such as this_customDrawNodeCell draw over it.
        /// </summary>
        protected override void RaiseCustomDrawNodeCell(CustomDrawNodeCellEventArgs e)
        {
            drawBackground(e);

            base.RaiseCustomDrawNodeCell(e);
        }

        /// <summary>
        /// Raises CustomDrawnNodeCell, then draws the gear only in the configured column and only
        /// for the row under the mouse.
        /// </summary>
        protected internal virtual void RaiseCustomDrawnNodeCell(CustomDrawNodeCellEventArgs e)
        {
            if (CustomDrawnNodeCell != null)
                CustomDrawnNodeCell(this, e);

            if (checkWantHoverMenuIcon(e.Node))
            {
                // Hover beiMouseIn = Icon, sonst nicht

                if (e.Column.VisibleIndex == HoverMenuIconVisibleColumnIndex)
                {
                    if (IsRowHover(e.Node))
                    {
                        // The icon sits at the cell's right edge, 3 pixels below its top, at the
                        // hover image's size. For example, a cell with right edge 200 and top 40
                        // and a 16x16 image gives (184, 43, 16, 16). OnMouseClick computes the
                        // same rectangle, so clicks match the drawing.
                        Rectangle rect = e.Bounds;
                        var imagesz = GetImageBearbeitenHover().Size;
                        Rectangle iconrect = new Rectangle(
                            rect.Right - imagesz.Width,
                            rect.Top + 3,
                            imagesz.Width, imagesz.Height);

                        Point mousePos = PointToClient(Control.MousePosition);
                        bool hover = iconrect.Contains(mousePos);

                        // The icon area is filled with the cell's back brush first, so the
                        // unscaled image is drawn over the cell background instead of whatever was
                        // painted there.
                        e.Cache.FillRectangle(e.Appearance.GetBackBrush(e.Cache), iconrect);

                        e.Cache.DrawImageUnscaled(hover ? GetImageBearbeitenHover() : GetImageBearbeitenNormal(), iconrect);
                    }
                }
            }
        }

        /// <summary>
        /// Builds both images on first call, then returns the cached normal image.
        /// </summary>
        internal Image GetImageBearbeitenNormal()
        {
            checkInitImages();
            return _imageBearbeitenNormal;
        }

        internal Image GetImageBearbeitenHover()
        {
            checkInitImages();
            return _imageBearbeitenHover;
        }

        /// <summary>
        /// Both images come from the skin's HeadlineGearDown image, colored with the normal or
        /// hover foreground color and scaled by this control's DPI factor. Once both exist, the
        /// method returns early.
        /// </summary>
        private void checkInitImages()
        {
            if (_imageBearbeitenNormal != null && _imageBearbeitenHover != null)
            {
                return;
            }

            var skin = ProducerSkinManager.Instance.CurrentSkin;
            MyGridAppearanceInfos gridAppearanceInfos = skin.GridAppearanceInfos;

            _imageBearbeitenNormal = ImageColorizingHelper.ColorizeImage(skin.ExternalResources.MainFormResourcesHolder.HeadlineGearDown, gridAppearanceInfos.HoverIconNormalForegroundColor,
                Color.Transparent, HighDpiFormCalculationHelper.DpiScaleFactor(this));
            _imageBearbeitenHover = ImageColorizingHelper.ColorizeImage(skin.ExternalResources.MainFormResourcesHolder.HeadlineGearDown, gridAppearanceInfos.HoverIconHoverForegroundColor,
                Color.Transparent, HighDpiFormCalculationHelper.DpiScaleFactor(this));
        }


        /// <summary>
        /// Set only through ConfigureWantDrawAsInDialogTreeSimple; it gives focused and selected
        /// rows the light hover background and the dialog text color.
        /// </summary>
        private bool WantSimpleColors { get; set; }

        /// <summary>
        /// Lets the base build the style first, then changes e.Appearance. The hot node gets the
        /// hover background and an underlined font. Otherwise, in simple mode, focused or selected
        /// nodes get the light background and dialog text color. The base result is returned
        /// unchanged.
        /// </summary>
        protected override DevExpress.Utils.AppearanceObject RaiseGetCustomNodeCellStyle(GetCustomNodeCellStyleEventArgs e)
        {
            var appearanceObject = base.RaiseGetCustomNodeCellStyle(e);

            if (WantHotTrack && e.Node == HotTrackNode)
            {
                e.Appearance.BackColor = ProducerSkinManager.Instance.CurrentSkin.TreeViewAppearanceInfos.GridViewRowHoverItemBackgroundColor;
                e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Underline);
            }
            else
            {
                if (WantSimpleColors)
                {
                    if (e.Node.Focused || e.Node.Selected)
                    {
                        e.Appearance.BackColor = ProducerSkinManager.Instance.CurrentSkin.TreeViewAppearanceInfos.GridViewRowHoverItemLightBackgroundColor;
                        e.Appearance.Options.UseBackColor = true;
                        e.Appearance.ForeColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogElementTextColor;
                        e.Appearance.Options.UseForeColor = true;
                    }
                }
            }

            return appearanceObject;
        }

        /// <summary>
        /// Paints the indent background and sets Handled before the base raises its event, so
        /// subscribers see the area as already handled.
        /// </summary>
        protected override void RaiseCustomDrawNodeIndent(CustomDrawNodeIndentEventArgs e)
        {
            drawBackground(e);
            e.Handled = true;

            base.RaiseCustomDrawNodeIndent(e);
        }

        /// <summary>
        /// Here the background is painted after the base raises the images event.
        /// </summary>
        protected override void RaiseCustomDrawNodeImages(CustomDrawNodeImagesEventArgs e)
        {
            base.RaiseCustomDrawNodeImages(e);

            drawBackground(e);
        }

        /// <summary>
        /// Outside extended mode it only fills the area with the skin background when
        /// WantNormalBackground is set. In extended mode the hot node gets the hover color, and
        /// focused or selected nodes get the selected color, or the light color in simple mode.
        /// Other rows are left as they are. Fills happen only when the row has view info, and they
        /// cover one pixel past the right edge of the bounds.
        /// </summary>
        private void drawBackground(CustomDrawNodeEventArgs<DevExpress.Utils.Drawing.StyleObjectInfoArgs> e)
        {
            if (!WantExtendedMode)
            {
                if (WantNormalBackground)
                {
                    var color = ProducerSkinManager.Instance.CurrentSkin.TreeViewAppearanceInfos.BackgroundColor;
                    e.Cache.FillRectangle(ProducerSkinManager.Instance.GetUntranslatedBrush(color), e.Bounds);
                }

                return;
            }

            if (WantHotTrack && e.Node == HotTrackNode)
            {
                e.Appearance.BackColor = ProducerSkinManager.Instance.CurrentSkin.TreeViewAppearanceInfos.GridViewRowHoverItemBackgroundColor;

                if (ViewInfo.RowsInfo[e.Node] != null)
                {
                    var bounds = e.Bounds;
                    bounds.Width = e.Bounds.Width + 1;

                    var fullRect = bounds;

                    var brush = ProducerSkinManager.Instance.GetUntranslatedBrush(ProducerSkinManager.Instance.CurrentSkin.TreeViewAppearanceInfos.GridViewRowHoverItemBackgroundColor);
                    e.Cache.FillRectangle(brush, fullRect);
                }
            }
            else
            {
                if (e.Node.Focused || e.Node.Selected)
                {
                    var color = WantSimpleColors
                        ? ProducerSkinManager.Instance.CurrentSkin.TreeViewAppearanceInfos.GridViewRowHoverItemLightBackgroundColor
                        : ProducerSkinManager.Instance.CurrentSkin.TreeViewAppearanceInfos.GridViewRowSelectedItemBackgroundColor;
                    e.Appearance.BackColor = color;
                    e.Appearance.Options.UseBackColor = true;

                    if (WantSimpleColors)
                    {
                        e.Appearance.ForeColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogElementTextColor;
                        e.Appearance.Options.UseForeColor = true;
                    }

                    if (ViewInfo.RowsInfo[e.Node] != null)
                    {
                        var bounds = e.Bounds;
                        bounds.Width = e.Bounds.Width + 1;

                        var fullRect = bounds;

                        var brush = ProducerSkinManager.Instance.GetUntranslatedBrush(color);
                        e.Cache.FillRectangle(brush, fullRect);
                    }
                }
            }
        }


        /// <summary>
        /// Handles left clicks only. When the gear is wanted for the clicked node, a click inside
        /// the gear in the configured column selects the node and raises NeedShowHoverMenu; any
        /// other cell click raises SingleClick if hot tracking is on. Without the gear, SingleClick
        /// is raised for cell clicks while hot tracking.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button == MouseButtons.Left)
            {
                var htInfo = CalcHitInfo(e.Location);

                if (checkWantHoverMenuIcon(htInfo.Node))
                {
                    if (htInfo != null && htInfo.HitInfoType == HitInfoType.Cell && htInfo.Node != null)
                    {
                        // Gear click detection

                        Rectangle rect = ViewInfo.RowsInfo[htInfo.Node].Cells[HoverMenuIconVisibleColumnIndex].Bounds;
                        var imagesz = GetImageBearbeitenHover().Size;
                        Rectangle iconrect = new Rectangle(
                            rect.Right - imagesz.Width,
                            rect.Top + 3,
                            imagesz.Width, imagesz.Height);

                        // The rectangle is taken from the configured column's cell, not from the
                        // clicked cell, so it matches where RaiseCustomDrawnNodeCell drew the
                        // gear; the VisibleIndex check also requires the click to be in that
                        // column.
                        if (iconrect.Contains(e.Location) && htInfo.Column.VisibleIndex == HoverMenuIconVisibleColumnIndex)
                        {
                            Point iconScreenClickLocation = new Point(iconrect.Left, rect.Bottom);
                            // The node is selected before the event, so handlers see it as
                            // SelectedNode.
                            SelectedNode = htInfo.Node;
                            NeedShowHoverMenu?.Invoke(this, new NeedShowHoverMenuEventArgs(htInfo.Node, PointToScreen(iconScreenClickLocation)));
                        }
                        else
                        {
                            if (WantHotTrack)
                                SingleClick?.Invoke(this, new SingleClickEventArgs(htInfo.Node));
                        }
                    }
                }
                else
                {
                    if (WantHotTrack && htInfo != null && htInfo.HitInfoType == HitInfoType.Cell && htInfo.Node != null)
                    {
                        SingleClick?.Invoke(this, new SingleClickEventArgs(htInfo.Node));
                    }
                }
            }
        }

        /// <summary>
        /// Sets WantSimpleColors first, so the style and background code use the light selection
        /// colors, then applies the dialog look.
        /// </summary>
        public void ConfigureWantDrawAsInDialogTreeSimple(bool want = true)
        {
            WantSimpleColors = want;
            ConfigureWantDrawAsInDialogTree(want);
        }

        /// <summary>
        /// With true, both gradient ends of the focused and hide-selection row colors become the
        /// light hover color, and the custom cell drawing is subscribed. With false, the handler is
        /// only unsubscribed and the appearance colors stay as they are.
        /// </summary>
        public void ConfigureWantDrawAsInDialogTree(bool want = true)
        {
            if (want)
            {
                var selectionBackColor = ProducerSkinManager.Instance.CurrentSkin.TreeViewAppearanceInfos.GridViewRowHoverItemLightBackgroundColor;

                Appearance.FocusedRow.BackColor = selectionBackColor;
                Appearance.FocusedRow.BackColor2 = selectionBackColor;


                Appearance.HideSelectionRow.BackColor = selectionBackColor;
                Appearance.HideSelectionRow.BackColor2 = selectionBackColor;


                CustomDrawNodeCell += this_customDrawNodeCell;
            }
            else
            {
                CustomDrawNodeCell -= this_customDrawNodeCell;
            }
        }

        /// <summary>
        /// Fills the cell with its own back brush, then draws the text in the dialog text color, 4
        /// pixels in from the left, using a DPI-adjusted font that is disposed at the end. Handled
        /// stops the default text drawing.
        /// </summary>
        private void this_customDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            var eveRawTextColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogElementTextColor;
            var eveTextBrush = ProducerSkinManager.Instance.GetUntranslatedBrush(eveRawTextColor);
            e.Cache.FillRectangle(e.Appearance.GetBackBrush(e.Cache), e.Bounds);

            var rect = new Rectangle(e.Bounds.Left + 4, e.Bounds.Top, e.Bounds.Width - 4, e.Bounds.Height);
            using var useFntHolder = HighDpiTools.CreateFontHighDpiFixerHolder(e.Appearance.Font, e.Cache, this);
            e.Cache.DrawString(e.CellText, useFntHolder.Font, eveTextBrush, rect, e.Appearance.GetStringFormat());
            e.Handled = true;
        }
    }

    public static class MyTreeListExtensions
    {
        /// <summary>
        /// True when the node is selected, is focused, or is the tree's focused or selected node;
        /// false for a null node or a null tree.
        /// </summary>
        public static bool IsSelectedNode(this MyTreeList tree, TreeListNode node)
        {
            return node != null && tree != null && (node.Selected || node.Focused || tree.FocusedNode == node || tree.SelectedNode == node);
        }

        /// <summary>Focuses the node and makes it the only selected one (the counterpart of
        /// <see cref="GetSelectedNodeIntelli"/>).</summary>
        public static void SelectNodeIntelligent(this MyTreeList tree, TreeListNode node)
        {
            tree.SelectedNode = node;
        }

        /// <summary>
        /// Prefers the focused node and falls back to the first entry of Selection; returns null
        /// for a null tree or when nothing is focused or selected.
        /// </summary>
        public static TreeListNode GetSelectedNodeIntelli(this MyTreeList tree)
        {
            if (tree == null)
                return null;
            TreeListNode selectedRow = tree.FocusedNode;
            if (selectedRow == null && tree.Selection.Count > 0)
                return tree.Selection[0];
            return selectedRow;
        }
    }
}
