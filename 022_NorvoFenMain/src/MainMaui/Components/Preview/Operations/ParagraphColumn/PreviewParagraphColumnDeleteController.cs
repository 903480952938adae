/*
 * Deletes one paragraph column from the preview and then notifies the embedded page. On an Ok
 * delete result, a thread-pool work item serializes the removed column's fields, including its
 * paragraph ID, to indented JSON. An idle task posts that JSON to the owner's inner iframe as
 * "pageContentChanged". The owner's UI refresh is triggered right after queuing and does not wait
 * for the message.
 */
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.MainMaui.Components.Main;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.Main.MainMaui.ContentOperations.ParagraphColumn.Delete;
using NorvoFen.Main.AppHost;

namespace NorvoFen.Main.MainMaui.Components.Preview.Operations.ParagraphColumn;

internal sealed class PreviewParagraphColumnDeleteController
{
    private MainIndex _owner;

    public PreviewParagraphColumnDeleteController(MainIndex owner)
    {
        _owner = owner;
    }

    public void DeleteParagraphColumn(int paragraphColumnID)
    {
        WebProject webProject = MainHost.Instance.Project;
        WebParagraphColumn paragraphColumn = webProject.ParagraphColumnManager.GetParagraphColumnByID(paragraphColumnID);
        // A missing column throws a ZpMainException here, so the delete controller only receives
        // an existing column.
        PreviewParagraphColumnCutController.CheckParagraphColumnExists(paragraphColumnID, paragraphColumn);
        if (paragraphColumn == null)
        {
            return;
        }

        // Any result other than Ok skips both the notification and the refresh.
        var returnValues = new ParagraphColumnDeleteController().DeleteParagraphColumns([paragraphColumn], null);
        if (returnValues.DeleteResult == DeleteResult.Ok)
        {
            // The column object captured here is read on a pool thread after the delete has
            // already finished.
            ThreadPoolManager.Instance.QueueWorkItem("Generierung der Seite nach Column-Löschen.", _ =>
            {
                // The payload mirrors the paragraph delete message but uses kind "column-delete",
                // columnId, and an extra paragraphId. Value keys are lower-cased, so two keys that
                // differ only in case make ToDictionary throw.
                Dictionary<string, object?> payload = new()
                {
                    ["kind"] = "column-delete",
                    ["columnId"] = paragraphColumn.ID,
                    ["areaName"] = paragraphColumn.AreaName,
                    ["orderPosition"] = paragraphColumn.OrderPosition,
                    ["pageId"] = paragraphColumn.PageID,
                    ["containerId"] = paragraphColumn.ContainerID,
                    ["paragraphId"] = paragraphColumn.ParagraphID,
                    ["cssClass"] = paragraphColumn.CssClass,
                    ["inlineCss"] = paragraphColumn.InlineCss,
                    ["values"] = paragraphColumn.Values.Select(kvp => new KeyValuePair<string, object?>(kvp.Key.ToLowerInvariant(), kvp.Value)).ToDictionary(kvp => kvp.Key, kvp => kvp.Value),
                };
                string json = Newtonsoft.Json.JsonConvert.SerializeObject(payload, Newtonsoft.Json.Formatting.Indented);
                // Posting through the idle queue keeps the iframe call off the pool thread.
                MainHost.Instance.IdleQueueProcessor.AddAsync("pageContentChanged", async () =>
                {
                    await _owner.PostMessageToInnerIFrame("pageContentChanged", json);
                });
            });
            ((IUpdateUI)_owner).PerformUpdateUI(null);
        }
    }
}
