/*
 * Pastes a paragraph from a prepared ParagraphAddInformation through the shared paste controller.
 * When the paste reports success, it queues a rebuild of the current page, followed by a refresh
 * of the owner.
 */
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.MainMaui.ContentOperations.Paragraph.Paste;
using NorvoFen.Main.AppHost;

namespace NorvoFen.Main.MainMaui.Components.Preview.Operations.Paragraph;

internal sealed class PreviewParagraphPasteController
{
    private IUpdateUI _owner;

    public PreviewParagraphPasteController(IUpdateUI owner)
    {
        _owner = owner;
    }

    public void PasteParagraph(ParagraphAddInformation addInformation)
    {
        ParagraphPasteController controller = new(_owner);
        if (controller.PasteParagraph(addInformation))
        {
            // Nothing is queued when PasteParagraph returns false, so a failed or cancelled paste
            // leaves the page as it is.
            MainHost.Instance.IdleQueueProcessor.Add("PasteParagraph", () =>
            {
                UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteCurrentPage, UICommandArgs.Empty);
                _owner.PerformUpdateUI(null);
            });
        }
    }
}
