using System;

namespace NorvoFen.Main.Pages.UI.Select.Content;

/// <summary>
/// Event args for PageSelectPageTreeSelectedPageChangedEventArgs.
/// </summary>
public sealed class PageSelectPageTreeSelectedPageChangedEventArgs : EventArgs
{
	/// <summary>
	/// Page Id of the selected node, or 0 if none.
	/// </summary>
	public required int SelectedPageId { get; init; }
}
