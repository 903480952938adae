/*
 * Public MRU row; OrderPosition is its zero-based rank after sorting by date added.
 */
using System;

namespace NorvoFen.Main.MainMaui.Components.Pages.InsertNewPage.Mru;

public sealed class InsertNewPageMruEntryModel
{
	public int PageId { get; init; }

	public int OrderPosition { get; init; }

	public DateTime? LastUsed { get; init; }
}
