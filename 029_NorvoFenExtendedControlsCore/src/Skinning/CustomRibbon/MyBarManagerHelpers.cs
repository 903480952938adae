/*
 * Lets the bar manager build view infos as usual, then overwrites five drawing constants with
 * values from the skin's dimension table.
 */
using DevExpress.Utils.DPI.Internal;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Utils;
using DevExpress.XtraBars.ViewInfo;
using DevExpress.XtraVerticalGrid;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomRibbon;

public class MyBarManagerHelpers : BarManagerHelpers
{
    public override CustomViewInfo CreateControlViewInfo(Control control, IScaleDpiProvider? dpiProvider = null)
    {
        // The base call does the whole setup. Only the five constants below change afterwards, so
        // every other constant keeps the library's value.
        var baseResult = base.CreateControlViewInfo(control, dpiProvider);
        
        baseResult.DrawParameters.Constants.BarControlFormBorderIndent = MyMainFormRibbonAppearanceInfos.DimensionInfos.BarControlFormBorderIndent;
        baseResult.DrawParameters.Constants.SubMenuGlyphHorzIndent = MyMainFormRibbonAppearanceInfos.DimensionInfos.SubMenuGlyphHorzIndent;
        baseResult.DrawParameters.Constants.SubMenuGlyphCaptionIndent = MyMainFormRibbonAppearanceInfos.DimensionInfos.SubMenuGlyphCaptionIndent;
        baseResult.DrawParameters.Constants.SubMenuHorzRightIndent = MyMainFormRibbonAppearanceInfos.DimensionInfos.SubMenuHorzRightIndent;
        // SubMenuArrowWidth is -9 in the dimension table, and that negative value is passed
        // through unchanged.
        baseResult.DrawParameters.Constants.SubMenuArrowWidth = MyMainFormRibbonAppearanceInfos.DimensionInfos.SubMenuArrowWidth;
        
        return baseResult;
    }

    /// <summary>
    /// Receives the manager that MyRibbonBarManager's Helper property passes in.
    /// </summary>
    public MyBarManagerHelpers(BarManager manager) : base(manager)
    {
    }
}
