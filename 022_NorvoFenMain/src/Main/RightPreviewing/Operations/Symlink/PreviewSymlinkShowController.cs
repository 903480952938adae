using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.ContentOperations.Symlink.Show;

namespace NorvoFen.Main.Main.RightPreviewing.Operations.Symlink;

/// <summary>
/// Carries out the preview command that lists the linked copies of an element, in the same dialog
/// as the other preview.
/// </summary>
internal sealed class PreviewSymlinkShowController
{
  private readonly IUpdateUI _owner;

  public PreviewSymlinkShowController(IUpdateUI owner)
  {
    _owner = owner;
  }

  public void ShowSymlinks(SymlinkShowInformation information) =>
    new NorvoFen.Main.Preview.UI.Operations.Symlink.PreviewSymlinkShowController().ShowSymlinks(information);

  public static SymlinkShowInformation Parse(StringStringDictionary parameters) =>
    NorvoFen.Main.Preview.UI.Operations.Symlink.PreviewSymlinkShowController.Parse(parameters);
}
