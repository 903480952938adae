using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ViewInfo;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.BorderSkinning;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;

/// <summary>
/// The dialogs' single-line drop-down list: skin font and colours, a fixed DPI-scaled height, the
/// skinned drop-down button and skin-driven hover, focus and disabled borders (as the other
/// single-line inputs of the dialogs).
/// </summary>
[Designer(typeof(MySingleLineInputCustomerDesigner))]
public class MyComboBoxEdit : ExtendedManagedCueComboBoxEdit, IMyBorderSkinInfoProvider
{
    static MyComboBoxEdit()
    {
        RepositoryItemMyComboBoxEdit.Register();
    }

    public MyComboBoxEdit() : this(MyBorderSkinInfo.Default)
    {
    }

    public MyComboBoxEdit(MyBorderSkinInfo skinInfo)
    {
        BorderSkinInfo = skinInfo;
        WantFocusBorder = true;
        WantHoverBorder = true;
        WantDisabledBorder = true;
        // The view info is built again once BorderSkinInfo is set, so that the border painter
        // gets it (the base one is created before).
        if (!DesignModeHelper.IsDesignMode && !BorderSkinInfo.IsEmpty())
        {
            ReflectionHelpers.SetField<BaseEditViewInfo>(this, "_viewInfo", Properties.CreateViewInfo());
        }
    }

    public MyBorderSkinInfo BorderSkinInfo { get; }

    [DefaultValue(true)] public bool WantHoverBorder { get; set; }

    [DefaultValue(true)] public bool WantFocusBorder { get; set; }

    [DefaultValue(true)] public bool WantDisabledBorder { get; set; }

    protected override Padding DefaultMargin => MyTextEdit.DefMargin;

    protected override void OnCreateControl()
    {
        // AutoHeight is switched off so that the height stays calcHeight().
        base.OnCreateControl();
        Font = ProducerSkinManager.Instance.Common.DialogNormalControlFont;
        Properties.AutoHeight = false;
        Height = calcHeight();
        Properties.Appearance.ForeColor =
            ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogElementTextColor;
        Properties.AppearanceDisabled.ForeColor =
            ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DisabledTextColor;
        Properties.AppearanceDisabled.Options.UseForeColor = true;
    }

    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never),
     DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new int Height
    {
        get => calcHeight();
        set => base.Height = calcHeight();
    }

    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never),
     DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override Size MinimumSize
    {
        get => new(base.MinimumSize.Width, calcHeight());
        set => base.MinimumSize = new Size(value.Width, calcHeight());
    }

    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never),
     DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override Size MaximumSize
    {
        get => new(base.MaximumSize.Width, calcHeight());
        set => base.MaximumSize = new Size(value.Width, calcHeight());
    }

    /// <summary>Smallest width (0: none); the height is always the skin's.</summary>
    [Category("Layout")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public int MinWidth
    {
        get => MinimumSize.Width;
        set => MinimumSize = new Size(value, MinimumSize.Height);
    }

    /// <summary>Largest width (0: none); the height is always the skin's.</summary>
    [Category("Layout")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public int MaxWidth
    {
        get => MaximumSize.Width;
        set => MaximumSize = new Size(value, MaximumSize.Height);
    }

    /// <summary>
    /// Name of the items' property whose value is shown for an item; empty, an item shows as its
    /// ToString().
    /// </summary>
    [DefaultValue(null)]
    public string DisplayMember { get; set; }

    /// <summary>The text shown for the item by <see cref="DisplayMember"/>; null without one.</summary>
    internal string GetDisplayMemberText(object item)
    {
        if (item == null || string.IsNullOrEmpty(DisplayMember)) return null;
        var property = TypeDescriptor.GetProperties(item)[DisplayMember];
        return property == null ? null : Convert.ToString(property.GetValue(item));
    }

    private int calcHeight()
    {
        // Without a border the box is 2 px lower (before DPI scaling).
        var height = ProducerSkinManager.Instance.Common.TextBoxSingleLineHeightPixel -
                     (BorderStyle == BorderStyles.NoBorder ? 2 : 0);
        return HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, height);
    }

    public override string EditorTypeName => RepositoryItemMyComboBoxEdit.EditorName;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public new RepositoryItemMyComboBoxEdit Properties => base.Properties as RepositoryItemMyComboBoxEdit;
}
