using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;

namespace NorvoFen.ExtendedControls.Core
{
    /// <summary>
    /// Closes an open popup menu when the program loses the focus or a mouse button is pressed
    /// outside the menu: clicks into a browser control (a window of another process) or into
    /// another program do not reach the menu, which would otherwise stay open. Created once per
    /// menu; it lives as long as the menu.
    /// </summary>
    public sealed class PopupMenuCloseHelper
    {
        /// <summary>How often the open menu checks focus and mouse.</summary>
        private const int CheckIntervalMilliseconds = 100;

        private readonly PopupMenu _menu;
        private Timer _timer;

        public PopupMenuCloseHelper(PopupMenu menu)
        {
            _menu = menu ?? throw new ArgumentNullException(nameof(menu));
            _menu.Popup += menu_Popup;
            _menu.CloseUp += menu_CloseUp;
            _menu.Disposed += (_, _) => stop();
        }

        private void menu_Popup(object sender, EventArgs e)
        {
            _timer ??= createTimer();
            _timer.Start();
        }

        private void menu_CloseUp(object sender, EventArgs e) => stop();

        private Timer createTimer()
        {
            var timer = new Timer { Interval = CheckIntervalMilliseconds };
            timer.Tick += (_, _) =>
            {
                if (!_menu.Visible)
                {
                    stop();
                }
                else if (ShouldClose(Form.ActiveForm != null, Control.MouseButtons, Control.MousePosition, _menu.Control?.Bounds ?? Rectangle.Empty))
                {
                    stop();
                    _menu.HidePopup();
                }
            };
            return timer;
        }

        /// <summary>
        /// Whether an open menu is to be closed: the program has no active window any more, or a
        /// mouse button is down at a screen point outside the menu's bounds.
        /// </summary>
        public static bool ShouldClose(bool programActive, MouseButtons buttons, Point mousePosition, Rectangle menuBounds)
        {
            return !programActive || (buttons != MouseButtons.None && !menuBounds.Contains(mousePosition));
        }

        private void stop() => _timer?.Stop();
    }
}
