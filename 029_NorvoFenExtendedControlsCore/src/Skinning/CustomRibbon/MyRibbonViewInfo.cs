namespace NorvoFen.ExtendedControls.Core.Skinning.CustomRibbon;

/// <summary>
/// Ribbon view info that swaps in custom item, panel and page header view infos.
/// </summary>
public class MyRibbonViewInfo : RibbonViewInfo
{
    #region ctor

    public MyRibbonViewInfo(RibbonControl ribbon) : base(ribbon)
    {
    }

    #endregion

    #region methods

    protected override RibbonItemViewInfoCalculator CreateItemCalculator()
    {
        return new MyRibbonItemViewInfoCalculator(this);
    }

    /// <summary>
    /// Panel and header view infos stay stock in design mode so the Designer keeps the form's part
    /// controls.
    /// </summary>
    protected override RibbonPanelViewInfo CreatePanelInfo()
    {
        //ref: https://supportcenter.devexpress.com/ticket/details/a4114

        //Hack: For some reason the Designer removes all part controls of the form after
        //ribbonControl.StatusBar is set if the app starts in design mode or if it
        //is set with a custom RibbonStatusBarViewInfo; see https://www.devexpress.com/Support/Question/Details/Q312062
        if (DesignModeHelper.IsDesignMode)
            return base.CreatePanelInfo();

        return new MyRibbonPanelViewInfo(this);
    }

    protected override RibbonPageHeaderViewInfo CreateHeaderInfo()
    {
        //ref: https://supportcenter.devexpress.com/ticket/details/a4114
        //Hack: For some reason the Designer removes all part controls of the form after
        //ribbonControl.StatusBar is set if the app starts in design mode or if it
        //is set with a custom RibbonStatusBarViewInfo; see https://www.devexpress.com/Support/Question/Details/Q312062
        if (DesignModeHelper.IsDesignMode)
            return base.CreateHeaderInfo();

        return new MyRibbonPageHeaderViewInfo(this);
    }

    #endregion
}
