/*
 * A popup container that takes the skin's dialog font on creation. At runtime it paints through a
 * custom skin painter that uses a named skin element. GetSubControl exposes the base sub control.
 */
using DevExpress.Skins;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Controls;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
namespace NorvoFen.ExtendedControls.Core.Skinning.CustomPopupContainer;

public class MyPopupControlContainer : PopupControlContainer
{
    protected override void OnCreateControl()
    {
        base.OnCreateControl();
        Font = ProducerSkinManager.Instance.Common.DialogNormalControlFont;
    }

    public new PopupContainerBarControl GetSubControl() => base.SubControl;

    protected override GroupObjectInfoArgs CreateViewInfo()
    {
        return base.CreateViewInfo();
    }

    protected override ObjectPainter CreatePainter()
    {
        // In design mode the default painter is kept.
        if (DesignModeHelper.IsDesignMode)
            return base.CreatePainter();
            
        return new MyControlSkinPainter(this, LookAndFeel, "TordaNexControlContainerGroupPanel");
    }
}
