/*
 * Marquee progress bar that takes the skin manager's dialog control font after creation and has a
 * zero default margin.
 */
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomProgressBar.Normal;

public class MyMarqueeProgressBarControl : MarqueeProgressBarControl
{
    protected override void OnCreateControl()
    {
        base.OnCreateControl();
        // Assigned after the base call, so this font is the one left in place.
        Font = ProducerSkinManager.Instance.Common.DialogNormalControlFont;
    }

    #region props

    //ref: https://supportcenter.devexpress.com/ticket/details/t531648/propertygridcontrol-add-unnecessary-white-border-around
    protected override Padding DefaultMargin => new Padding(0, 0, 0, 0);

    #endregion
}
