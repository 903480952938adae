namespace NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Extended;

/// <summary>
/// Where a dragged (or pasted) node goes relative to the target node: below it as its last child,
/// or beside it, in front of or behind it. The callers name the same three places in several ways,
/// which are kept as aliases.
/// </summary>
public enum ExtendedTreeDropOperationType
{
    AsChild,
    Before,
    After,

    Into = AsChild,
    AsChildOfTarget = AsChild,
    AppendTo = AsChild,
    DropPutIntoNode = AsChild,
    InsertIntoFirstChildPositionOf = AsChild,
    Move = AsChild,

    BeforeTarget = Before,
    InsertBefore = Before,
    DropBeforeNode = Before,
    InsertInFrontPositionOf = Before,
    MoveFlattened = Before,

    AfterTarget = After,
    InsertAfter = After,
    DropAfterNode = After,
    InsertBehindPositionOf = After,
    MoveIntoPath = After
}
