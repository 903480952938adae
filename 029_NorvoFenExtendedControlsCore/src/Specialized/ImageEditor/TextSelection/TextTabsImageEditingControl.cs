/*
 * A text-tabs control whose base receives fresh MyTextTabsDimensions in the designer and otherwise
 * the current skin's image-editing tab dimensions, read once at construction.
 */
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.Specialized.TextTabs;

namespace NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.TextSelection
{
    public class TextTabsImageEditingControl : TextTabsBaseControl
    {
        public TextTabsImageEditingControl()
            : base(DesignModeHelper.IsDesignMode ? new MyTextTabsDimensions() : ProducerSkinManager.Instance.CurrentSkin.TextTabsImageEditingDimensions)
        {
        }
    }
}
