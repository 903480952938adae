namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;

/// <summary>How the sub-articles of a list style are edited (widget.json "dialogLayoutMode").</summary>
public enum DialogLayoutMode
{
    /// <summary>Each in a dialog of its own.</summary>
    Dialog,

    /// <summary>All in the list's dialog.</summary>
    Inline,
}
