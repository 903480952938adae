using System.Drawing;

namespace NorvoFen.ExtendedControls.Core.Specialized.GeneralChildTabHeaderControl
{
    /// <summary>
    /// Background and bottom line colours of a child tab header strip; main form tabs and in-dialog
    /// tabs each provide their own.
    /// </summary>
    public interface IMyGeneralChildTabHeaderCoreControlAppearanceInfos
    {
        Color BackgroundColor { get; }

        Color LineColorUnselected { get; }
    }
}
