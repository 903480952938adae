/*
 * View info for the darker marquee bar whose only change is the skin border painter, which takes
 * darker border elements in the direction of the bar.
 */
namespace NorvoFen.ExtendedControls.Core.Skinning.CustomProgressBar.DarkerMarquee;

public class MyDarkerMarqueeProgressBarEditViewInfo : MarqueeProgressBarViewInfo
{
    #region ctor

    public MyDarkerMarqueeProgressBarEditViewInfo(RepositoryItem item) : base(item)
    {
    }

    #endregion

    #region methods

    /// <summary>
    /// Any ProgressKind other than Horizontal builds the painter with horz set to false.
    /// </summary>
    protected override BorderPainter GetDefaultSkinBorderPainter(ISkinProvider provider)
    {
        return Item.ProgressKind == ProgressKind.Horizontal
            ? new MyDarkerSkinProgressBorderPainter(provider, true)
            : new MyDarkerSkinProgressBorderPainter(provider, false);
    }

    #endregion
}
