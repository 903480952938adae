/*
 * Popup container control that, once its base creation has run, sets the font of its view
 * appearance to the dialog control font of the current skin manager.
 */
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomPopupContainer;

/// <summary>
/// A PopupContainerControl for sample
/// </summary>
public class MyPopupContainerControl : PopupContainerControl
{
    protected override void OnCreateControl()
    {
        base.OnCreateControl();

        //ref: https://supportcenter.devexpress.com/ticket/details/t831852
        ViewInfo.Appearance.Font = ProducerSkinManager.Instance.Common.DialogNormalControlFont;
    }
}
