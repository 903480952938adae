/*
 * Draw parameters that the custom paint style puts in place of the base ones.
 */
namespace NorvoFen.ExtendedControls.Core.Skinning.CustomRibbon;

public class MySkinBarDrawParameters : SkinBarDrawParameters
{
    #region ctor

    public MySkinBarDrawParameters(BarManagerPaintStyle paintStyle) : base(paintStyle)
    {
    }

    #endregion
}
