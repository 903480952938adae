/*
 * Deletes one paragraph column from the preview and informs the page in the preview iframe. The
 * column is checked and deleted through ParagraphColumnDeleteController. Only when the result is
 * WasDeleted does a thread-pool job serialize a description of the column to JSON and queue a
 * pageContentChanged message to the iframe through the idle queue. The UI of MainIndex is updated
 * at once, without waiting for that job.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.ContentOperations.ParagraphColumn.Delete;
using NorvoFen.Main.Shell.UI.Main;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;

namespace NorvoFen.Main.Preview.UI.Operations.ParagraphColumn;

internal sealed class PreviewParagraphColumnDeleteController
{
    private readonly MainIndex mainIndex;

    public PreviewParagraphColumnDeleteController(MainIndex owner)
    {
        mainIndex = owner;
    }

    public async Task DeleteParagraphColumn(int paragraphColumnID)
    {
        WebParagraphColumn column = MainHost.Instance.Project.ParagraphColumnManager
            .GetParagraphColumnByID(paragraphColumnID);
        // Throws for a missing column before any delete is attempted.
        PreviewParagraphColumnCutController.CheckParagraphColumnExists(paragraphColumnID, column);

        if (column != null)
        {
            ParagraphColumnDeleteController controller = new ParagraphColumnDeleteController();
            ParagraphColumnDeleteResultInformation deletedResult = await controller.DeleteParagraphColumnsAsync(
                new[] { column },
                null);

            if (deletedResult.DeleteResult == ParagraphColumnDeleteResult.WasDeleted)
            {
                // The job reads the column object captured before the delete, so the message holds
                // the ID, area, position, page, container, paragraph, CSS and values of that
                // in-memory object.
                ThreadPoolManager.Instance.QueueWorkItem("Generierung der Seite nach Column-Löschen.",
                    (args) =>
                    {
                        var payload = new Dictionary<string, object>
                        {
                            ["kind"] = "column-delete",
                            ["columnId"] = column.ID,
                            ["areaName"] = column.AreaName,
                            ["orderPosition"] = column.OrderPosition,
                            ["pageId"] = column.PageID,
                            ["containerId"] = column.ContainerID,
                            ["paragraphId"] = column.ParagraphID,
                            ["cssClass"] = column.CssClass,
                            ["inlineCss"] = column.InlineCss,
                            ["values"] = column.Values.Select(kvp => new KeyValuePair<string, object>(kvp.Key.ToLowerInvariant(), kvp.Value))
                                .ToDictionary(kvp => kvp.Key, kvp => kvp.Value)
                        };

                        // The indented JSON string becomes the message body.
                        string json = JsonConvert.SerializeObject(payload, Formatting.Indented);

                        // The message is posted from the idle queue, not from the worker thread.
                        MainHost.Instance.IdleQueueProcessor.AddAsync("pageContentChanged", async () =>
                        {
                            await this.mainIndex.PostMessageToInnerIFrame("pageContentChanged", json);
                        });
                    });

                ((IUpdateUI)mainIndex).PerformUpdateUI(null);
            }
        }
    }
}
