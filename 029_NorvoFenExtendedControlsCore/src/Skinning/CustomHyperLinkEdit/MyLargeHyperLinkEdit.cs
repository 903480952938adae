/*
 * Auto-width hyperlink edit that, on creation, uses the skin's large dialog font and link colour,
 * and drops underline from its repository font while keeping its other style bits.
 */
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit;

public class MyLargeHyperLinkEdit: AutoWidthHyperLinkEdit
{
    /// <summary>
    /// The default margin is 3 pixels above and below and none at the sides.
    /// </summary>
    protected override Padding DefaultMargin => new Padding(0, 3, 0, 3);

    protected override void OnCreateControl()
    {
        base.OnCreateControl();
        ViewInfo.Appearance.Font = ProducerSkinManager.Instance.Common.DialogLargeControlFont;

        ForeColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.LinkColor;
        Properties.Appearance.Font = new Font(Properties.Appearance.Font, Properties.Appearance.Font.Style & ~FontStyle.Underline);
        Properties.Appearance.Options.UseFont = true;
    }
}
