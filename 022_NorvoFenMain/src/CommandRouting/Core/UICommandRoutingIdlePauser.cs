/*
 * Pauses the routing engine's idle UI updates while an instance is alive: the constructor
 * remembers the current pause setting and turns pausing on, and disposal or finalization puts the
 * remembered setting back, so nested pausers ended in reverse order keep pausing on until the
 * outermost one ends.
 */
using System;

namespace NorvoFen.Main.CommandRouting.Core;

/// <summary>
/// Temporarily disables the UI command routing idle loop.
/// </summary>
internal sealed class UICommandRoutingIdlePauser : IDisposable
{
    private readonly bool _p;

    public UICommandRoutingIdlePauser()
    {
        _p = UICommandRoutingEngine.Current.PauseAllIdleProcessing;

        UICommandRoutingEngine.Current.PauseAllIdleProcessing = true;
    }

    void IDisposable.Dispose()
    {
        GC.SuppressFinalize(this);
        doDispose();
    }

    ~UICommandRoutingIdlePauser()
    {
        doDispose();
    }

    private void doDispose()
    {
        UICommandRoutingEngine.Current.PauseAllIdleProcessing = _p;
    }
}
