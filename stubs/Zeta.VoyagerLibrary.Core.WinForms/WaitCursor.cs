// Stand-in for Zeta.VoyagerLibrary.Core.WinForms.Common.WaitCursor of the maker's library (written
// from its callers): shows the wait cursor (on a control, or application-wide) until disposed.
using System.Windows.Forms;

namespace Zeta.VoyagerLibrary.Core.WinForms.Common;

/// <summary>
/// How a wait cursor shows. The callers name the options in many ways; the names that lock a
/// control also disable it while the cursor shows, all others show only the cursor.
/// </summary>
public enum WaitCursorOption
{
    None = 0,
    ShortSleep = None,
    Wait = None,
    WithHourglassVisual = None,
    UseHourglassCursor = None,
    UseFadeInAndFadeOut = None,
    CoverRegion = None,
    Inside = None,
    DoesNotEnableControlAfter = None,

    /// <summary>Also disables the control while the cursor shows.</summary>
    InstanceControlEnabled = 1,
    LockControl = InstanceControlEnabled,
    BlockCarateUpdating = InstanceControlEnabled,
    ForAllControlsOfParentForm = InstanceControlEnabled,
}

public sealed class WaitCursor : IDisposable
{
    private readonly Control? _control;
    private readonly Cursor? _previousCursor;
    private readonly bool _previousUseWaitCursor;
    private readonly bool _disableControl;

    public WaitCursor()
        : this(null, WaitCursorOption.None)
    {
    }

    public WaitCursor(WaitCursorOption option)
        : this(null, option)
    {
    }

    public WaitCursor(Control? control)
        : this(control, WaitCursorOption.None)
    {
    }

    /// <summary>On the window when it is a control, else application-wide.</summary>
    public WaitCursor(IWin32Window? owner)
        : this(owner as Control, WaitCursorOption.None)
    {
    }

    public WaitCursor(Control? control, WaitCursorOption option)
    {
        _control = control;
        _disableControl = option == WaitCursorOption.InstanceControlEnabled && control != null;
        if (control is { IsDisposed: false })
        {
            _previousCursor = control.Cursor;
            control.Cursor = Cursors.WaitCursor;
            if (_disableControl) control.Enabled = false;
        }
        else
        {
            _previousUseWaitCursor = Application.UseWaitCursor;
            Application.UseWaitCursor = true;
        }

        Cursor.Current = Cursors.WaitCursor;
    }

    public void Dispose()
    {
        if (_control is { IsDisposed: false })
        {
            _control.Cursor = _previousCursor ?? Cursors.Default;
            if (_disableControl) _control.Enabled = true;
        }
        else if (_control == null)
        {
            Application.UseWaitCursor = _previousUseWaitCursor;
        }

        Cursor.Current = Cursors.Default;
    }
}
