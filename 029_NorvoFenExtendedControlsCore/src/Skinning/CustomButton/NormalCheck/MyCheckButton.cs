/*
 * Check button that uses the shared button margin and the dialog font, shows its caption
 * upper-cased by default and replaces its view info outside design mode. OnCreateControl switches
 * the focus rectangle flag on and sets the font, overwriting any earlier values.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomButton.NormalCheck;

[Designer(typeof(MyButtonCustomerDesigner))]
public class MyCheckButton : CheckButton
{
    protected override Padding DefaultMargin => MySimpleButton.ButtonDefaultMargin;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool WantDrawFocusRectangle { get; set; }


    protected override void OnCreateControl()
    {
        base.OnCreateControl();
        WantDrawFocusRectangle = true;
        Appearance.Font = ProducerSkinManager.Instance.Common.DialogNormalControlFont;
    }

    protected override DevExpress.XtraEditors.ViewInfo.BaseStyleControlViewInfo CreateViewInfo()
    {
        if (DesignModeHelper.IsDesignMode)
            return base.CreateViewInfo();
        // Outside the designer the custom view info replaces the default one.
        return new MyCheckButtonViewInfo(this);
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public override string Text
    {
        get
        {
            // Only the getter transforms the text. The setter stores it as given, so the stored
            // value keeps its case, and turning UpperCase off shows it unchanged.
            if (!UpperCase)
                return base.Text;
            return MySimpleButton.MakeUpperIntelligent(base.Text);
        }
        set => base.Text = value;
    }

    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never),
     DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool UpperCase { get; set; } = true;
}
