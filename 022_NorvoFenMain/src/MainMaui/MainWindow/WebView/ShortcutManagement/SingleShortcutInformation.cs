/*
 * Immutable description of one keyboard shortcut: the key, which of Shift, Control and Alt it
 * requires, the action run with a CoreWebView2, and where it may be processed.
 */
using System;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;

namespace NorvoFen.Main.MainMaui.MainWindow.WebView.ShortcutManagement
{
    public sealed class SingleShortcutInformation
    {
        public Keys KeyCode
        {
            get;
            init;
        }

        public bool NeedShift
        {
            get;
            init;
        }

        public bool NeedControl
        {
            get;
            init;
        }

        public bool NeedAlt
        {
            get;
            init;
        }

        /// <summary>
        /// Stays null when an initializer does not set it.
        /// </summary>
        public Action<CoreWebView2> Action
        {
            get;
            init;
        }

        public ShortcutProcessingMode ProcessWhere
        {
            get;
            init;
        }
    }
}
