namespace NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.BackendBase;

/// <summary>
/// Prevents adding the same key twice when holding a key long.
/// Why? This is due to the behaviour of keys: KeyDown, KeyPress (when 
/// clicking key long, KeyDown/KeyPress-combo is invoked multiple times) and KeyUp.
/// </summary>
internal class KeyTwicePressPreventer
{
    private Keys _currentKeyboardState;

    private DateTime _date;

    /// <summary>
    /// A key counts as too fast only when it equals the last recorded key and comes within the
    /// system keyboard delay, with at least 100 milliseconds.
    /// </summary>
    public bool WasPressedTooFast(Keys keys)
    {
        DateTime dateNow = DateTime.Now;
        if (_currentKeyboardState == keys)
        {
            return ((dateNow - _date).TotalMilliseconds < Math.Max(100, (SystemInformation.KeyboardDelay + 1) * 250));
        }

        return false;
    }

    /// <summary>
    /// Must be called after a handled key, since WasPressedTooFast compares against the key and
    /// time stored here.
    /// </summary>
    public void RecordKey(Keys keys)
    {
        _currentKeyboardState = keys;
        _date = DateTime.Now;
    }
}
