/*
 * Deletes one paragraph from the preview and tells the page inside the preview iframe what was
 * removed. The paragraph is checked and deleted through ParagraphDeleteController. Only on
 * WasDeleted is a thread-pool job queued that builds a JSON description and, through the idle
 * queue, posts it to the iframe as pageContentChanged. The UI of MainIndex is updated right away,
 * without waiting for that job.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.ContentOperations.Paragraph.Delete;
using NorvoFen.Main.Shell.UI.Main;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;

namespace NorvoFen.Main.Preview.UI.Operations.Paragraph;

internal sealed class PreviewParagraphDeleteController
{
    private readonly MainIndex mainIndex;

    public PreviewParagraphDeleteController(MainIndex owner)
    {
        mainIndex = owner;
    }

    public async Task DeleteParagraph(int paragraphID)
    {
        WebParagraph paragraph = MainHost.Instance.Project.ParagraphManager.GetParagraphByID(paragraphID);
        // Throws for a missing paragraph before any delete is attempted.
        PreviewParagraphCutController.CheckParagraphExists(paragraphID, paragraph);

        if (paragraph != null)
        {
            ParagraphDeleteController controller = new ParagraphDeleteController();
            ParagraphDeleteResultInformation deletedResult = await controller.DeleteParagraphsAsync(
                new[] { paragraph },
                null);

            if (deletedResult.DeleteResult == ParagraphDeleteResult.WasDeleted)
            {
                // The job reads the paragraph object captured before the delete, so the message
                // carries the ID, area, position, page, container, CSS and values held by that
                // in-memory object.
                ThreadPoolManager.Instance.QueueWorkItem("Generierung der Seite nach Paragraph-Löschen.",
                    (args) =>
                    {
                        var payload = new Dictionary<string, object>
                        {
                            ["kind"] = "paragraph-delete",
                            ["paragraphId"] = paragraph.ID,
                            ["areaName"] = paragraph.AreaName,
                            ["orderPosition"] = paragraph.OrderPosition,
                            ["pageId"] = paragraph.PageID,
                            ["containerId"] = paragraph.ContainerID,
                            ["cssClass"] = paragraph.CssClass,
                            ["inlineCss"] = paragraph.InlineCss,
                            ["values"] = paragraph.Values.Select(kvp => new KeyValuePair<string, object>(kvp.Key.ToLowerInvariant(), kvp.Value))
                                .ToDictionary(kvp => kvp.Key, kvp => kvp.Value)
                        };

                        // The indented JSON string becomes the message body.
                        string json = JsonConvert.SerializeObject(payload, Formatting.Indented);

                        // Posting goes back through the idle queue rather than straight from the
                        // worker thread.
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
