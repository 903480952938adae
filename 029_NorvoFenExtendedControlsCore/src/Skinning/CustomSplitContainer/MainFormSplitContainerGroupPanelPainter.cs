/*
 * Paints a skinned group panel from the given provider and skin element name. Outside design mode
 * it swaps the border painter for MyMainFormSplitSkinGroupEmptyBorderPainter, built from the same
 * provider and element name, while the designer keeps the base border.
 */
using DevExpress.Skins;
using DevExpress.Utils.Drawing;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomSplitContainer;

public class MainFormSplitContainerGroupPanelPainter(IPanelControlOwner owner, ISkinProvider provider, string groupPanelSkinElementName)
    : SkinGroupObjectPainter(owner, provider, groupPanelSkinElementName)
{
    protected override ObjectPainter GetBorderPainter(ObjectInfoArgs? e)
    {
        if (DesignModeHelper.IsDesignMode)
        {
            return base.GetBorderPainter(e);
        }

        return new MyMainFormSplitSkinGroupEmptyBorderPainter(Provider, GroupPanelSkinElementName);
    }
}
