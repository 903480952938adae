/*
 * The main-form tab colors. The background and unselected-line colors required by the general tab
 * header interface are settable, and the remaining colors are init-only.
 */
using System.Drawing;

using NorvoFen.ExtendedControls.Core.Specialized.GeneralChildTabHeaderControl;

namespace NorvoFen.ExtendedControls.Core.Specialized.MainForm.CustomTabHeader;

public class MyMainFormTabsAppearanceInfos : IMyGeneralChildTabHeaderCoreControlAppearanceInfos
{
    public Color EmptyAreaBackgroundColor
    {
        get;
        // An init-only property can be assigned only while the object is initialised, so it stays
        // fixed afterwards, unlike BackgroundColor and LineColorUnselected.
        init;
    }


    public Color BackgroundColor
    {
        get;
        set;
    }


    public Color LineColorUnselected
    {
        get;
        set;
    }


    public Color MainFormHeaderBoxTextColor
    {
        get;
        init;
    }


    public Color HeadlinePanelGearColorNormal
    {
        get;
        init;
    }


    public Color HeadlinePanelGearColorHover
    {
        get;
        init;
    }
}
