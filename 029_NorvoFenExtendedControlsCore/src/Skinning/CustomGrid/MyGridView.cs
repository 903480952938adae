/*
 * Skins a DevExpress grid view from the current skin of ProducerSkinManager. It adds optional row
 * hot-tracking, a hover menu icon per row, a message for an empty grid, and skipping of group rows
 * when focus moves. Both constructors run initAll, which applies fonts, colors and options through
 * Init and, outside design mode, hooks the mouse, focus and row-style handlers. Mouse moves set
 * HotTrackRow, which repaints the old and new rows; RaiseGetRowCellStyle and RaiseCustomDrawnCell
 * then read that row to underline text or draw the gear icon. RaiseRowCellClick repeats the icon
 * geometry used in drawing, so a click on the drawn icon raises NeedShowHoverMenu and other left
 * clicks raise SingleClick when hot-tracking is on.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomGrid;

public partial class MyGridView : GridView
{
    /// <summary>
    /// Handle of the row under the mouse, or InvalidRowHandle when there is none. It is written
    /// only through HotTrackRow, so the repaint and cursor updates always happen.
    /// </summary>
    private int _hotTrackRow = GridControl.InvalidRowHandle;
    /// <summary>
    /// Args of the cell being drawn, kept from RaiseCustomDrawCell so that RaiseCustomDrawnCell can
    /// run when it is passed null. They are cleared after each use.
    /// </summary>
    private RowCellCustomDrawEventArgs _customDrawCellArgs = null;

    public MyGridView(GridControl grid) : base(grid) { initAll(); }
    public MyGridView() { initAll(); }
    protected override string ViewName => "MyGridView";

    /// <summary>
    /// Shared by both constructors. Handlers are hooked only outside design mode, so hot-tracking,
    /// focus skipping and row styling do nothing in the designer. The cell padding is scaled to the
    /// grid control's DPI.
    /// </summary>
    private void initAll()
    {
        Init();
        this.EmptyText = Properties.Resources.NoItems;
        if (!DesignModeHelper.IsDesignMode)
        {
            this.MouseMove += gridView1_MouseMove;
            this.MouseLeave += gridControl1_MouseLeave;
            this.FocusedRowChanged += MyGridView_FocusedRowChanged;
            this.RowStyle += MyGridView_RowStyle;
        }
        this.UserCellPadding = XtraGridDimensions.UserCellPaddingLight(this.GridControl);
    }

    /// <summary>
    /// Gear icon images for the hover menu. checkInitImages builds them lazily and reuses them once
    /// both exist.
    /// </summary>
    private Image _imageBearbeitenNormal = null;
    private Image _imageBearbeitenHover = null;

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
    /// Selected rows and focused rows both get the skin's selected-row background. HighPriority
    /// makes this color win over appearances set by other row styling.
    /// </summary>
    private void MyGridView_RowStyle(object sender, RowStyleEventArgs e)
    {
        if (e.State.HasFlag(GridRowCellState.Selected))
        {
            e.Appearance.BackColor = ProducerSkinManager.Instance.CurrentSkin.GridAppearanceInfos.GridViewRowSelectedItemBackgroundColor;
            e.Appearance.Options.UseBackColor = true;
            e.HighPriority = true;
        }
        if (e.State.HasFlag(GridRowCellState.Focused) || e.State.HasFlag(GridRowCellState.FocusedRow))
        {
            e.Appearance.BackColor = ProducerSkinManager.Instance.CurrentSkin.GridAppearanceInfos.GridViewRowSelectedItemBackgroundColor;
            e.Appearance.Options.UseBackColor = true;
            e.HighPriority = true;
        }
    }

    /// <summary>
    /// Read from the current skin on every access rather than stored.
    /// </summary>
    protected override Color BackColor => ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogBackgroundColor;

    /// <summary>
    /// Raised from GetFindToColumnsCollection. Handlers can edit or replace ColumnInfos to change
    /// which columns the find panel searches.
    /// </summary>
    public event EventHandler<FindToColumnsCollectionEventArgs> FindToColumns;

    public class FindToColumnsCollectionEventArgs : EventArgs
    {
        public List<IDataColumnInfo> ColumnInfos { get; set; }
    }

    /// <summary>
    /// Starts from the base column list and returns whatever list the FindToColumns handlers leave
    /// in the args. With no handlers, that is the base list unchanged.
    /// </summary>
    protected override List<IDataColumnInfo> GetFindToColumnsCollection()
    {
        List<IDataColumnInfo> cols = base.GetFindToColumnsCollection();
        FindToColumnsCollectionEventArgs args = new FindToColumnsCollectionEventArgs() { ColumnInfos = cols };
        FindToColumns?.Invoke(this, args);
        return args.ColumnInfos;
    }

    /// <summary>
    /// Colorizes the same gear image twice, with the hover icon's normal and hover foreground
    /// colors, scaled by the grid control's DPI factor. It returns early only when both images
    /// already exist.
    /// </summary>
    private void checkInitImages()
    {
        if (_imageBearbeitenNormal != null && _imageBearbeitenHover != null)
            return;
        var skin = ProducerSkinManager.Instance.CurrentSkin;
        MyGridAppearanceInfos grid = skin.GridAppearanceInfos;
        _imageBearbeitenNormal = ImageColorizingHelper.ColorizeImage(skin.ExternalResources.MainFormResourcesHolder.HeadlineGearDown, grid.HoverIconNormalForegroundColor, Color.Transparent, HighDpiFormCalculationHelper.DpiScaleFactor(this.GridControl));
        _imageBearbeitenHover = ImageColorizingHelper.ColorizeImage(skin.ExternalResources.MainFormResourcesHolder.HeadlineGearDown, grid.HoverIconHoverForegroundColor, Color.Transparent, HighDpiFormCalculationHelper.DpiScaleFactor(this.GridControl));
    }

    [System.ComponentModel.DefaultValue(false)]
    public bool ForbidGroupRowSelection { get; set; } = false;

    /// <summary>
    /// When ForbidGroupRowSelection is on, focus that lands on a group row (negative handle) is
    /// moved to a data row. The auto-filter row and new-item row also have negative handles, so
    /// they are let through first.
    /// </summary>
    private void MyGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
    {
        if (this.ForbidGroupRowSelection)
        {
            if (e.FocusedRowHandle == DevExpress.XtraGrid.GridControl.AutoFilterRowHandle || e.FocusedRowHandle == DevExpress.XtraGrid.GridControl.NewItemRowHandle)
                return;
            GridView av = (GridView)sender;
            if (e.FocusedRowHandle < 0)
            {
                int nextRowHandle = -1;
                // No previous focus: go to the first data row.
                if (e.PrevFocusedRowHandle == GridControl.InvalidRowHandle)
                {
                    nextRowHandle = 0;
                }
                else if (Control.MouseButtons == MouseButtons.Left || Control.MouseButtons == MouseButtons.Right)
                {
                    nextRowHandle = e.PrevFocusedRowHandle;
                }
                else
                {
                    // Keyboard move: step one handle in the direction of travel. Example: the
                    // previous handle 4 is at visible index 6 and the group row is at visible
                    // index 7, so xOld < xNew and focus goes to handle 5. Moving up onto a group
                    // row at index 5 gives handle 3.
                    int xOld = av.GetVisibleIndex(e.PrevFocusedRowHandle);
                    int xNew = av.GetVisibleIndex(e.FocusedRowHandle);
                    if (xOld > xNew)
                        nextRowHandle = e.PrevFocusedRowHandle - 1;
                    else nextRowHandle = e.PrevFocusedRowHandle + 1;
                    // Clamps to the data rows. With zero data rows the upper clamp gives -1, which
                    // the assignment below turns into 0.
                    if (nextRowHandle < 0) nextRowHandle = 0;
                    if (nextRowHandle >= av.DataRowCount) nextRowHandle = av.DataRowCount - 1;
                }
                av.FocusedRowHandle = nextRowHandle < 0 ? 0 : nextRowHandle;
            }
        }
    }

    /// <summary>
    /// Copies fonts and colors from ProducerSkinManager into the view's appearances and sets the
    /// scrolling, grouping and grid-line options. Nothing is changed in design mode.
    /// </summary>
    public void Init()
    {
        if (!DesignModeHelper.IsDesignMode)
        {
            this.Appearance.Row.Font = ProducerSkinManager.Instance.Common.DialogNormalControlFont;
            this.Appearance.Row.Options.UseFont = true;

            this.Appearance.Empty.Font = ProducerSkinManager.Instance.Common.DialogNormalControlFont;
            this.Appearance.Empty.Options.UseFont = true;

            this.Appearance.GroupPanel.Font = ProducerSkinManager.Instance.Common.DialogNormalControlBoldFont;
            this.Appearance.GroupPanel.Options.UseFont = true;

            this.Appearance.GroupRow.Font = ProducerSkinManager.Instance.Common.DialogNormalControlBoldFont;
            this.Appearance.GroupRow.Options.UseFont = true;

            // BackColor2 equals BackColor, so any gradient fill comes out as one flat color.
            this.Appearance.SelectedRow.BackColor = ProducerSkinManager.Instance.CurrentSkin.GridAppearanceInfos.GridViewRowSelectedItemBackgroundColor;
            this.Appearance.SelectedRow.BackColor2 = ProducerSkinManager.Instance.CurrentSkin.GridAppearanceInfos.GridViewRowSelectedItemBackgroundColor;
            this.Appearance.SelectedRow.Options.UseBackColor = true;

            this.Appearance.FocusedRow.BackColor = ProducerSkinManager.Instance.CurrentSkin.GridAppearanceInfos.GridViewRowSelectedItemBackgroundColor;
            this.Appearance.FocusedRow.BackColor2 = ProducerSkinManager.Instance.CurrentSkin.GridAppearanceInfos.GridViewRowSelectedItemBackgroundColor;
            this.Appearance.FocusedRow.Options.UseBackColor = true;

            this.Appearance.HeaderPanel.Font = ProducerSkinManager.Instance.Common.DialogNormalControlFont;
            this.Appearance.HeaderPanel.Options.UseFont = true;

            this.Appearance.HeaderPanel.BackColor = ProducerSkinManager.Instance.CurrentSkin.GridAppearanceInfos.GridViewHeaderNormalBackgroundColor;
            this.Appearance.HeaderPanel.BackColor2 = ProducerSkinManager.Instance.CurrentSkin.GridAppearanceInfos.GridViewHeaderNormalBackgroundColor;
            this.Appearance.HeaderPanel.Options.UseBackColor = true;

            this.Appearance.HeaderPanel.ForeColor = ProducerSkinManager.Instance.CurrentSkin.GridAppearanceInfos.GridViewHeaderTextColor;
            this.Appearance.HeaderPanel.Options.UseForeColor = true;

            this.OptionsBehavior.AllowPixelScrolling = DevExpress.Utils.DefaultBoolean.True;
            this.OptionsBehavior.AllowFixedGroups = DevExpress.Utils.DefaultBoolean.True;

            // Even and odd row appearances are off, so alternate rows keep the same background.
            this.OptionsView.EnableAppearanceEvenRow = false;
            this.OptionsView.EnableAppearanceOddRow = false;

            this.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            this.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.OptionsView.GroupDrawMode = GroupDrawMode.Standard;
        }
    }

    /// <summary>
    /// Message drawn in the empty area when there are no rows. initAll fills it from the NoItems
    /// resource.
    /// </summary>
    [System.ComponentModel.Localizable(true)]
    [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
    public string EmptyText { get; set; }

    private bool _wantHotTrack = false;

    /// <summary>
    /// Setting WantHotTrack also switches ForbidGroupRowSelection and the focused-row highlight
    /// through setWantNoSelectedOrFocusedRow.
    /// </summary>
    [System.ComponentModel.DefaultValue(false)]
    public bool WantHotTrack { get { return _wantHotTrack; } set { _wantHotTrack = value; setWantNoSelectedOrFocusedRow(value); } }

    /// <summary>
    /// With hot-tracking on, the focused row gets no highlight. With it off, the focused-row
    /// highlight is enabled. The focused-cell and hide-selection appearances are off in both cases.
    /// </summary>
    private void setWantNoSelectedOrFocusedRow(bool wantNo)
    {
        this.ForbidGroupRowSelection = wantNo;
        if (wantNo)
        {
            this.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.OptionsSelection.EnableAppearanceHideSelection = false;
        }
        else
        {
            this.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.OptionsSelection.EnableAppearanceFocusedRow = true;
            this.OptionsSelection.EnableAppearanceHideSelection = false;
        }
    }

    [System.ComponentModel.DefaultValue(false)]
    public bool WantHoverMenuIcon { get; set; }

    /// <summary>
    /// Visible index of the column whose cells show the gear icon. Drawing and click handling both
    /// compare it with Column.VisibleIndex.
    /// </summary>
    [System.ComponentModel.DefaultValue(0)]
    public int HoverMenuIconVisibleColumnIndex { get; set; }
    /// <summary>
    /// Raised when the gear icon is clicked. It carries the row handle and the icon's bottom-left
    /// corner in screen coordinates.
    /// </summary>
    public event EventHandler<NeedShowHoverMenuEventArgs> NeedShowHoverMenu;
    /// <summary>
    /// Raised on a left click in a cell, away from the icon, when WantHotTrack is on.
    /// </summary>
    public event EventHandler<SingleClickEventArgs> SingleClick;

    /// <summary>
    /// After the base drawing, centers EmptyText in the empty area in the ControlDark color. This
    /// happens only when the text is non-empty and RowCount is 0. The font goes through a high-DPI
    /// holder that is disposed at the end of the block.
    /// </summary>
    protected override void RaiseCustomDrawEmptyForeground(DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
    {
        base.RaiseCustomDrawEmptyForeground(e);
        if (!string.IsNullOrEmpty(this.EmptyText))
        {
            if (this.RowCount != 0)
            {
                return;
            }
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = stringFormat.LineAlignment = StringAlignment.Center;

            using var fontHolder = HighDpiTools.CreateFontHighDpiFixerHolder(e.Appearance.Font, e.Cache, this.GridControl);
            e.Cache.DrawString(this.EmptyText, fontHolder.Font, SystemBrushes.ControlDark, new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height), stringFormat);
        }
    }

    /// <summary>
    /// True only when hot-tracking is on and the row is the one under the mouse. CoreIsRowHotTrack
    /// skips the WantHotTrack check, and the hover icon drawing relies on that.
    /// </summary>
    public virtual bool IsRowHotTrack(int rowHandle)
    {
        return WantHotTrack && CoreIsRowHotTrack(rowHandle);
    }

    protected virtual bool CoreIsRowHotTrack(int rowHandle)
    {
        return rowHandle != GridControl.InvalidRowHandle && rowHandle == this._hotTrackRow;
    }

    /// <summary>
    /// On change, posts any open editor and repaints both the old and the new row, so the old
    /// highlight clears. It shows a hand cursor only over a data row (handle &gt;= 0) with
    /// hot-tracking on. Assigning the same value does nothing.
    /// </summary>
    private int HotTrackRow
    {
        get { return this._hotTrackRow; }
        set
        {
            if (this._hotTrackRow != value)
            {
                int oldHotTrackRow = this._hotTrackRow;
                this._hotTrackRow = value;
                if (this.ActiveEditor != null)
                    this.PostEditor();
                this.RefreshRow(oldHotTrackRow);
                this.RefreshRow(this._hotTrackRow);
                this.GridControl.Cursor = (this._hotTrackRow >= 0 && WantHotTrack) ? Cursors.Hand : Cursors.Default;
            }
        }
    }

    private void gridView1_MouseMove(object sender, MouseEventArgs e)
    {
        if (WantHotTrack || WantHoverMenuIcon)
        {
            // Only points inside a row cell count; the header, group rows and empty area set the
            // hot row to none.
            GridHitInfo info = ((GridView)sender).CalcHitInfo(new Point(e.X, e.Y));
            HotTrackRow = info.InRowCell ? info.RowHandle : GridControl.InvalidRowHandle;
        }
        // The row under the mouse is repainted on every move, even when the hot row is unchanged.
        // This lets the icon switch between its normal and hover image as the pointer crosses it.
        if (WantHoverMenuIcon)
        {
            GridView grid = (GridView)sender;
            var info = grid.CalcHitInfo(new Point(e.X, e.Y));
            if (info.InRowCell)
            {
                var rowHandle = info.RowHandle;
                if (rowHandle != GridControl.InvalidRowHandle)
                    grid.RefreshRow(rowHandle);
            }
        }
    }

    /// <summary>
    /// Clearing the hot row on leave repaints the last hot row and restores the default cursor.
    /// </summary>
    private void gridControl1_MouseLeave(object sender, EventArgs e)
    {
        if (WantHotTrack || WantHoverMenuIcon)
            HotTrackRow = GridControl.InvalidRowHandle;
    }

    /// <summary>
    /// Paints the whole header itself. It picks the state color (Pressed before Hot before normal),
    /// fills the bounds, draws the caption, then draws each visible inner element. Handled is set
    /// so the default header drawing is skipped.
    /// </summary>
    protected override void RaiseCustomDrawColumnHeader(EventArgs e)
    {
        ColumnHeaderCustomDrawEventArgs ev = (ColumnHeaderCustomDrawEventArgs)e;
        MyGridAppearanceInfos grid = ProducerSkinManager.Instance.CurrentSkin.GridAppearanceInfos;

        ev.Appearance.ForeColor = grid.GridViewHeaderTextColor;
        ev.Appearance.Options.UseForeColor = true;

        if (ev.Info.State.HasFlag(ObjectState.Pressed))
        {
            ev.Appearance.BackColor = grid.GridViewHeaderPressedBackgroundColor;
            ev.Appearance.BackColor2 = grid.GridViewHeaderPressedBackgroundColor;
            ev.Appearance.Options.UseBackColor = true;
        }
        else if (ev.Info.State.HasFlag(ObjectState.Hot))
        {
            ev.Appearance.BackColor = grid.GridViewHeaderHoverBackgroundColor;
            ev.Appearance.BackColor2 = grid.GridViewHeaderHoverBackgroundColor;
            ev.Appearance.Options.UseBackColor = true;
        }
        else
        {
            ev.Appearance.BackColor = grid.GridViewHeaderNormalBackgroundColor;
            ev.Appearance.BackColor2 = grid.GridViewHeaderNormalBackgroundColor;
            ev.Appearance.Options.UseBackColor = true;
        }

        ev.Cache.FillRectangle(ev.Appearance.BackColor, ev.Bounds);
        ev.Appearance.DrawString(ev.Cache, ev.Info.Caption, ev.Info.CaptionRect);

        foreach (DrawElementInfo info in ev.Info.InnerElements)
        {
            if (info.Visible)
                ObjectPainter.DrawObject(ev.Cache, info.ElementPainter, info.ElementInfo);
        }

        ev.Handled = true;

        base.RaiseCustomDrawColumnHeader(e);
    }

    /// <summary>
    /// In the hot row, cells with non-blank display text get the hover background and an underlined
    /// font, which stays bold if the base font is bold. Blank cells keep their normal look.
    /// </summary>
    protected override AppearanceObject RaiseGetRowCellStyle(int rowHandle, GridColumn column, GridRowCellState state, AppearanceObject appearance)
    {
        AppearanceObject ret = base.RaiseGetRowCellStyle(rowHandle, column, state, appearance);
        if (this.WantHotTrack)
        {
            if (rowHandle == this.HotTrackRow)
                if (!string.IsNullOrWhiteSpace(this.GetRowCellDisplayText(rowHandle, column)))
                {
                    appearance.BackColor = ProducerSkinManager.Instance.CurrentSkin.GridAppearanceInfos.GridViewRowHoverItemBackgroundColor;

                    FontStyle fc = appearance.Font.Bold ? FontStyle.Bold : FontStyle.Regular;
                    appearance.Font = getHotTrackFont(appearance.Font, FontStyle.Underline | fc);
                }
        }
        return ret;
    }

    /// <summary>
    /// Fonts cached by name, size, unit and style, so each variant is built only once. Dispose
    /// disposes all of them.
    /// </summary>
    private readonly Dictionary<(string, float, GraphicsUnit, FontStyle), Font> _hotTrackFonts = new Dictionary<(string, float, GraphicsUnit, FontStyle), Font>();

    private Font getHotTrackFont(Font baseFont, FontStyle style)
    {
        var key = (baseFont.Name, baseFont.Size, baseFont.Unit, style);
        if (!_hotTrackFonts.TryGetValue(key, out Font font))
        {
            font = new Font(baseFont, style);
            _hotTrackFonts[key] = font;
        }
        return font;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            foreach (Font font in _hotTrackFonts.Values)
                font.Dispose();
            _hotTrackFonts.Clear();
        }
        base.Dispose(disposing);
    }

    public event EventHandler<RowCellCustomDrawEventArgs> CustomDrawnCell;

    /// <summary>
    /// Group row text gets the skin's dialog text color before the base drawing and handlers run.
    /// </summary>
    protected override void RaiseCustomDrawGroupRow(RowObjectCustomDrawEventArgs e)
    {
        e.Appearance.ForeColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogElementTextColor;
        base.RaiseCustomDrawGroupRow(e);
    }

    /// <summary>
    /// Stores the args for RaiseCustomDrawnCell and sets the skin's text color before the base
    /// drawing.
    /// </summary>
    protected override void RaiseCustomDrawCell(RowCellCustomDrawEventArgs e)
    {
        _customDrawCellArgs = e;
        e.Appearance.ForeColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogElementTextColor;
        base.RaiseCustomDrawCell(e);
    }


    /// <summary>
    /// Raises CustomDrawnCell, then draws the gear icon in the configured column of the hot data
    /// row. A null argument falls back to the args stored by RaiseCustomDrawCell. The stored args
    /// are cleared at the end either way.
    /// </summary>
    protected internal virtual void RaiseCustomDrawnCell(RowCellCustomDrawEventArgs e)
    {
        if (e == null)
            e = _customDrawCellArgs;
        this.CustomDrawnCell?.Invoke(this, e);
        if (WantHoverMenuIcon)
        {
            if (e?.Column.VisibleIndex == this.HoverMenuIconVisibleColumnIndex)
            {
                // Uses CoreIsRowHotTrack, so the icon shows on hover even when WantHotTrack is
                // off.
                if (this.IsDataRow(e?.RowHandle ?? GridControl.InvalidRowHandle) && CoreIsRowHotTrack(e.RowHandle))
                {
                    Rectangle bounds = e.Bounds;
                    int h = GetImageBearbeitenHover().Height;

                    Size s = GetImageBearbeitenHover().Size;
                    // The icon sits at the cell's right edge, centered vertically plus one pixel.
                    // Example: cell Top 100, Height 30 and a 16x16 icon give a top of 100 + 1 +
                    // 14/2 = 108. RaiseRowCellClick repeats this formula so clicks match the
                    // drawing.
                    Rectangle r = new Rectangle(bounds.Right - s.Width, bounds.Top + 1 + (bounds.Height - h) / 2, s.Width, s.Height);
                    Point pt = GridControl.PointToClient(Control.MousePosition);
                    bool isMouseOnImage = r.Contains(pt);
                    Image image = isMouseOnImage ? GetImageBearbeitenHover() : GetImageBearbeitenNormal();

                    // With hot-tracking on, HotTrackRow sets the cursor. Otherwise the cursor here
                    // shows whether the pointer is on the icon.
                    if (!WantHotTrack)
                        GridControl.Cursor = isMouseOnImage ? Cursors.Hand : Cursors.Default;
                    // The cell background is filled under the icon first, so any cell text in that
                    // spot is covered.
                    e.Cache.FillRectangle(e.Appearance.GetBackBrush(e.Cache), r);
                    e.Cache.DrawImageUnscaled(image, r);
                }
            }
        }
        _customDrawCellArgs = null;
    }

    /// <summary>
    /// Handles left clicks only. With the hover icon on, a click inside the icon rectangle, in the
    /// configured column of a data row, selects that row and raises NeedShowHoverMenu. Any other
    /// click in a row cell raises SingleClick if hot-tracking is on. Without the icon, any left
    /// click raises SingleClick under the same condition.
    /// </summary>
    protected override void RaiseRowCellClick(RowCellClickEventArgs e)
    {
        base.RaiseRowCellClick(e);
        if (e.Button == MouseButtons.Left)
        {
            if (this.WantHoverMenuIcon)
            {
                MyGridView grid = this;
                GridHitInfo info = grid.CalcHitInfo(e.Location);
                if (info.InRowCell)
                {
                    Rectangle bounds = ((GridViewInfo)grid.GetViewInfo()).GetGridCellInfo(e.RowHandle, e.Column).Bounds;
                    int h = GetImageBearbeitenHover().Height;

                    Size s = GetImageBearbeitenHover().Size;
                    Rectangle r = new Rectangle(bounds.Right - s.Width, bounds.Top + 1 + (bounds.Height - h) / 2, s.Width, s.Height);

                    Point pt = e.Location;
                    bool isMouseOnImage = r.Contains(pt);
                    if (isMouseOnImage && e.Column.VisibleIndex == this.HoverMenuIconVisibleColumnIndex && this.IsDataRow(e.RowHandle))
                    {
                        // Bottom-left corner of the icon, later converted to screen coordinates,
                        // so a menu can open just below the icon.
                        Point ptParent = new Point(r.Left, r.Bottom);
                        XtraGridExtensionMethods.SafeSelectSingleRow(grid, info.RowHandle);
                        NeedShowHoverMenu?.Invoke(this, new NeedShowHoverMenuEventArgs(info.RowHandle, grid.GridControl.PointToScreen(ptParent)));
                    }
                    else
                    {
                        if (this.WantHotTrack)
                        {
                            SingleClick?.Invoke(this, new SingleClickEventArgs());
                        }
                    }
                }
            }
            else
            {
                if (this.WantHotTrack)
                {
                    SingleClick?.Invoke(this, new SingleClickEventArgs());
                }
            }
        }
    }
}
