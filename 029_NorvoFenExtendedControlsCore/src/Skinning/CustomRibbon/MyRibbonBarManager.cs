/*
 * A ribbon bar manager that turns on full menus and turns off menu animation at run time, and that
 * supplies the custom bar manager helpers.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Utils;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomRibbon;

public class MyRibbonBarManager : RibbonBarManager
{
    public MyRibbonBarManager(RibbonControl? ribbon)
        : base(ribbon)
    {
    }

    protected override void OnLoaded()
    {
        base.OnLoaded();

        if (!DesignModeHelper.IsDesignMode)
        {
            ShowFullMenus = true;
            MenuAnimationType = AnimationType.None;
        }
    }

    /// <summary>
    /// A new helper is created on every read of this property.
    /// </summary>
    protected override BarManagerHelpers Helper => new MyBarManagerHelpers(this);
}
