using System.ComponentModel;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.ViewInfo;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.BorderSkinning;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomMemoEdit;

/// <summary>
/// Multi-line text box of the dialogs: skin border per state (<see cref="BorderSkinInfo"/>, drawn
/// by <see cref="MyMemoEditViewInfo"/>), dialog font and text colours, cue text from its base.
/// </summary>
[Designer(typeof(MySingleLineInputCustomerDesigner))]
public class MyMemoEdit : ExtendedManagedCueMemoEdit, IMyBorderSkinInfoProvider
{
    static MyMemoEdit()
    {
        RepositoryItemMyMemoEdit.Register();
    }

    public MyMemoEdit()
        : this(MyBorderSkinInfo.Default)
    {
    }

    public MyMemoEdit(MyBorderSkinInfo skinInfo)
    {
        BorderSkinInfo = skinInfo;
        WantFocusBorder = true;
        WantHoverBorder = true;
        WantDisabledBorder = true;
        // As with the single-line box: only at run time and with a border skin does the skinned
        // view info replace the stock one.
        if (!DesignModeHelper.IsDesignMode && !BorderSkinInfo.IsEmpty())
        {
            this.SetField("_viewInfo", Properties.CreateViewInfo());
        }
    }

    private bool _hideScrollbarsIfContentMatches;

    /// <summary>Shows the vertical scroll bar only while the text does not fit the box.</summary>
    [DefaultValue(false)]
    public bool HideScrollbarsIfContentMatches
    {
        get => _hideScrollbarsIfContentMatches;
        set
        {
            _hideScrollbarsIfContentMatches = value;
            updateScrollbars();
        }
    }

    protected override void OnTextChanged(System.EventArgs e)
    {
        base.OnTextChanged(e);
        updateScrollbars();
    }

    protected override void OnSizeChanged(System.EventArgs e)
    {
        base.OnSizeChanged(e);
        updateScrollbars();
    }

    private void updateScrollbars()
    {
        if (!_hideScrollbarsIfContentMatches || MaskBox == null) return;
        var box = MaskBox.ClientSize;
        var needed = System.Windows.Forms.TextRenderer.MeasureText(Text ?? string.Empty, MaskBox.Font,
            new System.Drawing.Size(box.Width, int.MaxValue),
            System.Windows.Forms.TextFormatFlags.WordBreak | System.Windows.Forms.TextFormatFlags.TextBoxControl);
        var scrollBars = needed.Height <= box.Height
            ? System.Windows.Forms.ScrollBars.None
            : System.Windows.Forms.ScrollBars.Vertical;
        if (Properties.ScrollBars == scrollBars) return;
        Properties.ScrollBars = scrollBars;
        MaskBox.ScrollBars = scrollBars;
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public MyBorderSkinInfo BorderSkinInfo { get; private set; }

    [DefaultValue(true)]
    public bool WantHoverBorder { get; set; }

    [DefaultValue(true)]
    public bool WantFocusBorder { get; set; }

    [DefaultValue(true)]
    public bool WantDisabledBorder { get; set; }

    public override string EditorTypeName => RepositoryItemMyMemoEdit.EditorName;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public new RepositoryItemMyMemoEdit Properties => (RepositoryItemMyMemoEdit)base.Properties;

    protected override void OnCreateControl()
    {
        base.OnCreateControl();
        ViewInfo.Appearance.Font = ProducerSkinManager.Instance.Common.DialogNormalControlFont;
        ViewInfo.AppearanceDisabled.ForeColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DisabledTextColor;
        ViewInfo.AppearanceDisabled.Options.UseForeColor = true;
        ForeColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogElementTextColor;
    }
}
