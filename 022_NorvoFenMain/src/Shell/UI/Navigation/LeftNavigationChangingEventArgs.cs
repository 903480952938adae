/*
 * Arguments for NavigationChanging; a handler sets the inherited Cancel flag to keep Current
 * active instead of switching to Newly.
 */
using System.ComponentModel;

namespace NorvoFen.Main.Shell.UI.Navigation
{
    public sealed class LeftNavigationChangingEventArgs : CancelEventArgs
    {
        public LeftNavigationChangingEventArgs(MenuItemKind current, MenuItemKind newly)
        {
            this.Current = current;
            this.Newly = newly;
        }

        public MenuItemKind Current { get; }

        public MenuItemKind Newly { get; }
    }
}
