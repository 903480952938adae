/*
 * Label control that, outside the designer, takes the skin's small dialog font and text colour
 * once created. It draws through MyLabelControlViewInfo, passing itself as both arguments. In the
 * designer, the font setup and the custom view info are both skipped.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;

public class MyLabelSmallControl : LabelControl, IMyLabelControl
{
    protected override Padding DefaultMargin => new Padding(0, 3, 8, 3);

    /// <summary>
    /// The designer serialises this value; this class only stores it.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool IsGrayed { get; set; }

    protected override void OnCreateControl()
    {
        base.OnCreateControl();

        if (!DesignModeHelper.IsDesignMode)
        {
            Appearance.Font = ProducerSkinManager.Instance.Common.DialogSmallControlFont;
            ForeColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogElementTextColor;
        }
    }

    protected override BaseStyleControlViewInfo CreateViewInfo() => DesignModeHelper.IsDesignMode ? base.CreateViewInfo() : new MyLabelControlViewInfo(this, this);
}
