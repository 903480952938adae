namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.InlineEditing;

/// <summary>
/// How the main window shows a project's pages: with the layout and the editing on the page, or
/// as a plain view without the layout (wireframe). The window's versions name the two modes
/// differently; the names of one mode share its value.
/// </summary>
public enum MainWindowInlineEditingMode
{
    InlineEditing = 0,
    InlineEditorActive = InlineEditing,
    ShowPreviewArea = InlineEditing,

    DarstellungOhneLayout = 1,
    Text = DarstellungOhneLayout,
    InlinePreviewActive = DarstellungOhneLayout,
    HideWholePreviewAndClearCache = DarstellungOhneLayout
}
