namespace NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Extended;

/// <summary>
/// Handler of <see cref="ExtendedTreeListControl.AfterRefreshExtendedDynamicChildren"/>.
/// </summary>
public delegate void AfterRefreshExtendedTreeDynamicChildsEventHandler(object sender, AfterRefreshExtendedTreeDynamicChildrenEventArgs e);
