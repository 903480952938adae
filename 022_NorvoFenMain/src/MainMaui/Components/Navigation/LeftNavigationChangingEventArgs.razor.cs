/*
 * Raised before the active item changes; a handler that sets the inherited Cancel keeps Current
 * and discards Newly.
 */
using System.ComponentModel;

namespace NorvoFen.Main.MainMaui.Components.Navigation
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
