/*
 * Single-line text edit with a fixed, DPI-scaled height taken from the skin's large text box
 * height, plus the large dialog font and skin text colors. It serves as the
 * IMyBorderSkinInfoProvider for its view info, which hands it to MySkinTextBorderPainter. The
 * constructor rebuilds the view info once BorderSkinInfo is set, so that painter can be chosen.
 * Height, MinimumSize and MaximumSize ignore assigned values and report the computed height, and a
 * hidden caret stays hidden when focus returns.
 */
using NorvoFen.ExtendedControls.Core.General;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Large;

[Designer(typeof(MySingleLineInputCustomerDesigner))]
public class MyLargeTextEdit : ExtendedManagedCueTextEdit, IMyBorderSkinInfoProvider
{
    /// <summary>
    /// DoHideCaret sets this flag and DoShowCaret clears it; OnGotFocus reads it to hide the caret
    /// again.
    /// </summary>
    private bool _wantHideCaret;

    public MyBorderSkinInfo BorderSkinInfo { get; }

    /// <summary>
    /// The DefaultValue matches the constructor, which turns on all three border switches.
    /// </summary>
    [DefaultValue(true)]
    public bool WantHoverBorder { get; set; }

    [DefaultValue(true)]
    public bool WantFocusBorder { get; set; }

    [DefaultValue(true)]
    public bool WantDisabledBorder { get; set; }

    public void DoHideCaret()
    {
        HideCaret();
        _wantHideCaret = true;
    }

    public void DoShowCaret()
    {
        ShowCaret();
        _wantHideCaret = false;
    }

    protected override void OnGotFocus(EventArgs e)
    {
        base.OnGotFocus(e);
        // While the flag is set, the caret is hidden again each time the edit gains focus.
        if (_wantHideCaret)
        {
            HideCaret();
        }
    }

    /// <summary>
    /// The parameterless constructor uses the Default element names.
    /// </summary>
    public MyLargeTextEdit()
        : this(MyBorderSkinInfo.Default) { }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public int MinimumWidth { get; set; } = 10;

    public MyLargeTextEdit(MyBorderSkinInfo skinInfo)
    {
        BorderSkinInfo = skinInfo;
        WantFocusBorder = true;
        WantHoverBorder = true;
        WantDisabledBorder = true;
        // Replaces the private _viewInfo field with a new view info from Properties, created now
        // that BorderSkinInfo and the switches are set, so MyLargeTextEditViewInfo can pick the
        // custom border painter. This is skipped in design mode or when the info has no normal
        // element name.
        if (!DesignModeHelper.IsDesignMode && !BorderSkinInfo.IsEmpty())
        {
            this.SetField("_viewInfo", Properties.CreateViewInfo());
        }
    }

    protected override void OnCreateControl()
    {
        base.OnCreateControl();
        if (!DesignModeHelper.IsDesignMode)
        {
            ViewInfo.Appearance.Font = ProducerSkinManager.Instance.Common.DialogLargeControlFont;
            // AutoHeight is turned off so the computed height is kept rather than derived from the
            // font.
            Properties.AutoHeight = false;
            // This goes through the new Height setter, which ignores the value and assigns
            // getHeight().
            Height = getHeight();
            ForeColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogElementTextColor;
            ViewInfo.AppearanceDisabled.ForeColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DisabledTextColor;
            ViewInfo.AppearanceDisabled.Options.UseForeColor = true;
        }
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new int Height
    {
        get { return getHeight(); }
        set
        {
            // Any assigned height is replaced by the computed one.
            base.Height = getHeight();
        }
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override Size MinimumSize
    {
        // MinimumWidth, which is 10 by default, is the only dimension that can change; the height
        // is always the computed one.
        get { return new Size(MinimumWidth, getHeight()); }
        set
        {
            base.MinimumSize = new Size(MinimumWidth, getHeight());
        }
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override Size MaximumSize
    {
        // The width is capped at 16384, and the height is fixed to the computed value.
        get { return new Size(16384, getHeight()); }
        set
        {
            base.MaximumSize = new Size(16384, getHeight());
        }
    }

    private int getHeight()
    {
        // Scales TextBoxLargeSingleLineHeightPixel for this control's DPI, with 0 passed as the
        // third argument.
        return HighDpiHelper.HighDpiFormCalculationHelper.CalculateDpiAwareSize(
            this,
            ProducerSkinManager.Instance.Common.TextBoxLargeSingleLineHeightPixel,
            0);
    }

    static MyLargeTextEdit()
    {
        // The static constructor registers the editor before the first instance is created.
        RepositoryItemMyLargeTextEdit.Register();
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        // Fills the view info bounds with the appearance back brush before the base paint runs.
        var backgroundBrush = ViewInfo.PaintAppearance.GetBackBrush(ViewInfo.GInfo.Cache);
        var bounds = ViewInfo.Bounds;
        e.Graphics.FillRectangle(backgroundBrush, bounds);

        base.OnPaint(e);
    }

    /// <summary>
    /// Must equal RepositoryItemMyLargeTextEdit.EditorName, the name under which Register adds this
    /// editor.
    /// </summary>
    public override string EditorTypeName => "MyLargeTextEdit";

    /// <summary>
    /// Null when the base Properties is not a RepositoryItemMyLargeTextEdit.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public new RepositoryItemMyLargeTextEdit? Properties => base.Properties as RepositoryItemMyLargeTextEdit;
}
