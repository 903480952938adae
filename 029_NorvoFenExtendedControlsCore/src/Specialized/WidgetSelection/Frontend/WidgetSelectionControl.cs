/*
 * Acts as a facade over two lazily created children: a WidgetSelectRootControl inside this control
 * and a SearchBoxRootControl added to the Parent as a sibling. Public members first call
 * ensureChildControls, then look the children up by type and forward to them, so callers never
 * create them first. Child events are re-raised from this control, with this control as sender.
 * Size changes keep both children's widths matched to the client width minus a scrollbar
 * allowance. In design mode the text properties return empty strings and a dashed frame is
 * painted.
 */
using System.ComponentModel;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.Skinning.CustomScrollable;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.Specialized.WidgetSelection.BackendBase;
using NorvoFen.ExtendedControls.Core.Specialized.WidgetSelection.Configuration;

namespace NorvoFen.ExtendedControls.Core.Specialized.WidgetSelection.Frontend;
#pragma warning disable CS1591 // Fehlendes XML-Kommentar für öffentlich sichtbaren Typ oder Element.
public class WidgetSelectionControl : MyScrollableControl
{
    public WidgetSelectionControl() : base()
    {
        // Styles, colour and tab behaviour are set only at run time; clicks stay enabled while the
        // standard double-click handling is switched off.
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
            BackColor = ProducerSkinManager.Instance.CurrentSkin.NewWebsiteWizardAppearanceInfos.BackgroundColor;
        }
    }

    protected override void OnDpiChangedAfterParent(EventArgs e)
    {
        base.OnDpiChangedAfterParent(e);
        HighDpiHelper.HighDpiLogger.LogOnDpiChangedAfterParent(this, e);
        recreateAll();
        Refresh();
    }

    private void recreateAll()
    {
        // nothing to do
    }

    public override void ImmediatelyScrollToTop()
    {
        ensureChildControls();
        getWidgetListControl()?.ImmediatelyScrollToTop();
    }

    public void SelectAndFocus()
    {
        Select();
        Focus();
        ensureChildControls();
        // This control takes focus first and the sibling search box last, so focus ends in the
        // search box. Without a Parent there is no search box, and only this control is focused.
        getSearchBoxControl()?.SelectAndFocus();
    }

    private WidgetSelectRootControl? getWidgetListControl()
    {
        return Controls.Cast<Control>().FirstOrDefault(c => c is WidgetSelectRootControl) as WidgetSelectRootControl;
    }

    private SearchBoxRootControl? getSearchBoxControl()
    {
        // The search box lives in the Parent's Controls, not in this control's, so this returns
        // null while there is no parent.
        return Parent?.Controls.Cast<Control>().FirstOrDefault(c => c is SearchBoxRootControl) as SearchBoxRootControl;
    }

    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string SearchText
    {
        get
        {
            if (DesignModeHelper.IsDesignMode)
            {
                return string.Empty;
            }
            else
            {
                ensureChildControls();
                return getSearchBoxControl()?.SearchText ?? string.Empty;
            }
        }
    }

    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string EmptyText
    {
        get
        {
            if (DesignModeHelper.IsDesignMode)
            {
                return string.Empty;
            }
            else
            {
                ensureChildControls();
                return getWidgetListControl()?.EmptyText ?? string.Empty;
            }
        }
        set
        {
            if (!DesignModeHelper.IsDesignMode)
            {
                ensureChildControls();
                getWidgetListControl()?.EmptyText = value;
            }
        }
    }

    protected override Padding DefaultMargin => new(0, 0, 0, 0);

    public void AddWidgets(params BaseWidgetInfo[] infos)
    {
        ensureChildControls();
        var widgetListControl = getWidgetListControl();
        widgetListControl?.AddWidgets(infos);
        // Every call resets the selection to the first widget, not only the first call.
        widgetListControl?.SelectFirst();
        widgetListControl?.Invalidate();
    }

    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int ElementCount
    {
        get
        {
            ensureChildControls();
            return getWidgetListControl()?.ElementCount ?? 0;
        }
    }

    public BaseWidgetInfo? GetSelectedWidget()
    {
        ensureChildControls();
        return getWidgetListControl()?.GetSelectedWidget();
    }

    protected override void OnCreateControl()
    {
        base.OnCreateControl();
        ensureChildControls();
    }

    public event EventHandler? WidgetClick;
    public event EventHandler? FilterChanged;

    private void ensureChildControls()
    {
        ensureSearchBoxControl();
        ensureChildControlWidgetList();
    }

    private void ensureSearchBoxControl()
    {
        if (getSearchBoxControl() == null)
        {
            // A TabIndex one below this control's, clamped at 0, puts the search box ahead of it
            // in tab order. Left and Top copy this control's position in the parent, and the box
            // is then brought to front.
            var control = new SearchBoxRootControl
                              {
                                  TabIndex = Math.Max(0, TabIndex - 1),
                                  Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right,
                                  Left = Left,
                                  Top = Top,
                                  Width = ClientSize.Width,
                              };
            control.NeedUpdateUI += (_, _) => NotifyNeedUpdateUI();
            control.LocationChanged += (c, d) => { if (!DesignModeHelper.IsDesignMode) System.Diagnostics.Trace.TraceInformation($"LocationChanged: {control.Left}|{control.Top}."); };
            control.SizeChanged += (c, d) => { if (!DesignModeHelper.IsDesignMode) System.Diagnostics.Trace.TraceInformation($"SizeChanged: {control.Width}|{control.Height}."); };
            // A filter change moves focus back through SelectAndFocus before FilterChanged is
            // raised.
            control.FilterChanged += (c, d) => { SelectAndFocus(); FilterChanged?.Invoke(this, EventArgs.Empty); };
            // Key events from the search box are forwarded to the widget list.
            control.Keyboard += (_, e) => getWidgetListControl()?.NotifyKeyboard(e);
            // Without a Parent the new box is never added, so the lookup keeps failing and a fresh
            // box is built on each call until a parent exists.
            Parent?.Controls.Add(control);
            control.BringToFront();
        }
    }

    private void ensureChildControlWidgetList()
    {
        if (getWidgetListControl() == null)
        {
            // The list sits at Left 0 inside this control with TabIndex 1, and its width is
            // reduced by checkAddScrollbarWidth.
            var control = new WidgetSelectRootControl
                              {
                                  TabIndex = 1,
                                  Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right,
                                  Left = 0,
                                  Top = Top,
                                  Width = ClientSize.Width - checkAddScrollbarWidth(),
                              };
            control.NeedUpdateUI += (_, _) => NotifyNeedUpdateUI();
            control.WidgetClick += (c, d) => { SelectAndFocus(); WidgetClick?.Invoke(this, EventArgs.Empty); };
            // The list's height decides hasVScrollBar, so each change in its size re-runs the
            // width sync.
            control.SizeChanged += (c, d) => handleScrollbarStuff();
            Controls.Add(control);
        }
    }

    protected override void OnClientSizeChanged(EventArgs e)
    {
        base.OnClientSizeChanged(e);
        handleScrollbarStuff();
    }

    public void ForceResize(int searchBoxWidthDeltaAdd)
    {
        ensureChildControls();
    }

    /// <summary>
    /// Re-applies the children's widths when this control or the list resizes; nothing happens
    /// until a parent exists.
    /// </summary>
    private void handleScrollbarStuff()
    {
        if (Parent != null)
        {
            ensureChildControls();
            var wslc = getWidgetListControl();
            if (wslc != null)
            {
                wslc.Width = ClientSize.Width - checkAddScrollbarWidth();
            }

            var sbc = getSearchBoxControl();
            if (sbc != null)
            {
                sbc.Left = Left;
                sbc.Width = ClientSize.Width - checkAddScrollbarWidth();
            }
        }
    }

    private int checkAddScrollbarWidth()
    {
        if (!hasVScrollBar)
        {
            return SystemInformation.VerticalScrollBarWidth;
        }

        return 0;
    }

    /// <summary>
    /// True when the list is taller than this control's client area; false while there is no list.
    /// </summary>
    private bool hasVScrollBar
    {
        get
        {
            var wslc = getWidgetListControl();
            if (wslc != null)
            {
                return wslc.Height > ClientSize.Height;
            }

            return false;
        }
    }

    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override Color BackColor
    {
        get
        {
            return ProducerSkinManager.Instance.CurrentSkin.NewWebsiteWizardAppearanceInfos.BackgroundColor;
        }
        set
        {
            base.BackColor = ProducerSkinManager.Instance.CurrentSkin.NewWebsiteWizardAppearanceInfos.BackgroundColor;
        }
    }

    /// <inheritdoc/>
    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        // The frame is inset by one pixel because DrawRectangle draws one pixel beyond the width
        // and height, which keeps all four edges inside the client area.
        if (DesignModeHelper.IsDesignMode)
        {
            using (var brush = new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.DashedVertical, System.Drawing.SystemColors.ControlDark))
            using (var pen = new System.Drawing.Pen(brush))
            {
                var r = ClientRectangle;
                r.Inflate(-1, -1);
                e.Graphics.DrawRectangle(pen, r);
            }
        }
    }
}
