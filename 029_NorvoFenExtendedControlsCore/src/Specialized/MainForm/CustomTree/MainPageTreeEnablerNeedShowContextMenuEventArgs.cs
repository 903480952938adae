/*
 * Carries what a NeedShowContextMenu handler needs to open the gear menu: the tree, the hovered
 * node, and the anchor one row below the gear, both in tree client coordinates and converted to
 * screen coordinates.
 */
using DevExpress.XtraTreeList.Nodes;

using NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Normal;

namespace NorvoFen.ExtendedControls.Core.Specialized.MainForm.CustomTree;

public class MainPageTreeEnablerNeedShowContextMenuEventArgs : EventArgs
{
	public MyTreeList TreeList { get; }

	public TreeListNode Node { get; }

	public Point ContextMenuClientLocation { get; }

	public Point ContextMenuScreenLocation { get; }

	public MainPageTreeEnablerNeedShowContextMenuEventArgs(MyTreeList treeList, TreeListNode node, Point contextMenuClientLocation, Point contextMenuScreenLocation)
	{
		TreeList = treeList;
		Node = node;
		ContextMenuClientLocation = contextMenuClientLocation;
		ContextMenuScreenLocation = contextMenuScreenLocation;
	}
}
