/*
 * A sealed holder with settable background and unselected-line colors, which supplies the two
 * colors the general tab header appearance interface needs.
 */
using System.Drawing;

using NorvoFen.ExtendedControls.Core.Specialized.GeneralChildTabHeaderControl;

namespace NorvoFen.ExtendedControls.Core.Specialized.MainForm.CustomTabHeader;

public sealed class MyInDialogTabsAppearanceInfos : IMyGeneralChildTabHeaderCoreControlAppearanceInfos
{
    public Color BackgroundColor
    {
        get;
        set;
    }


    public Color LineColorUnselected
    {
        get;
        set;
    }
}
