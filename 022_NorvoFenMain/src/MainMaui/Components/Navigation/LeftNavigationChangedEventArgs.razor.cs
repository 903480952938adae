/*
 * Describes a finished left navigation change: the previous and new item, whether a click or code
 * caused it, and whether it is the first-render report, whose Previous is null.
 */
using System;

namespace NorvoFen.Main.MainMaui.Components.Navigation
{
	public sealed class LeftNavigationChangedEventArgs : EventArgs
	{
		public LeftNavigationChangedEventArgs(bool isFirstCall, MenuItemKind? previous, MenuItemKind current, MenuChangeMode menuChangeMode)
		{
			this.IsFirstCall = isFirstCall;
			this.MenuChangeMode = menuChangeMode;
			this.Previous = previous;
			this.Current = current;
		}

		public bool IsFirstCall { get; }
		public MenuChangeMode MenuChangeMode { get; }
		public MenuItemKind? Previous { get; }
		public MenuItemKind Current { get; }
	}
}
