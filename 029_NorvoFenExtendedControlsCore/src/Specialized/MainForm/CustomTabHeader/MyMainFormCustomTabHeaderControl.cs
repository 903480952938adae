/*
 * A main-form tab header that gives the general tab header control its sizes and colors. The
 * dimensions are rebuilt for this control on every read, and the appearance comes from the current
 * skin's main-form tab colors.
 */
namespace NorvoFen.ExtendedControls.Core.Specialized.MainForm.CustomTabHeader;

using System.Windows.Forms;

using NorvoFen.ExtendedControls.Core.Specialized.GeneralChildTabHeaderControl;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

using MyColors = NorvoFen.ExtendedControls.Core.SkinningConfiguration.ProducerSkinManager;

public class MyMainFormCustomTabHeaderControl : MyGeneralChildTabHeaderControl
{
    internal override DimensionInfos DimensionInfos =>
        MyMainFormDimensionInfosHelper.GetDimensionInfos(this);

    /// <summary>
    /// The skin is looked up on every access, so after a skin change the next read returns the new
    /// colors.
    /// </summary>
    protected override IMyGeneralChildTabHeaderCoreControlAppearanceInfos AppearanceInfos =>
        MyColors.Instance.CurrentSkin.MainFormTabsAppearanceInfos;
}
