using System;
using System.Windows.Forms;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeGui;
using Zeta.VoyagerLibrary.Core.WinForms.Common;

namespace NorvoFen.Main.Main.RightPreviewing.Helper;

/// <summary>
/// Reiht die übergebene Aktion in die IdleQueue ein, die sie nicht-blockierend im UI-Thread des Haupt-Window-Handles ausführt.
/// </summary>
public static class IdleQueueWebViewDispatcher
{
    /// <summary>
    /// Queues the action instead of running it; throws InvalidOperationException when neither the
    /// given form nor the main form is usable, so callers see a missing window at once rather than
    /// a silently dropped action.
    /// </summary>
    public static void DoRunAction(Action action,
                                   System.Windows.Forms.Form? alternativeParentForm = null)
    {
        // 1) Kandidatenliste: Starte mit dem alternativen Fenster (falls angegeben), ansonsten nur MainForm.
        System.Windows.Forms.Form? anchor = alternativeParentForm is { IsHandleCreated: true, IsDisposed: false }
            ? alternativeParentForm
            : MainHost.Instance.ApplicationContext?.MainForm;

        // A form without a handle or already disposed cannot marshal calls onto its UI thread, so
        // it is rejected here before anything is queued.
        if (anchor is not null && anchor.IsHandleCreated && !anchor.IsDisposed)
        {
            // Der MainIdleQueueProcessor ruft diese Aktion nicht-blockierend im UI-Thread von `anchor` auf.
            MainHost.Instance.IdleQueueProcessor.Add(
                nameof(IdleQueueWebViewDispatcher) + "." + nameof(DoRunAction),
                () => FormHelper.InvokeNonBlockingOnUiThread(anchor, action));
        }
        else
        {
            throw new InvalidOperationException("Fenster ist NULL, konnte nicht ermittelt werden, oder ist nicht (mehr) verfügbar.");
        }
    }
}
