/*
 * Progress bar that uses the dialog control font after creation and a zero default margin.
 */
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomProgressBar.Normal;

public class MyProgressBarControl : ProgressBarControl
{
    protected override void OnCreateControl()
    {
        base.OnCreateControl();
        Font = ProducerSkinManager.Instance.Common.DialogNormalControlFont;
    }

    #region props

    protected override Padding DefaultMargin => new Padding(0, 0, 0, 0);

    #endregion
}
