/*
 * Maps each picture color mode to its background color, reading the current skin each time it is
 * called. Manual mode yields Color.Transparent.
 */
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
namespace NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox;

public static class MySimpleSvgPictureColorModeHelper
{
    public static Color GetBackColor(this MySimpleSvgPictureColorMode mode)
    {
        switch (mode)
        {
            case MySimpleSvgPictureColorMode.Manual:
                return Color.Transparent;
            case MySimpleSvgPictureColorMode.DialogNormal:
                return ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogBackgroundColor;
            case MySimpleSvgPictureColorMode.MainFormLeftSideTab:
                return ProducerSkinManager.Instance.CurrentSkin.MainFormTabsAppearanceInfos.BackgroundColor;
            case MySimpleSvgPictureColorMode.DialogFooter:
                return ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogFooterBackgroundColor;
            default:
                // An undefined enum value, such as one cast from an integer, throws instead of
                // returning a color.
                throw new ArgumentOutOfRangeException();
        }
    }
}
