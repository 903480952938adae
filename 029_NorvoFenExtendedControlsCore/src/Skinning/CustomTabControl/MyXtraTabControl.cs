/*
 * Tab control that builds its pages through MyXtraTabPageCollection, so new pages are
 * MyXtraTabPage instances. After creation it applies the shared dialog font to both the control
 * and its page headers.
 */
namespace NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl;

public class MyXtraTabControl : XtraTabControl
{
    public static void MakeTabControlInvisible(XtraTabControl tabControl)
    {
    }

    protected override XtraTabPageCollection CreateTabCollection()
    {
        return new MyXtraTabPageCollection(this);
    }

    protected override void OnCreateControl()
    {
        base.OnCreateControl();
        MakeTabControlInvisible(this);
        Font = ProducerSkinManager.Instance.Common.DialogNormalControlFont;
        AppearancePage.Header.Font = ProducerSkinManager.Instance.Common.DialogNormalControlFont;
    }
}
