/*
 * Sets each trackbar's appearance font to the shared dialog control font from the skin manager
 * when the control is created.
 */
using DevExpress.XtraEditors;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomTrackBar;

public class MyTrackBarControl : TrackBarControl
{
    protected override void OnCreateControl()
    {
        base.OnCreateControl();

        this.ViewInfo.Appearance.Font = SkinningConfiguration.ProducerSkinManager.Instance.Common.DialogNormalControlFont;
        // The appearance uses the assigned font only while this flag is true.
        this.ViewInfo.Appearance.Options.UseFont = true;
    }
}
