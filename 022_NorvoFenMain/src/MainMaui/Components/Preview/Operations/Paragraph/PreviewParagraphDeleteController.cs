/*
 * Deletes one paragraph from the preview, then tells the embedded page what was removed. After a
 * successful delete, a thread-pool work item serializes the removed paragraph's fields to JSON. It
 * then queues an idle task that posts them to the owner's inner iframe as a "pageContentChanged"
 * message. The owner's UI is refreshed right after queuing, without waiting for that message.
 */
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.MainMaui.Components.Main;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.Main.MainMaui.ContentOperations.Paragraph.Delete;
using NorvoFen.Main.AppHost;

namespace NorvoFen.Main.MainMaui.Components.Preview.Operations.Paragraph;

internal sealed class PreviewParagraphDeleteController
{
    private MainIndex _owner;

    public PreviewParagraphDeleteController(MainIndex owner)
    {
        _owner = owner;
    }

    public void DeleteParagraph(int paragraphID)
    {
        WebProject webProject = MainHost.Instance.Project;
        WebParagraph paragraph = webProject.ParagraphManager.GetParagraphByID(paragraphID);
        // A missing paragraph throws here as a ZpMainException, before the delete is attempted.
        PreviewParagraphCutController.CheckParagraphExists(paragraphID, paragraph);
        if (paragraph == null)
        {
            return;
        }

        // The second argument is passed as null; only an Ok result leads to the notification and
        // refresh.
        var returnValues = new ParagraphDeleteController().DeleteParagraphs([paragraph], null);
        if (returnValues.DeleteResult == DeleteResult.Ok)
        {
            // The work item reads the deleted paragraph object captured by the lambda on a pool
            // thread. PerformUpdateUI runs on the calling thread right after queuing, so the
            // refresh can come before the iframe message.
            ThreadPoolManager.Instance.QueueWorkItem("Generierung der Seite nach Paragraph-Löschen.", _ =>
            {
                // Value keys are lower-cased with the invariant culture. If two keys differ only
                // in case, ToDictionary throws an ArgumentException inside the work item.
                Dictionary<string, object?> payload = new()
                {
                    ["kind"] = "paragraph-delete",
                    ["paragraphId"] = paragraph.ID,
                    ["areaName"] = paragraph.AreaName,
                    ["orderPosition"] = paragraph.OrderPosition,
                    ["pageId"] = paragraph.PageID,
                    ["containerId"] = paragraph.ContainerID,
                    ["cssClass"] = paragraph.CssClass,
                    ["inlineCss"] = paragraph.InlineCss,
                    ["values"] = paragraph.Values.Select(kvp => new KeyValuePair<string, object?>(kvp.Key.ToLowerInvariant(), kvp.Value)).ToDictionary(kvp => kvp.Key, kvp => kvp.Value),
                };
                string json = Newtonsoft.Json.JsonConvert.SerializeObject(payload, Newtonsoft.Json.Formatting.Indented);
                // Posting goes through the idle queue, so the await against the owner runs from
                // there and not on the pool thread.
                MainHost.Instance.IdleQueueProcessor.AddAsync("pageContentChanged", async () =>
                {
                    await _owner.PostMessageToInnerIFrame("pageContentChanged", json);
                });
            });
            ((IUpdateUI)_owner).PerformUpdateUI(null);
        }
    }
}
