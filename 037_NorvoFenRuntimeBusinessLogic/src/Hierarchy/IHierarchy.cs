namespace NorvoFen.RuntimeBusinessLogic.Hierarchy;

/// <summary>
/// An item of a tree that the user rearranges (the pages below their project folders): its place
/// in the tree and how it is moved below another item.
/// </summary>
public interface IHierarchy
{
    int HierarchyItemID { get; }

    /// <summary>What kind of item it is (so that items of different kinds with the same ID differ).</summary>
    string HierarchyItemTypeName { get; }

    IHierarchy? ParentHierarchyItem { get; }

    IHierarchy[]? ChildHierarchyItems { get; }

    /// <summary>The IDs of the items above it, from the top down, separated by commas.</summary>
    string? ParentHierarchyIDs { get; }

    int ParentHierarchyItemID { get; }

    /// <summary>Takes up again what follows from the items above it after they changed.</summary>
    void RecalculateParentHierarchyIDs();

    /// <summary>Puts it below the other item and stores it.</summary>
    void SetAndStoreNewParent(IHierarchy? parent);
}
