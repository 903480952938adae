/*
 * A popup container editor with skin-drawn borders. At runtime, when its border skin info is
 * non-empty, it swaps in a view info from its repository item that paints the custom border and
 * button. On creation it applies the skin font and sets its height from the skin's single-line
 * height, scaled for DPI.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.BorderSkinning;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
namespace NorvoFen.ExtendedControls.Core.Skinning.CustomPopupContainer;

[Designer(typeof(MySingleLineInputCustomerDesigner))]
public class MyPopupContainerEdit : PopupContainerEdit, IMyBorderSkinInfoProvider
{
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public MyBorderSkinInfo BorderSkinInfo { get; private set; }

    [DefaultValue(true)]
    public bool WantHoverBorder { get; set; }

    [DefaultValue(true)]
    public bool WantFocusBorder { get; set; }

    [DefaultValue(true)]
    public bool WantDisabledBorder { get; set; }

    protected override Padding DefaultMargin => MyTextEdit.DefMargin;

    protected override void OnCreateControl()
    {
        base.OnCreateControl();
        ViewInfo.Appearance.Font = ProducerSkinManager.Instance.Common.DialogNormalControlFont;
        (Properties as RepositoryItem).AllowFocused = false;
        (Properties as RepositoryItem).AutoHeight = false;
        // AutoHeight is switched off just before this line, so the explicit height is kept.
        Height = calcHeight();
    }

    private int calcHeight()
    {
        // Without a border the height drops by 2 pixels: a skin height of 24 becomes 22.
        // CalculateDpiAwareSize then scales the result for this control.
        var heightPixel = ProducerSkinManager.Instance.Common.TextBoxSingleLineHeightPixel - (BorderStyle == DevExpress.XtraEditors.Controls.BorderStyles.NoBorder ? 2 : 0);
        return HighDpiHelper.HighDpiFormCalculationHelper
            .CalculateDpiAwareSize(this, heightPixel, 0);
    }

    /// <summary>
    /// Registers the editor type once, before the first instance is built.
    /// </summary>
    static MyPopupContainerEdit()
    {
        RepositoryItemMyPopupContainerEdit.Register();
    }

    public MyPopupContainerEdit() : this(MyBorderSkinInfo.Default) { }

    public MyPopupContainerEdit(MyBorderSkinInfo skinInfo)
    {
        BorderSkinInfo = skinInfo;
        WantFocusBorder = true;
        WantHoverBorder = true;
        WantDisabledBorder = true;

        // The base view info is replaced only at runtime and only when the skin info is non-empty.
        // Otherwise the default view info and border stay.
        if (!DesignModeHelper.IsDesignMode && !BorderSkinInfo.IsEmpty())
            this.SetField("_viewInfo", (Properties as RepositoryItem).CreateViewInfo());
    }

    public override string EditorTypeName => "MyPopupContainerEdit";

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public new RepositoryItemMyPopupContainerEdit Properties => base.Properties as RepositoryItemMyPopupContainerEdit;

    public event EventHandler MinimumSizeChanged;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public override Size MinimumSize { get => base.MinimumSize;
        set
        {
            base.MinimumSize = value;
            // Raised after every assignment, even one that leaves the value unchanged.
            MinimumSizeChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
