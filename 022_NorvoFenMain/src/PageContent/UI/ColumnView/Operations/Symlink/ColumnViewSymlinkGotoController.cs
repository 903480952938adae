/*
 * Builds symlink goto information from a column's current selection and turns such information
 * into a main tree navigation. CreateSymlinkGotoInformation puts the node's id and node type into
 * a string dictionary for the preview parser. GotoSymlinkOriginal forwards the page, target and
 * context to MainTreeGotoController.Goto.
 */
using System.Linq;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.ContentOperations.Symlink.Goto;
using NorvoFen.Main.PageContent.UI.ColumnView.Content;
using NorvoFen.Main.Preview.UI.Operations.Symlink;
using NorvoFen.Main.Shell.UI.Main;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;

namespace NorvoFen.Main.PageContent.UI.ColumnView.Operations.Symlink;

internal static class ColumnViewSymlinkGotoController
{
	public static void GotoSymlinkOriginal(SymlinkGotoInformation information)
	{
		MainTreeGotoController.Goto(new GotoSelectInfo
		{
			PageID = information.GetPageID(),
			ID = information.TargetContextID,
			Type = information.SymlinkContext
		});
	}
	
	internal static SymlinkGotoInformation CreateSymlinkGotoInformation(PageContentOneColumnComponentModel? columnInfo)
	{
		// Falls back to the column's first tree entry when nothing is selected. With a null column
		// or an empty tree, both dictionary values are null.
		var curr = columnInfo?.CurrentlySelectedModel ?? columnInfo?.TreeDataSource.FirstOrDefault();
		
		StringStringDictionary d = new StringStringDictionary();

		d.Add("ID", curr != null ? curr.Id.ToString() : null);
		d.Add("Context", curr != null ? curr.NodeType.ToString() : null);

		var info = PreviewSymlinkGotoController.Parse(d);
		
		return (info);
	}
}
