/*
 * Pastes a paragraph described by ParagraphAddInformation through the content paste controller.
 * Only when that returns true is the current page rebuilt and the owner UI refreshed, in that
 * order.
 */
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Main.ContentOperations.Paragraph.Paste;

namespace NorvoFen.Main.Main.RightPreviewing.Operations.Paragraph;

internal sealed class PreviewParagraphPasteController
{
  private IUpdateUI _owner;

  public PreviewParagraphPasteController(IUpdateUI owner)
  {
    _owner = owner;
  }

  public void PasteParagraph(ParagraphAddInformation addInformation)
  {
    if (new ParagraphPasteController(_owner).PasteParagraph(addInformation))
    {
      UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.BuildWebsiteCurrentPage,
        UICommandArgs.Empty);

      _owner.PerformUpdateUI(null);
    }
  }
}
