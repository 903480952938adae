namespace NorvoFen.Main.Layout.DeveloperMode.Helper;

/// <remarks>
/// Hilft bei einem kurzzeitigen Ausschalten des Developer-Modes.
/// </remarks>
internal sealed class DeveloperModePauser: IDisposable
{
    private readonly bool _p;

    /// <summary>
    /// Pauses watchers for a using block and restores the previous pause state when disposed.
    /// </summary>
    public DeveloperModePauser()
    {
        this._p = DeveloperModeMainManager.Instance.PauseAllWatchers; // save current state
        DeveloperModeMainManager.Instance.PauseAllWatchers = true;
    }

    void IDisposable.Dispose()
    {
        GC.SuppressFinalize(this);
        this.doDispose();
    }

    ~DeveloperModePauser() => doDispose();

    private void doDispose()
    {
        DeveloperModeMainManager.Instance.PauseAllWatchers = this._p; // restore

        // Rebinds only when this was the outermost pause, so nested pausers do not rebind early.
        if (!this._p) // since now unpaused and was running before: rebinding
        {
            DeveloperModeMainManager.Instance.ReBindIfRunning();
        }
    }
}
