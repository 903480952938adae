namespace NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Extended;

/// <summary>
/// Tells the tree traversal whether to go on after a node: on into its children (the callers also
/// name it Normal, GoOn, WalkChilds), on with the next sibling without the node's children
/// (SkipChilds, Skip, DoNotExploreSubtree), or not at all (Abort, Stop, StopTraversal, Break,
/// BreakContinueSilently).
/// </summary>
public enum ExtendedTreeTraversalContinueType
{
    Continue,
    Abort,
    SkipChilds,

    Normal = Continue,
    GoOn = Continue,
    WalkChilds = Continue,
    Skip = SkipChilds,
    DoNotExploreSubtree = SkipChilds,
    Stop = Abort,
    StopTraversal = Abort,
    Break = Abort,
    BreakContinueSilently = Abort
}
