/*
 * Declares a contravariant object-to-string delegate and an enum for where a node goes in a tree.
 */
namespace NorvoFen.ExtendedControls.Core.General
{
    public delegate string ToStringRecursiveAction<in T>(T obj);

    public enum NodeTreeInsertOperation
    {
        Previous,
        Next,
        Child,
        Tree
    }
}
