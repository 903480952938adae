/*
 * Carries the result of a completed navigation change: previous and current item, whether it is
 * the first-render report, and its cause.
 */
namespace NorvoFen.Main.Shell.UI.Navigation
{
    public sealed class LeftNavigationChangedEventArgs : EventArgs
    {
        public LeftNavigationChangedEventArgs(
            bool isFirstCall,
            MenuItemKind? previous,
            MenuItemKind current,
            MenuChangeMode menuChangeMode)
        {
            this.IsFirstCall = isFirstCall;
            this.MenuChangeMode = menuChangeMode;
            this.Previous = previous;
            this.Current = current;
        }

        public bool IsFirstCall { get; }

        public MenuChangeMode MenuChangeMode { get; }

        /// <summary>
        /// Null for the first-render report, where no earlier item exists.
        /// </summary>
        public MenuItemKind? Previous { get; }

        public MenuItemKind Current { get; }
    }
}
