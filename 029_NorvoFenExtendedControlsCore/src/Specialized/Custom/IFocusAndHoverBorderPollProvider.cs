using System.Windows.Forms;

namespace NorvoFen.ExtendedControls.Core.Specialized.Custom;

/// <summary>
/// A control whose focus the border enabler cannot see from the control alone (e.g. a hosted
/// editor), so the enabler polls <see cref="HasFocus"/>.
/// </summary>
public interface IFocusAndHoverBorderPollProvider
{
    Control Control { get; }

    bool HasFocus { get; }
}
