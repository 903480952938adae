/*
 * Carries the newly selected MRU project, or null when none is selected.
 */
using NorvoFen.Main.Project.Creation;

namespace NorvoFen.Main.MainMaui.Components.Websites.Mru;

public sealed class SelectedProjectChangedEventArgs : EventArgs
{
    public MruProjectInfo3? NewSelectedProject { get; set; }
}
