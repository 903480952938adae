/*
 * Changes the top and bottom content indent of bar control forms to the skin's value. Popup
 * containers and all other indents are left to the base class.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Controls;
using DevExpress.XtraBars.Forms;
using DevExpress.XtraBars.ViewInfo;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomRibbon;

public class MyControlFormViewInfo : ControlFormViewInfo
{
    public MyControlFormViewInfo(BarManager? manager, BarDrawParameters? parameters, ControlForm? controlForm)
        : base(manager, parameters, controlForm)
    {
    }

    protected override int CalcContentIndent(BarIndent indent)
    {
        // Popup container bars keep the library's indents on every side.
        if (ControlForm.ContainedControl is PopupContainerBarControl)
        {
            return base.CalcContentIndent(indent);
        }

        return indent switch
        {
            BarIndent.ContentTop or BarIndent.ContentBottom => MyMainFormRibbonAppearanceInfos.DimensionInfos.BarContentIndentTopAndBottom,
            _ => base.CalcContentIndent(indent),
        };
    }
}
