/*
 * Progress bar painter with no changes, given to the darker editor's registration.
 */
using DevExpress.XtraEditors.Drawing;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomProgressBar.DarkerMarquee;

public class MyDarkerMarqueeProgressBarPainter : ProgressBarPainter
{
    public MyDarkerMarqueeProgressBarPainter()
    {
    }
}
