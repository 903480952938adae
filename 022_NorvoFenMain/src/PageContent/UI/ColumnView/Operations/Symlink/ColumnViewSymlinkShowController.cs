/*
 * Opens the symlink dialog for an item in a column view. CreateSymlinkShowInformation puts the
 * selected item, or else the first tree item, into an ID and node-type string dictionary that
 * PreviewSymlinkShowController.Parse converts. ShowSymlinks queues the dialog on the idle queue.
 */
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.ContentOperations.Symlink.Show;
using NorvoFen.Main.PageContent.Symlink;
using NorvoFen.Main.PageContent.UI.ColumnView.Content;
using NorvoFen.Main.Preview.UI.Operations.Symlink;

namespace NorvoFen.Main.PageContent.UI.ColumnView.Operations.Symlink
{

  internal sealed class ColumnViewSymlinkShowController
  {
    public void ShowSymlinks(SymlinkShowInformation showInformation, Action onMustRebuildAction)
    {
      // The dialog opens when the idle queue runs this work item, not during the call, so callers
      // should not expect it to be open when ShowSymlinks returns.
      MainHost.Instance.IdleQueueProcessor.Add("ShowSymlinks", () =>
      {
        coreShowSymlinks(showInformation, onMustRebuildAction);
      });
    }


    private void coreShowSymlinks(SymlinkShowInformation showInformation, Action onMustRebuildAction)
    {
      SymlinkCopyToPagesUIController.ShowBlazorDialog(showInformation, onMustRebuildAction);
    }


    internal static SymlinkShowInformation CreateSymlinkShowInformation(PageContentOneColumnComponentModel columnInfo)
    {
      OneColumnSingleTreeItem item = columnInfo?.CurrentlySelectedModel ?? columnInfo?.TreeDataSource.FirstOrDefault();
      StringStringDictionary dict = new();
      // With no item, both keys are still added, each holding null.
      dict.Add("ID", item?.Id.ToString() ?? null);
      dict.Add("Context", item?.NodeType.ToString() ?? null);
      var cinfo = PreviewSymlinkShowController.Parse(dict);
      return cinfo;
    }
  }

}
