using System.Drawing;
using System.Windows.Forms;

namespace NorvoFen.Main.Project.Configuration
{
    /// <summary>
    /// The strip at the top of the dialogs of global elements (breadcrumb, search field, the
    /// freeware link, the web fonts): what is set here applies to all pages of the website.
    /// </summary>
    public class GlobalElementInfoControl : UserControl
    {
        public GlobalElementInfoControl()
        {
            Controls.Add(new Label
            {
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleLeft,
                Padding = new Padding(10, 0, 10, 0),
                AutoEllipsis = true,
                Text = "\u24D8 Dies ist ein globales Element: Die Einstellungen gelten für alle Seiten der Website."
            });
        }
    }
}
