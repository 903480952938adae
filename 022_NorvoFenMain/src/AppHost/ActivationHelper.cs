using System.Windows.Forms;

namespace NorvoFen.Main.AppHost
{
    /// <summary>Brings a window of the program to the front, e.g. a dialog that opened behind another window.</summary>
    public static class ActivationHelper
    {
        /// <summary>Restores the form when it is minimized, then shows it in front and gives it the focus; a closed form is left alone.</summary>
        public static void Activate(Form form)
        {
            if (form == null || form.IsDisposed) return;

            if (form.WindowState == FormWindowState.Minimized) form.WindowState = FormWindowState.Normal;
            form.BringToFront();
            form.Activate();
        }
    }
}
