/*
 * A skinned spin editor whose height is locked to the skin's DPI-scaled single-line text box
 * height and whose border can be painted from a MyBorderSkinInfo. The editor type is registered
 * under "MySpinEdit" with RepositoryItemMySpinEdit. Outside design mode, that item creates a
 * MySpinEditViewInfo and passes it the owning editor as an IMyBorderSkinInfoProvider. The view
 * info indents the text area and uses a custom border painter when the editor's border skin info
 * is not empty. A static extension turns the editor into a masked currency input without buttons.
 */
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using DevExpress.Skins;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.BorderSkinning;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit;

#region Class MySpinEdit : SpinEdit
[Designer(typeof(MySingleLineInputCustomerDesigner))]
public class MySpinEdit : SpinEdit, IMyBorderSkinInfoProvider, ISupportInitialize
{
    #region Border painting and context menu skinning
    /// <summary>
    /// Set once in the constructor; MySpinEditViewInfo reads it through IMyBorderSkinInfoProvider
    /// to choose between the custom and the default border painter.
    /// </summary>
    public MyBorderSkinInfo BorderSkinInfo { get; }

    [DefaultValue(true)]
    public bool WantHoverBorder { get; set; }
    [DefaultValue(true)]
    public bool WantFocusBorder { get; set; }
    [DefaultValue(true)]
    public bool WantDisabledBorder { get; set; }
    #endregion

    protected override Padding DefaultMargin => MyTextEdit.DefMargin;

    public MySpinEdit()
        : this(MyBorderSkinInfo.Default) { }

    public MySpinEdit(MyBorderSkinInfo skinInfo)
    {
        BorderSkinInfo = skinInfo;
        // All three flags start true, which matches their DefaultValue attributes, so the designer
        // does not serialize them.
        WantFocusBorder = WantHoverBorder = WantDisabledBorder = true;

        if (!DesignModeHelper.IsDesignMode && !BorderSkinInfo.IsEmpty())
        {
            // After BorderSkinInfo is assigned, the editor's _viewInfo field is replaced with a
            // view info built by Properties.CreateViewInfo, which hands this editor over as the
            // border provider. This step is skipped when the skin info is empty, because the
            // default border is used then anyway.
            this.SetField("_viewInfo", Properties.CreateViewInfo());
        }
    }

