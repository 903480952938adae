namespace NorvoFen.ExtendedControls.Core.Skinning.CustomRibbon;

/// <summary>
/// Supplies the custom item calculator outside design mode only, for the same Designer reason as
/// the status bar.
/// </summary>
public class MyRibbonStatusBarViewInfo(RibbonStatusBar statusBar) : RibbonStatusBarViewInfo(statusBar)
{
    #region methods

    protected override RibbonItemViewInfoCalculator CreateItemCalculator()
    {
        //Hack: For some reason the Designer removes all part controls of the form after
        //ribbonControl.StatusBar is set if the app starts in design mode or if it
        //is set with a custom RibbonStatusBarViewInfo; see https://www.devexpress.com/Support/Question/Details/Q312062
        if (DesignModeHelper.IsDesignMode)
            return base.CreateItemCalculator();

        return new MyRibbonItemStatusBarViewInfoCalculator(this);
    }

    #endregion
}
