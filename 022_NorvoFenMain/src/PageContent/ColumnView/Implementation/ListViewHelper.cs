/*
 * Hides a ListView's horizontal scroll bar by calling the Win32 ShowScrollBar function on the
 * list's window handle.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace NorvoFen.Main.PageContent.ColumnView.Implementation
{
    public static class ListViewHelper
    {
        [DllImport("user32", EntryPoint = "ShowScrollBar")]
        private static extern long ShowScrollBar(nint hwnd, int wBar, int bShow);

        /// <summary>
        /// The Win32 SB_HORZ value, which selects the horizontal scroll bar.
        /// </summary>
        private const int SbHorz = 0;

        public static void HideHorizontalScrollBar(ListView listView)
        {
            // A show flag of 0 hides the bar; reading Handle creates the window handle if it does
            // not exist yet.
            ShowScrollBar(listView.Handle, SbHorz, 0);
        }
    }
}
