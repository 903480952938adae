using System;
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.Main.AppHost;

namespace NorvoFen.Main.Tools
{
    /// <summary>
    /// Sizes of the program's windows relative to the main window.
    /// </summary>
    public static class ProducerFormHelper
    {
        /// <summary>
        /// Gives the form the main window's size times the factors (as a share of width and
        /// height) and centres it on the main window; without a main window the screen's working
        /// area is taken.
        /// </summary>
        public static void MakeSomewhatSmallerThanMainForm(this Form form, double widthFactor, double heightFactor)
        {
            if (form == null) return;

            Form mainForm = MainHost.Instance.ApplicationContext?.MainForm;
            Rectangle reference = mainForm is { Visible: true, WindowState: not FormWindowState.Minimized }
                ? mainForm.Bounds
                : Screen.FromControl(form).WorkingArea;

            var size = new Size(
                Math.Max(form.MinimumSize.Width, (int)(reference.Width * widthFactor)),
                Math.Max(form.MinimumSize.Height, (int)(reference.Height * heightFactor)));

            form.StartPosition = FormStartPosition.Manual;
            form.Bounds = new Rectangle(
                reference.Left + (reference.Width - size.Width) / 2,
                reference.Top + (reference.Height - size.Height) / 2,
                size.Width,
                size.Height);
        }
    }
}
