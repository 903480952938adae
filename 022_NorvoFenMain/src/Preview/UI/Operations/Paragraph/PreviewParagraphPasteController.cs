/*
 * Pastes a paragraph described by ParagraphAddInformation through ParagraphPasteController. When
 * the paste happened, it queues an idle-time build of the current page followed by a UI refresh of
 * the owner given at construction.
 */
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.ContentOperations.Paragraph.Paste;

namespace NorvoFen.Main.Preview.UI.Operations.Paragraph;

internal sealed class PreviewParagraphPasteController
{
    private readonly IUpdateUI updateUI;

    public PreviewParagraphPasteController(IUpdateUI owner)
    {
        updateUI = owner;
    }

    public void PasteParagraph(ParagraphAddInformation addInformation)
    {
        ParagraphPasteController controller = new ParagraphPasteController(updateUI);
        bool pasted = controller.PasteParagraph(addInformation);

        // Only build if performed paste.
        if (pasted)
        {
            MainHost.Instance.IdleQueueProcessor.Add("PasteParagraph", () =>
            {
                UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteCurrentPage, UICommandArgs.Empty);
                // The owner's UI update follows the build inside the same idle item.
                updateUI.PerformUpdateUI(null);
            });
        }
    }
}
