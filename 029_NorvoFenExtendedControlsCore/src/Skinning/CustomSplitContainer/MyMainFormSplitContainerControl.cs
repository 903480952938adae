/*
 * Split container that swaps in its own view info, its own panel type and a group painter tied to
 * the skin element "ZetaMainWindowGroupPanel1". In design mode the view info and painter fall back
 * to the base ones. After the control is created, its appearance font is set to the shared dialog
 * font.
 */
namespace NorvoFen.ExtendedControls.Core.Skinning.CustomSplitContainer;

public class MyMainFormSplitContainerControl : SplitContainerControl
{
    protected override void OnCreateControl()
    {
        base.OnCreateControl();
        ViewInfo.Appearance.Font = ProducerSkinManager.Instance.Common.DialogNormalControlFont;
    }

    protected override SplitContainerViewInfo CreateContainerInfo()
    {
        if (DesignModeHelper.IsDesignMode)
        {
            return base.CreateContainerInfo();
        }

        return new MyMainFormSplitContainerViewInfo(this);
    }

    protected override ObjectPainter CreatePainter()
    {
        if (DesignModeHelper.IsDesignMode)
        {
            return base.CreatePainter();
        }

        return new MyMainFormSplitSkinGroupObjectPainter(this, LookAndFeel.ActiveLookAndFeel, "ZetaMainWindowGroupPanel1");
    }

    protected override SplitGroupPanel CreatePanel()
    {
        // Unlike the view info and the painter, panels are replaced even in design mode.
        return new MyMainFormSplitGroupPanel(this);
    }
}
