namespace NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Extended;

/// <summary>
/// Tells the tree traversal whether to go on after a node.
/// </summary>
public enum ExtendedTreeTraversalContinueType
{
    Continue,
    Abort
}
