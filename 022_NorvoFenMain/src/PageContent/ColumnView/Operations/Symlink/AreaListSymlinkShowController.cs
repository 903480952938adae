/*
 * Opens the dialog for copying a symlink to other pages. CreateSymlinkShowInformation builds an
 * ID/Context string dictionary from the selected list item and parses it with the preview's show
 * controller. ShowSymlinks then opens the SymlinkCopyToPagesUIController dialog for the owning
 * list and passes on the callback used when the list must be rebuilt.
 */
using System;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.Main.AppHost;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.Preview.UI.Operations.Symlink;
using NorvoFen.Main.MainMaui.ContentOperations.Symlink.Show;
using NorvoFen.Main.PageContent.ColumnView.Implementation;
using NorvoFen.Main.PageContent.Symlink;

namespace NorvoFen.Main.PageContent.ColumnView.Operations.Symlink
{
    internal sealed class AreaListSymlinkShowController
    {
        private AreaArticleListUserControl ego;
        public AreaListSymlinkShowController(AreaArticleListUserControl owner)
        {
            this.ego = owner;
        }

        public void ShowSymlinks(SymlinkShowInformation showInformation, Action onMustRebuildAction)
        {
            // The dialog call is marshalled onto the UI thread of the main host's active form, and
            // InvokeAndWait means ShowSymlinks returns only after the dialog code has run.
            FormHelper.InvokeOnUiThread(MainHost.GetIntelligentActiveForm(), InvokeMode.InvokeAndWait, (Action)(() =>
                {
                    coreShowSymlinks(showInformation, onMustRebuildAction);
                }));
        }

        private void coreShowSymlinks(SymlinkShowInformation showInformation, Action onMustRebuildAction)
        {
      SymlinkCopyToPagesUIController
              .ShowDialog(this.ego, showInformation, onMustRebuildAction);
        }
        internal static SymlinkShowInformation CreateSymlinkShowInformation(AreaArticleListUserControl list)
        {
            // With no selection, the first item is selected so that the item read below refers to
            // a list entry.
            if(list.ListViewControl.SelectedItemCount == 0)
        {
          list.ListViewControl.SelectFirstItem();
        }
            var item = list.ListViewControl.SelectedItem;
            var d = new StringStringDictionary();
            d.Add("ID", item.Entity.ID.ToString());
            d.Add("Context", item.NodeType.ToString());
            SymlinkShowInformation info = PreviewSymlinkShowController.Parse(d);
            return info;
        }
    }
}
