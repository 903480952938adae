/*
 * Jumps from a symlink in an area list to its original. CreateSymlinkGotoInformation turns the
 * selected item's entity ID and node type into an ID/Context string dictionary and parses it with
 * the preview's symlink controller. GotoSymlinkOriginal then copies the page ID, target ID and
 * context from that result into a GotoSelectInfo and hands it to the main tree.
 */
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.PageContent.ColumnView.Implementation;
using NorvoFen.Main.Preview.UI.Operations.Symlink;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;
using NorvoFen.Main.MainMaui.ContentOperations.Symlink.Goto;

namespace NorvoFen.Main.PageContent.ColumnView.Operations.Symlink
{
    internal static class AreaListSymlinkGotoController
    {
        public static void GotoSymlinkOriginal(SymlinkGotoInformation information)
        {
            var si = new GotoSelectInfo();
            si.PageID = information.GetPageID();
            si.ID = information.TargetContextID;
            si.Type = information.SymlinkContext;
            MainTreeGotoController.Goto(si);
        }

        internal static SymlinkGotoInformation CreateSymlinkGotoInformation(AreaArticleListUserControl list)
        {
            // With no selection, the first item is selected so that the ID and Context keys
            // describe an actual list entry.
            if(list.ListViewControl.SelectedItemCount == 0)
        {
          list.ListViewControl.SelectFirstItem();
        }
            AreaSingleListItem item = list.ListViewControl.SelectedItem;
            var d = new StringStringDictionary();
            // The null-conditional chain yields null instead of throwing when there is no selected
            // item or it has no entity.
            d.Add("ID", item?.Entity?.ID.ToString());
            d.Add("Context", item?.NodeType.ToString());
            SymlinkGotoInformation info = PreviewSymlinkGotoController.Parse(d);
            return info;
        }
    }
}
