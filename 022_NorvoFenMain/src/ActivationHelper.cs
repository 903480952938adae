using System.Windows.Forms;

namespace NorvoFen.Main;

/// <summary>
/// Brings a window of the program to the front: restored when minimized, then activated.
/// </summary>
internal static class ActivationHelper
{
    public static void Activate(Form form)
    {
        if (form == null || form.IsDisposed) return;

        if (form.WindowState == FormWindowState.Minimized)
        {
            form.WindowState = FormWindowState.Normal;
        }

        if (!form.Visible)
        {
            form.Show();
        }

        form.BringToFront();
        form.Activate();
    }
}
