/*
 * Tab page locked to the current skin's dialog background color. The constructor gives that color
 * to the control and, outside design mode, to the page client appearance, which OnCreateControl
 * sets again. Whatever value is assigned, the BackColor override keeps it fixed.
 */
namespace NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl;

public class MyLazyHelperXtraTabPage : XtraTabPage
{
    /// <summary>
    /// Read once per page when the page is constructed, so a later skin change does not update an
    /// existing page.
    /// </summary>
    private readonly Color _bgColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogBackgroundColor;

    public MyLazyHelperXtraTabPage()
    {
        BackColor = _bgColor;
        if (!DesignModeHelper.IsDesignMode)
        {
            Appearance.PageClient.BackColor = _bgColor;
            Appearance.PageClient.Options.UseBackColor = true;
        }
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override Color BackColor
    {
        get { return _bgColor; }
        set
        {
            // The incoming value is discarded and the stored skin color is reapplied instead.
            base.BackColor = _bgColor;
        }
    }

    protected override void OnCreateControl()
    {
        base.OnCreateControl();
        if (!DesignModeHelper.IsDesignMode)
        {
            Appearance.PageClient.BackColor = _bgColor;
            Appearance.PageClient.Options.UseBackColor = true;
        }
    }
}
