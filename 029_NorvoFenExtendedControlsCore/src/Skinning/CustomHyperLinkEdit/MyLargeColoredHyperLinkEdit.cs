/*
 * Auto-width hyperlink edit that switches its view info to the skin's large dialog font once the
 * control is created.
 */
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit;

public class MyLargeColoredHyperLinkEdit: AutoWidthHyperLinkEdit
{
    protected override void OnCreateControl()
    {
        base.OnCreateControl();
        ViewInfo.Appearance.Font = ProducerSkinManager.Instance.Common.DialogLargeControlFont;
    }
}
