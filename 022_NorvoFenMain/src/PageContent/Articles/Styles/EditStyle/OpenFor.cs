namespace NorvoFen.Main.PageContent.Articles.Styles.EditStyle;

/// <summary>Why the style edit dialog is opened: an existing style, a new one, or a copy of one.</summary>
public enum OpenFor
{
    Normal,
    New,
    Copy
}
