namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.InlineEditing;

/// <summary>
/// How the main window's preview shows the open page. The callers name the same state by several names
/// (design view with the inline editor, text view without the layout, plain preview, no preview), so the
/// further names are aliases of these four.
/// </summary>
public enum MainWindowInlineEditingMode
{
    /// <summary>The page as designed, with the inline editor.</summary>
    InlineEditing = 0,

    /// <summary>The page's content without the layout (wireframe, text view).</summary>
    DarstellungOhneLayout = 1,

    /// <summary>The page as designed, without the inline editor.</summary>
    InlinePreviewActive = 2,

    /// <summary>No preview at all; its cached pages are dropped.</summary>
    HideWholePreviewAndClearCache = 3,

    InlineEditorActive = InlineEditing,
    ShowPreviewArea = InlineEditing,
    Text = DarstellungOhneLayout,
    Wireframe = DarstellungOhneLayout,
    WireframeMode = DarstellungOhneLayout,
}
