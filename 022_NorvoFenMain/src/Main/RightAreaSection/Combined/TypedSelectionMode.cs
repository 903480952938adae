/*
 * Three selection modes: Normal, UnwindAll and RemoveExplicitChildren; Normal is the zero default.
 */
namespace NorvoFen.Main.Main.RightAreaSection.Combined;

public enum TypedSelectionMode
{
    Normal,
    UnwindAll,
    RemoveExplicitChildren
}
