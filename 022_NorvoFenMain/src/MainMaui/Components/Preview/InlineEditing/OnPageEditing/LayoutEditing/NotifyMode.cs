/*
 * Two notification modes for layout editing: Normal and Live.
 */
namespace NorvoFen.Main.MainMaui.Components.Preview.InlineEditing.OnPageEditing.LayoutEditing;

public enum NotifyMode
{
    Normal,
    Live
}
