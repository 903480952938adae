/*
 * Tabs of the preview top bar: inline editing, wireframe, or DarstellungDesign.
 */
namespace NorvoFen.Main.Preview.UI;

public enum PreviewTopMultiBarActiveViewTab
{
    InlineEditing,
    Wireframe,
    DarstellungDesign
}
