/*
 * Lets WantShowHoverIcon handlers veto the gear for a node: Show starts true, and a handler sets
 * it false to hide the gear.
 */
using DevExpress.XtraTreeList.Nodes;

using NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Normal;

namespace NorvoFen.ExtendedControls.Core.Specialized.MainForm.CustomTree;

public class MainPageTreeEnablerWantShowHoverIconEventArgs : EventArgs
{
	public MyTreeList TreeList { get; }

	public TreeListNode Node { get; }

	public bool Show { get; set; }

	public MainPageTreeEnablerWantShowHoverIconEventArgs(MyTreeList treeList, TreeListNode node)
	{
		TreeList = treeList;
		Node = node;
		Show = true;
	}
}
