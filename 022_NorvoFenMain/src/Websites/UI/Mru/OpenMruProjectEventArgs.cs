/*
 * Carries the MRU project the user asked to open.
 */
using System;

namespace NorvoFen.Main.Websites.UI.Mru;

public sealed class OpenMruProjectEventArgs
	: EventArgs
{
	public required MruProjectInfoModel ProjectToOpen { get; init; }
}
