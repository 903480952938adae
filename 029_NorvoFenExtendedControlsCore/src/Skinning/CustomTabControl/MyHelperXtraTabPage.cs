namespace NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl;

/// <summary>
/// Page of a <see cref="MyHelperXtraTabControl"/>, in the skin's dialog background colour.
/// </summary>
public class MyHelperXtraTabPage : XtraTabPage
{
    public MyHelperXtraTabPage()
    {
        if (!DesignModeHelper.IsDesignMode)
        {
            var color = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogBackgroundColor;
            BackColor = color;
            Appearance.PageClient.BackColor = color;
            Appearance.PageClient.Options.UseBackColor = true;
        }
    }
}
