/*
 * Transparent, hit-testable link label that switches to the skin's small dialog font at
 * construction, except in the designer; the base class sets the link colours.
 */
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit;

public class MySmallTransparentHyperLinkEdit: HitTestTransparentLinkLabel
{
    protected override Padding DefaultMargin => new Padding(0, 3, 0, 3);

    public MySmallTransparentHyperLinkEdit()
    {
        if (!DesignModeHelper.IsDesignMode)
        {
            Font = ProducerSkinManager.Instance.Common.DialogSmallControlFont;
        }
    }
}
