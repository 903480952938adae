/*
 * Plain DevExpress hyperlink edit styled from the current skin. On creation it takes the normal
 * dialog font, the skin link colour and a repository font without underline. Entering with the
 * mouse adds underline to the control's Font. Leaving strips underline from the repository
 * appearance font and keeps UseFont on.
 */
using System;
using System.Drawing;
using DevExpress.XtraEditors;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit;

public class MyFullHyperLinkEdit: HyperLinkEdit
{
    protected override void OnCreateControl()
    {
        base.OnCreateControl();
        ViewInfo.Appearance.Font = ProducerSkinManager.Instance.Common.DialogNormalControlFont;

        ForeColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.LinkColor;
        Properties.Appearance.Font = new Font(Properties.Appearance.Font, Properties.Appearance.Font.Style & ~FontStyle.Underline);
        Properties.Appearance.Options.UseFont = true;
    }

    protected override void OnMouseEnter(EventArgs e)
    {
        base.OnMouseEnter(e);

        Font = new Font(Font, Font.Style | FontStyle.Underline);
    }

    protected override void OnMouseLeave(EventArgs e)
    {
        base.OnMouseLeave(e);

        Properties.Appearance.Font = new Font(Properties.Appearance.Font, Properties.Appearance.Font.Style & ~FontStyle.Underline);
        Properties.Appearance.Options.UseFont = true;
    }
}
