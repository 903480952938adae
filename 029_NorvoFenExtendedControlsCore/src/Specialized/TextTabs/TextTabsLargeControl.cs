/*
 * A tab strip preset with the current skin's large text tab dimensions; in design mode it receives
 * a fresh default MyTextTabsDimensions instead.
 */
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Specialized.TextTabs;

/// <summary>
///    Represents a large text tab control.
/// </summary>
public class TextTabsLargeControl : TextTabsBaseControl
{
    public TextTabsLargeControl() : base(
        DesignModeHelper.IsDesignMode
            ? new MyTextTabsDimensions()
            : ProducerSkinManager.Instance.CurrentSkin.TextTabsLargeDimensions)
    {
    }
}
