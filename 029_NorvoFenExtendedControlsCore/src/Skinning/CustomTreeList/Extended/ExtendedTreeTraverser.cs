namespace NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Extended;

/// <summary>
/// Visits one node of an <see cref="ExtendedTreeListControl"/> traversal (see
/// <see cref="ExtendedTreeListControl.Traverse(ExtendedTreeTraverser)"/>).
/// </summary>
public delegate void ExtendedTreeTraverser(ExtendedTreeTraverseInfo info);
