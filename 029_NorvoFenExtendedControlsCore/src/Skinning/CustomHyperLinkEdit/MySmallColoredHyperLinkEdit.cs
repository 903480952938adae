/*
 * Auto-width hyperlink edit that, on creation, forces the skin's small dialog font onto its view
 * info and removes underline from its repository font. Unlike the plain variants, it does not set
 * ForeColor.
 */
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit;

public class MySmallColoredHyperLinkEdit: AutoWidthHyperLinkEdit
{
    protected override Padding DefaultMargin => new Padding(0, 3, 0, 3);

    protected override void OnCreateControl()
    {
        base.OnCreateControl();
        ViewInfo.Appearance.Font = ProducerSkinManager.Instance.Common.DialogSmallControlFont;
        ViewInfo.Appearance.Options.UseFont = true;

        Properties.Appearance.Font = new Font(Properties.Appearance.Font, Properties.Appearance.Font.Style & ~FontStyle.Underline);
        Properties.Appearance.Options.UseFont = true;
    }
}
