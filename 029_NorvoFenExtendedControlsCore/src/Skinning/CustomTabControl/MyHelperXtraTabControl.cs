namespace NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl;

/// <summary>
/// Page holder of the arrow dialogs: the pages show no tab headers (a
/// MyArrowImageListBoxControl bound to it navigates them) and are dialog-coloured
/// <see cref="MyHelperXtraTabPage"/>s.
/// </summary>
public class MyHelperXtraTabControl : XtraTabControl
{
    public MyHelperXtraTabControl()
    {
        ShowTabHeader = DefaultBoolean.False;
        BorderStyle = BorderStyles.NoBorder;
        BorderStylePage = BorderStyles.NoBorder;
    }

    protected override XtraTabPageCollection CreateTabCollection()
    {
        return new MyHelperXtraTabPageCollection(this);
    }

    protected override void OnCreateControl()
    {
        base.OnCreateControl();
        if (!DesignModeHelper.IsDesignMode)
        {
            Font = ProducerSkinManager.Instance.Common.DialogNormalControlFont;
            AppearancePage.Header.Font = ProducerSkinManager.Instance.Common.DialogNormalControlFont;
        }
    }
}
