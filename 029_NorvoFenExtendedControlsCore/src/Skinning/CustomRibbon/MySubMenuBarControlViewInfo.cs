/*
 * Sub-menu view info that the custom paint style registers for SubMenuBarControl; its glyph width
 * is the base result.
 */
using NorvoFen.ExtendedControls.Core.Skinning.CustomBar;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomRibbon;

public class MySubMenuBarControlViewInfo(BarManager manager, BarDrawParameters parameters, CustomControl bar)
    : SubMenuBarControlViewInfo(manager, parameters, bar)
{
    #region methods

    public override int CalcGlyphWidth(int glyphWidth)
    {
        return base.CalcGlyphWidth(glyphWidth);
    }

    #endregion
}
