/*
 * A tab strip preset with the current skin's small text tab dimensions; in design mode it receives
 * a fresh default MyTextTabsDimensions instead.
 */
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Specialized.TextTabs;

/// <summary>
///    Represents a small text tab control.
/// </summary>
public class TextTabsSmallControl : TextTabsBaseControl
{
    public TextTabsSmallControl() : base(
        DesignModeHelper.IsDesignMode
            ? new MyTextTabsDimensions()
            : ProducerSkinManager.Instance.CurrentSkin.TextTabsSmallDimensions)
    {
    }
}
