/*
 * Deletes one paragraph column from the preview. When the delete returns result 0, it queues a
 * JSON notification of kind column-delete for the inline editing script and refreshes the owner
 * UI.
 */
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Main.ContentOperations.ParagraphColumn.Delete;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.Main.Main.RightPreviewing.InternalPreviewControlCefSharp.JavaScriptCommunication;
using Newtonsoft.Json;
using System.Linq;

namespace NorvoFen.Main.Main.RightPreviewing.Operations.ParagraphColumn;

internal sealed class PreviewParagraphColumnDeleteController
{
  private readonly IUpdateUI _owner;

  public PreviewParagraphColumnDeleteController(IUpdateUI owner)
  {
    _owner = owner;
  }

  public void DeleteParagraphColumn(int paragraphColumnID)
  {
    var column =
      MainHost.Instance.Project.ParagraphColumnManager.GetParagraphColumnByID(paragraphColumnID);

    PreviewParagraphColumnCutController.CheckParagraphColumnExists(paragraphColumnID, column);

    if (column != null)
    {
      var deleteResult = new ParagraphColumnDeleteController(_owner).DeleteParagraphColumns(
      [
        column
      ]
      , null);

      // Any DeleteResult other than 0 skips both the notification and the refresh.
      if (deleteResult.DeleteResult == 0)
      {
        // The payload is built later on the thread pool from the captured column, so
        // PerformUpdateUI can run first. Besides the fields a container delete sends, it carries
        // containerId and paragraphId.
        ThreadPoolManager.Instance.QueueWorkItem("Generierung der Seite nach Column-Löschen.", (a) =>
        {
          // Value keys are lower-cased, so Width becomes width. Keys that differ only in case
          // would make ToDictionary throw inside the work item.
          var payload = JsonConvert.SerializeObject(new
          {
            kind = "column-delete",
            columnId = column.ID,
            areaName = column.AreaName,
            orderPosition = column.OrderPosition,
            pageId = column.PageID,
            containerId = column.ContainerID,
            paragraphId = column.ParagraphID,
            cssClass = column.CssClass,
            inlineCss = column.InlineCss,
            values = column.Values
              .Select(kvp => new
              {
                  Key = kvp.Key.ToLowerInvariant(), 
                  kvp.Value
              })
              .ToDictionary(kvp => kvp.Key,
                              kvp => kvp.Value),
          }, Formatting.Indented);

          PreviewJavaScriptCaller.NotifyInlineEditingScript("pageContentChanged", payload);
        });

        _owner.PerformUpdateUI(null);
      }
    }
  }


}
