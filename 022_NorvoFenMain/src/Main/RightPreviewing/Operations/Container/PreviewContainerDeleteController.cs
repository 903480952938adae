/*
 * Deletes one container from the preview. When the delete reports result 0, it tells the inline
 * editing script what was removed and refreshes the owner UI.
 */
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Main.ContentOperations.Container.Delete;
using System.Linq;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.Main.Main.RightPreviewing.InternalPreviewControlCefSharp.JavaScriptCommunication;
using Newtonsoft.Json;

namespace NorvoFen.Main.Main.RightPreviewing.Operations.Container;

internal sealed class PreviewContainerDeleteController
{
  private readonly IUpdateUI _owner;

  public PreviewContainerDeleteController(IUpdateUI owner)
  {
    _owner = owner;
  }

  public void DeleteContainer(int containerID)
  {
    var container = MainHost.Instance.Project.ContainerManager.GetContainerByID(containerID);

    PreviewContainerCutController.CheckContainerExists(containerID, container);

    if (container != null)
    {
      var deleteResult = new ContainerDeleteController(_owner).DeleteContainers(
      [
        container
      ]
      , null);

      // Only a DeleteResult of 0 leads to the notification and the refresh; any other value skips
      // both.
      if (deleteResult.DeleteResult == 0)
      {
        // The payload is built on a queued work item from the container object captured here, so
        // PerformUpdateUI below can run before the script is notified.
        ThreadPoolManager.Instance.QueueWorkItem("Generierung der Seite nach Container-Löschen.", (a) =>
        {
          // The JSON is indented, and value keys are lower-cased: Title and CSS become title and
          // css. Two keys that differ only in case would make ToDictionary throw inside the work
          // item.
          var payload = JsonConvert.SerializeObject(new
          {
            kind = "container-delete",
            containerId = container.ID,
            areaName = container.AreaName,
            orderPosition = container.OrderPosition,
            pageId = container.PageID,
            cssClass = container.CssClass,
            inlineCss = container.InlineCss,
            values = container.Values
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
