/*
 * Link label turned into a plain transparent label. Outside the designer, doSet gives it skin text
 * colours, an arrow cursor, no underline and an empty link area. doSet runs at construction and on
 * both sides of base control creation. BackColor and ForeColor stay transparent and the skin text
 * colour, whatever is assigned.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;

public class MyTransparentLabelControl : LinkLabel
{
    public MyTransparentLabelControl()
    {
        if (!DesignModeHelper.IsDesignMode)
        {
            doSet();
        }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    public override Color BackColor
    {
        get => Color.Transparent;
        set => base.BackColor = Color.Transparent;
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    public override Color ForeColor
    {
        get => ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogElementTextColor;
        set => base.ForeColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogElementTextColor;
    }

    /// <summary>
    /// LinkArea(0, 0) has zero length, so no part of the text acts as a link; disabled text uses
    /// the skin's disabled colour.
    /// </summary>
    private void doSet()
    {
        ForeColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogElementTextColor;
        BackColor = Color.Transparent;
        LinkColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogElementTextColor;
        DisabledLinkColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DisabledTextColor;
        ActiveLinkColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogElementTextColor;
        VisitedLinkColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogElementTextColor;
        Cursor = Cursors.Arrow;
        LinkBehavior = LinkBehavior.NeverUnderline;
        LinkArea = new LinkArea(0, 0);
    }

    protected override void OnCreateControl()
    {
        if (!DesignModeHelper.IsDesignMode)
        {
            doSet();
        }

        // doSet runs before base creation so the base sees these values, and again after it so
        // that anything base creation changed is overwritten.
        base.OnCreateControl();

        if (!DesignModeHelper.IsDesignMode)
        {
            doSet();
        }
    }
}
