namespace NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Extended;

/// <summary>
/// An item of a tree node (its tag or data record) that takes a new parent when its node is
/// dropped somewhere else, and stores it.
/// </summary>
public interface IExtendedTreeHierarchy
{
    /// <summary>Sets and stores the new parent; null means the root level.</summary>
    void SetAndStoreNewParent(IExtendedTreeHierarchy parent);
}
