/*
 * Auto-width hyperlink edit that, once the control is created, shows the skin's normal dialog font
 * and drops underline from its repository font.
 */
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit;

public partial class MyColoredHyperLinkEdit: AutoWidthHyperLinkEdit
{
    protected override Padding DefaultMargin => new Padding(0, 3, 0, 3);

    /// <summary>
    /// Subclasses can override this to pick another skin font for the view info.
    /// </summary>
    protected virtual Font MyFont => ProducerSkinManager.Instance.Common.DialogNormalControlFont;

    protected override void OnCreateControl()
    {
        base.OnCreateControl();
        ViewInfo.Appearance.Font = MyFont;
        ViewInfo.Appearance.Options.UseFont = true;

        // Style & ~Underline clears just that bit while keeping the others, so Bold|Underline
        // becomes Bold.
        Properties.Appearance.Font = new Font(Properties.Appearance.Font, Properties.Appearance.Font.Style & ~FontStyle.Underline);
        Properties.Appearance.Options.UseFont = true;
    }
}
