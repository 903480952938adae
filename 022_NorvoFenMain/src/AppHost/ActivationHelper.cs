using System.Windows.Forms;

namespace NorvoFen.Main.AppHost;

/// <summary>Brings a window of the program to the front (e.g. a dialog that opened behind another window).</summary>
public static class ActivationHelper
{
    /// <summary>Restores the window when it is minimized and activates it; nothing for no window or a closed one.</summary>
    public static void Activate(Form? form)
    {
        if (form == null || form.IsDisposed) return;
        if (form.WindowState == FormWindowState.Minimized) form.WindowState = FormWindowState.Normal;
        form.BringToFront();
        form.Activate();
    }
}
