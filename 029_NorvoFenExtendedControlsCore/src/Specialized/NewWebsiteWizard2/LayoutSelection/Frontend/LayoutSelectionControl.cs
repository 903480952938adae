/*
 * Public scrollable host for the layout list. It creates one LayoutSelectContentControl child on
 * demand and forwards layouts, selection, focus and events to it. Most public entry points call
 * ensureChildControls first, so the child exists whether or not the handle has been created. Size
 * and DPI changes are passed down by resizing the child and clearing its cached scaled data, and
 * the background colour is pinned to the current skin.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Skinning.CustomScrollable;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.BackendBase;

using NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.BackendDimensions;

namespace NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.Frontend;

public class LayoutSelectionControl : MyScrollableControl
{
    /// <summary>
    /// Width for two tiles side by side: the left padding twice (used for both sides), two block
    /// widths, one gap and the scrollbar, e.g. 20 + 300 + 20 + 300 + 20 + 18 = 678.
    /// </summary>
    public static int WidthToFitTwoLayouts(Control control)
    {
        var scales = DimensionInfos.ScaleForDpi(control);
        return scales.InnerControlPaddingLeft + scales.OneLayoutBlockWidth + scales.OneLayoutBlockDistanceX +
               scales.OneLayoutBlockWidth + scales.InnerControlPaddingLeft + scales.ScrollbarWidth;
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string EmptyText { get; set; } = "Keine Elemente vorhanden";

    public LayoutSelectionControl()
    {
        // Styles are set only at run time; in the designer the control keeps its defaults and
        // OnPaint draws a dashed outline instead.
        if (!DesignModeHelper.IsDesignMode)
        {
            DoubleBuffered = true;
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.StandardDoubleClick, false);
            SetStyle(ControlStyles.StandardClick, true);
            SetStyle(ControlStyles.Selectable, true);

            UpdateStyles();
            Enabled = true;
            Visible = true;
            TabStop = true;

            // The BackColor setter below replaces any assigned value with the layout-selection
            // skin colour, so this particular colour does not stick.
            BackColor = ProducerSkinManager.Instance.CurrentSkin.NewWebsiteWizardAppearanceInfos.BackgroundColor;
        }
    }

    protected override void OnDpiChangedAfterParent(EventArgs e)
    {
        base.OnDpiChangedAfterParent(e);

        HighDpiLogger.LogOnDpiChangedAfterParent(this, e);

        // Cached scaled sizes, cropped previews and the measured button size must be dropped
        // before repainting; otherwise values from the old DPI would be drawn.
        recreateAll();

        Refresh();
    }

    private void recreateAll()
    {
        getLayoutListControl()?.RecreateAll();
    }

    public void HideTooltips()
    {
        getLayoutListControl()?.HideTooltips();
    }

    public void SelectAndFocus()
    {
        // Focuses the host first and then the child, so keyboard input ends up in the list.
        this.Select();
        this.Focus();

        ensureChildControls();
        getLayoutListControl()?.Select();
        getLayoutListControl()?.Focus();
    }

    protected override Padding DefaultMargin => new(0, 0, 0, 0);

    private LayoutSelectContentControl? getLayoutListControl()
    {
        // Null until the child has been created, which is why callers use the null-conditional
        // operator.
        return Controls.OfType<LayoutSelectContentControl>().FirstOrDefault();
    }

    private void ensureChildControls()
    {
        ensureChildControlLayoutList();
    }

    public void AddLayouts(
        params NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.Configuration.BaseLayoutInfo[] infos)
    {
        ensureChildControls();

        getLayoutListControl()?.AddLayouts(infos);

        // A new set of layouts always starts with the first entry selected.
        getLayoutListControl()?.SelectFirst(false);
    }

    public int ElementCount
    {
        get
        {
            ensureChildControls();

            return getLayoutListControl()?.ElementCount ?? 0;
        }
    }

    public NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.Configuration.BaseLayoutInfo? GetSelectedLayout()
    {
        ensureChildControls();

        return getLayoutListControl()?.GetSelectedLayout();
    }

    protected override void OnCreateControl()
    {
        base.OnCreateControl();
        ensureChildControls();
    }

    public event EventHandler<LayoutItemEventArgs>? LayoutDoubleClick;

    public event EventHandler<LayoutItemEventArgs>? LayoutPreviewClick;
    public event EventHandler<LayoutItemRightClickEventArgs>? LayoutRightClick;

    /// <summary>
    /// Creates the child only once; later calls find it through getLayoutListControl and do
    /// nothing.
    /// </summary>
    private void ensureChildControlLayoutList()
    {
        if (getLayoutListControl() == null)
        {
            LayoutSelectContentControl layoutSelectControl = new();
            Controls.Add(layoutSelectControl);

            layoutSelectControl.TabIndex = 0;

            layoutSelectControl.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;

            // Kept 17 pixels narrower than the host and anchored left, right and top, so it widens
            // with the host while its height is set elsewhere.
            layoutSelectControl.Width = Width - 17;
            layoutSelectControl.Left = 0;
            layoutSelectControl.Top = 0;

            // Child events are re-raised with this control as sender, so subscribers never see the
            // child as sender.
            layoutSelectControl.NeedUpdateUI +=
                (_, _) => { NotifyNeedUpdateUI(); };

            layoutSelectControl.LayoutDoubleClick += (_, e) => LayoutDoubleClick?.Invoke(this, e);

            layoutSelectControl.LayoutPreviewClick += (_, e) => LayoutPreviewClick?.Invoke(this, e);

            layoutSelectControl.RightClickOnItem += (_, e) => LayoutRightClick?.Invoke(this, e);
        }
    }

    protected override void OnSizeChanged(EventArgs e)
    {
        base.OnSizeChanged(e);

        // Resizing of the child is skipped until this control has a parent.
        if (Parent != null)
        {
            ensureChildControls();

            LayoutSelectContentControl? layoutList = getLayoutListControl();

            if (layoutList != null)
            {
                layoutList.Width = Width - 17;

                // With no entries the child takes the full client height; otherwise its height is
                // left to the child.
                if (layoutList.ElementCount <= 0)
                {
                    layoutList.Height = ClientSize.Height;
                }
            }
        }
    }

    /// <summary>
    /// The getter always returns the skin's layout-selection background, and the setter ignores the
    /// given value, so the colour follows the skin and cannot be overridden.
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override Color BackColor
    {
        get
        {
            var desiredColor = ProducerSkinManager.Instance.CurrentSkin.LayoutSelectionAppearanceInfos.BackgroundColor;
            return desiredColor;
        }

        set
        {
            base.BackColor = ProducerSkinManager.Instance.CurrentSkin.LayoutSelectionAppearanceInfos.BackgroundColor;
        }
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);

        // In design mode, a dashed outline one pixel inside the client area marks the otherwise
        // blank control.
        if (DesignModeHelper.IsDesignMode)
        {
            using (HatchBrush hatchBrush = new(HatchStyle.DashedVertical, SystemColors.ControlDark))
            using (Pen pen = new(hatchBrush))
            {
                Rectangle rectangleOneTwoThree = ClientRectangle;
                rectangleOneTwoThree.Inflate(-1, -1);

                e.Graphics.DrawRectangle(pen, rectangleOneTwoThree);
            }
        }
    }
}