    protected override void OnCreateControl()
    {
        base.OnCreateControl();
        // AutoHeight is turned off so the editor does not size itself to its font; the height
        // comes only from calcHeight.
        Properties.AutoHeight = false;
        ViewInfo.Appearance.Font = NorvoFen.ExtendedControls.Core.SkinningConfiguration.ProducerSkinManager.Instance.Common.DialogNormalControlFont;
        var skinInfo = NorvoFen.ExtendedControls.Core.SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos;
        ViewInfo.AppearanceDisabled.ForeColor = skinInfo.DisabledTextColor;
        // Each UseForeColor flag must be set for the assigned colors to take effect in place of
        // the skin defaults.
        ViewInfo.AppearanceDisabled.Options.UseForeColor = true;
        ViewInfo.Appearance.ForeColor = skinInfo.DialogElementTextColor;
        ViewInfo.Appearance.Options.UseForeColor = true;

        // This goes through the new Height setter, which ignores the assigned value and applies
        // calcHeight.
        Height = calcHeight();
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new int Height
    {
        // Both reads and writes use calcHeight, so any height assigned by code or layout is
        // replaced by the computed one.
        get => calcHeight();
        set => base.Height = calcHeight();
    }

    [Category("Layout")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public int MinWidth
    {
        get => MinimumSize.Width;
        // Keeps the current minimum height, although the MinimumSize setter replaces the height
        // with calcHeight in any case.
        set => MinimumSize = new Size { Width = value, Height = MinimumSize.Height };
    }

    [Category("Layout")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public int MaxWidth
    {
        get => MaximumSize.Width;
        set => MaximumSize = new Size { Width = value, Height = MaximumSize.Height };
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override Size MinimumSize
    {
        get => new Size(base.MinimumSize.Width, calcHeight());
        // Only the width is taken from the value and the height is forced to calcHeight. Because
        // MaximumSize does the same, the minimum and maximum together pin the height.
        set => base.MinimumSize = new Size
        {
            Width = value.Width,
            Height = calcHeight()
        };
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override Size MaximumSize
    {
        get => new Size(base.MaximumSize.Width, calcHeight());
        set => base.MaximumSize = new Size
        {
            Width = value.Width,
            Height = calcHeight()
        };
    }

    /// <summary>
    /// The value is recomputed on every call from the skin's single-line height and this control's
    /// DPI, so a change to either shows on the next size read.
    /// </summary>
    private int calcHeight() =>
        HighDpiFormCalculationHelper.CalculateDpiAwareSize(
            this, NorvoFen.ExtendedControls.Core.SkinningConfiguration.ProducerSkinManager.Instance.Common.TextBoxSingleLineHeightPixel
        );

    static MySpinEdit()
    {
        // Registration here makes the "MySpinEdit" editor name known before the first instance
        // resolves EditorTypeName.
        RepositoryItemMySpinEdit.Register();
    }

    public override string EditorTypeName => RepositoryItemMySpinEdit.EditorName;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public new RepositoryItemMySpinEdit Properties => base.Properties as RepositoryItemMySpinEdit;

    /// <summary>
    /// BeginInit and EndInit are both no-ops that only satisfy ISupportInitialize.
    /// </summary>
    public void BeginInit() { }

    public void EndInit() { }
}
#endregion

#region RepositoryItem
#region Class RepositoryItemMySpinEdit : RepositoryItemSpinEdit
[UserRepositoryItem(nameof(Register))]
public class RepositoryItemMySpinEdit : RepositoryItemSpinEdit
{
    internal const string EditorName = "MySpinEdit";

    public override BaseEditViewInfo CreateViewInfo()
    {
        if (DesignModeHelper.IsDesignMode)
        {
            return base.CreateViewInfo();
        }
        // The hard cast throws InvalidCastException if OwnerEdit does not implement
        // IMyBorderSkinInfoProvider. A null OwnerEdit passes as null, and the view info then falls
        // back to the default border painter.
        return new MySpinEditViewInfo(this, skinInfoProvider: (IMyBorderSkinInfoProvider)OwnerEdit);
    }

    static RepositoryItemMySpinEdit()
    {
        Register();
    }

    public static void Register()
    {
        // Registers the editor name with MySpinEdit, this item type, BaseSpinEditViewInfo and a
        // ButtonEditPainter. CreateViewInfo above replaces that view info type at runtime.
        EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(
            EditorName,
            typeof(MySpinEdit),
            typeof(RepositoryItemMySpinEdit),
            typeof(BaseSpinEditViewInfo),
            new DevExpress.XtraEditors.Drawing.ButtonEditPainter(),
            true, null));
    }

    public override string EditorTypeName => EditorName;
}
#endregion
#endregion

#region Class MySpinEditForCurrencyAndCoConfigurator
public static class MySpinEditForCurrencyAndCoConfigurator
{
    /// <summary>
    /// A plain dollar sign is escaped because it is a special character in the mask; negative
    /// values use the same pattern with a leading minus sign and the spin buttons are removed.
    /// </summary>
    public static void ConfigureForCurrencyAndCo(this MySpinEdit spinEdit, string currencySymbolOrSimilar)
    {
        // Only an exact "$" is escaped; any other symbol goes into the mask unchanged.
        if (currencySymbolOrSimilar == "$")
        {
            currencySymbolOrSimilar = @"\$";
        }

        // For example, "€" gives "#,###,##0.00 €;-#,###,##0.00 €". The part before the semicolon
        // formats positive values and the part after formats negative ones.
        spinEdit.Properties.Mask.EditMask =
            $@"#,###,##0.00 {currencySymbolOrSimilar};-#,###,##0.00 {currencySymbolOrSimilar}";
        spinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
        // Removing all buttons makes MySpinEditViewInfo use its no-button indents.
        spinEdit.Properties.Buttons.Clear();
    }
}
#endregion

#region Class MySpinEditViewInfo : BaseSpinEditViewInfo
public class MySpinEditViewInfo : BaseSpinEditViewInfo
{
    /// <summary>
    /// This stays null when the single-argument constructor is used, which leads
    /// GetDefaultSkinBorderPainter to the default painter.
    /// </summary>
    private readonly IMyBorderSkinInfoProvider? _skinInfoProvider;

    internal const int MyTextSideIndent = 4;
    internal const int MyTextSideIndentHasButtons = MyTextSideIndent;
    /// <summary>
    /// Without buttons, the right-side indent is 6 instead of 4.
    /// </summary>
    internal const int MyTextSideIndentNoButtons = MyTextSideIndent + 2;
    internal const int MyTextSideIndentTopHasButtons = 3;
    internal const int MyTextSideIndentTopNoButtons = 0;

    public MySpinEditViewInfo(RepositoryItem item, IMyBorderSkinInfoProvider skinInfoProvider) : base(item)
    {
        _skinInfoProvider = skinInfoProvider;
    }

    public MySpinEditViewInfo(RepositoryItem item) : base(item) { }

    /// <summary>
    /// Shrinks the text area by side and top indents that depend on whether buttons are shown.
    /// The buttons are read from the repository item, so no owner editor is needed.
    /// </summary>
    protected override void CalcContentRect(Rectangle bounds)
    {
        RepositoryItemButtonEdit buttonItem = (RepositoryItemButtonEdit)Item;
        // A count of zero selects the no-button indents.
        bool hasNoButtons = buttonItem.Buttons.Count <= 0;

        var topIndent = hasNoButtons ? MyTextSideIndentTopNoButtons : MyTextSideIndentTopHasButtons;
        var bottomIndent = hasNoButtons ? MyTextSideIndentNoButtons : MyTextSideIndentHasButtons;

        // With buttons, the rectangle moves by (4,3), the width shrinks by 4+4-1=7 and the height
        // by 3-1=2. Without buttons, it moves by (4,0), the width shrinks by 4+6-1=9 and the
        // height grows by 1, since 0-1 is subtracted.
        bounds.Location = new Point(bounds.Location.X + MyTextSideIndent, bounds.Location.Y + topIndent);
        bounds.Width -= (MyTextSideIndent + bottomIndent - 1);
        bounds.Height -= (topIndent - 1);

        base.CalcContentRect(bounds);
    }

    protected override DevExpress.XtraEditors.Drawing.EditorButtonPainter CreateButtonPainter()
    {
        return base.CreateButtonPainter();
    }

    protected override BorderPainter GetDefaultSkinBorderPainter(DevExpress.Skins.ISkinProvider provider)
    {
        // Only use custom border if defined, otherwise the default one.
        if (DesignModeHelper.IsDesignMode || _skinInfoProvider is null || _skinInfoProvider.BorderSkinInfo.IsEmpty())
        {
            return base.GetDefaultSkinBorderPainter(provider);
        }
        // The painter receives the whole provider, not just its BorderSkinInfo.
        return new CustomTextEdit.BorderSkinning.MySkinTextBorderPainter(provider, _skinInfoProvider);
    }
}
#endregion
