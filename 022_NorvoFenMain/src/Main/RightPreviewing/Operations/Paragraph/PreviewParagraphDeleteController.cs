using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.ContentOperations.Paragraph.Delete;
using NorvoFen.Main.Main.RightPreviewing.InternalPreviewControlCefSharp.JavaScriptCommunication;
using NorvoFen.RuntimeBase.ThreadPooling;
using ZetaAsync;
using PreviewParagraphCutController = NorvoFen.Main.Preview.UI.Operations.Paragraph.PreviewParagraphCutController;

namespace NorvoFen.Main.Main.RightPreviewing.Operations.Paragraph;

/// <summary>
/// Deletes a single paragraph chosen in the preview, after the confirmation; the preview's script
/// is told which paragraph went.
/// </summary>
internal sealed class PreviewParagraphDeleteController
{
  private readonly IUpdateUI _owner;

  public PreviewParagraphDeleteController(IUpdateUI owner)
  {
    _owner = owner;
  }

  public void DeleteParagraph(int paragraphID)
  {
    var paragraph = MainHost.Instance.Project.ParagraphManager.GetParagraphByID(paragraphID);

    PreviewParagraphCutController.CheckParagraphExists(paragraphID, paragraph);

    ParagraphDeleteResultInformation deleteResult = null;
    AsyncHelper.RunSync(async () => deleteResult = await new ParagraphDeleteController().DeleteParagraphsAsync([paragraph]));

    if (deleteResult?.DeleteResult == ParagraphDeleteResult.WasDeleted)
    {
      ThreadPoolManager.Instance.QueueWorkItem("Generierung der Seite nach Paragraph-Löschen.", (a) =>
      {
        // The paragraph's fields are read after the deletion: the script gets its last area,
        // position and values.
        var payload = JsonConvert.SerializeObject(new Dictionary<string, object>
        {
          ["kind"] = "paragraph-delete",
          ["paragraphId"] = paragraph.ID,
          ["areaName"] = paragraph.AreaName,
          ["orderPosition"] = paragraph.OrderPosition,
          ["pageId"] = paragraph.PageID,
          ["containerId"] = paragraph.ContainerID,
          ["cssClass"] = paragraph.CssClass,
          ["inlineCss"] = paragraph.InlineCss,
          ["values"] = paragraph.Values.ToDictionary(kvp => kvp.Key.ToLowerInvariant(), kvp => (object)kvp.Value)
        }, Formatting.Indented);

        PreviewJavaScriptCaller.NotifyInlineEditingScript("pageContentChanged", payload);
      });

      _owner.PerformUpdateUI(null);
    }
  }
}
