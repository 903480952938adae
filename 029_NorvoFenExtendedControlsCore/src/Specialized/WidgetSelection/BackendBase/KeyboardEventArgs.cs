/*
 * Immutable event data carrying one key plus the Control, Shift and Alt states, raised for keys
 * the search box forwards.
 */
namespace NorvoFen.ExtendedControls.Core.Specialized.WidgetSelection.BackendBase;

internal sealed class KeyboardEventArgs(Keys key, bool control, bool shift, bool alt) : EventArgs
{
    public Keys Key { get; } = key;
    public bool Control { get; } = control;
    public bool Shift { get; } = shift;
    public bool Alt { get; } = alt;
}
