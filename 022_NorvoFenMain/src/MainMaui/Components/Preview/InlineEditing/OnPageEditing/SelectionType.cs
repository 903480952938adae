/*
 * Same members in the same order as ScopeType, so casting by underlying value maps each member to
 * its like-named one.
 */
namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing;

public enum SelectionType
{
    None,
    Article,
    Column,
    Paragraph,
    Container,
    Page
}
