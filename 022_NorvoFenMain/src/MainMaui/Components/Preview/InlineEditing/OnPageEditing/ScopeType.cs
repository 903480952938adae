/*
 * Kinds of on-page editing scope; None has value zero, so it is the default.
 */
namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing;

public enum ScopeType
{
    None,
    Article,
    Column,
    Paragraph,
    Container,
    Page
}
