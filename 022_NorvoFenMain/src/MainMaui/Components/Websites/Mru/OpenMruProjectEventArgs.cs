/*
 * Carries the MRU project the user chose to open.
 */
using NorvoFen.Main.Project.Creation;

namespace NorvoFen.Main.MainMaui.Components.Websites.Mru;

public sealed class OpenMruProjectEventArgs : EventArgs
{
    public required MruProjectInfo3 ProjectToOpen { get; init; }
}
