/*
 * Five scope kinds; None is the zero default, followed by Article, Column, Paragraph and
 * Container.
 */
namespace NorvoFen.Main.Main.LeftLayoutSection;

public enum ScopeType
{
    None,       // standard value
    Article,
    Column,
    Paragraph,
    Container
}
