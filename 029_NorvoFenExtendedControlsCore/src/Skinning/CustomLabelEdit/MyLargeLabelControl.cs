/*
 * Label control with the skin's large dialog font and a text colour fixed to the skin. Outside the
 * designer it sets the font once created. It draws through MyLabelControlViewInfo, passing itself
 * as both arguments.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;

public class MyLargeLabelControl : LabelControl, IMyLabelControl
{
    protected override Padding DefaultMargin => new Padding(0, 3, 8, 3);

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool IsGrayed { get; set; }

    protected override void OnCreateControl()
    {
        base.OnCreateControl();

        if (!DesignModeHelper.IsDesignMode)
        {
            Appearance.Font = ProducerSkinManager.Instance.Common.DialogLargeControlFont;
            ForeColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogElementTextColor;
        }
    }

    /// <summary>
    /// The getter always reads the skin text colour and the setter ignores its value, so any
    /// assignment, including the one in OnCreateControl, stores that colour. The property is hidden
    /// from the designer and is not gated by design mode.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    public override Color ForeColor
    {
        get => ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogElementTextColor;
        set => base.ForeColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogElementTextColor;
    }

    protected override BaseStyleControlViewInfo CreateViewInfo() => DesignModeHelper.IsDesignMode ? base.CreateViewInfo() : new MyLabelControlViewInfo(this, this);
}
