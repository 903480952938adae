// The image editor's appearance: the skin's tab header core colours (background and line), the
// two values the editor reads.
using NorvoFen.ExtendedControls.Core.SkinningConfiguration.Skins;
using NorvoFen.ExtendedControls.Core.Specialized.GeneralChildTabHeaderControl;

namespace NorvoFen.ExtendedControls.Core.SkinningConfiguration
{
    public static class ImageEditorAppearanceInfoExtensions
    {
        extension(ProducerSingleSkinInfoBase skin)
        {
            public MyGeneralChildTabHeaderCoreControlAppearanceInfos ImageEditorAppearanceInfo =>
                skin.GeneralChildTabHeaderCoreControlAppearanceInfos;
        }
    }
}
