using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;

/// <summary>
/// Content user control of a dialog: dialog background colour and dialog font from the skin.
/// </summary>
public class MyUserControl : DevExpressXtraUserControlBase
{
    protected override void OnCreateControl()
    {
        base.OnCreateControl();

        if (!DesignModeHelper.IsDesignMode)
        {
            BackColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogBackgroundColor;
            Appearance.Font = ProducerSkinManager.Instance.Common.DialogNormalControlFont;
        }
    }
}
