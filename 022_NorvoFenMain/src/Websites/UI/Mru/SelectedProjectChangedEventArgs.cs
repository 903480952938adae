/*
 * Carries the newly selected project, null when no card is selected.
 */
using System;

namespace NorvoFen.Main.Websites.UI.Mru;

public sealed class SelectedProjectChangedEventArgs
	: EventArgs
{
	public MruProjectInfoModel? NewSelectedProject { get; set; }
}
