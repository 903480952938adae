/*
 * Pastes a container at the position described by ContainerAddInformation. Only when the content
 * paste controller returns true is the current page rebuilt and the owner UI refreshed, in that
 * order.
 */
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Main.ContentOperations.Container.Paste;

namespace NorvoFen.Main.Main.RightPreviewing.Operations.Container;

internal sealed class PreviewContainerPasteController
{
  private readonly IUpdateUI _owner;

  public PreviewContainerPasteController(IUpdateUI owner)
  {
    _owner = owner;
  }

  public void PasteContainer(ContainerAddInformation addInformation)
  {
    if (new ContainerPasteController(_owner).PasteContainer(addInformation))
    {
      UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.BuildWebsiteCurrentPage,
        UICommandArgs.Empty);

      _owner.PerformUpdateUI(null);
    }
  }
}
