using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.ContentOperations.Symlink.Goto;
using NorvoFen.Main.Main.LeftPageSection;
using NorvoFen.Main.Main.RightAreaSection.Combined;

namespace NorvoFen.Main.Main.RightPreviewing.Operations.Symlink;

/// <summary>
/// Carries out the preview command that jumps to the original element of a linked copy: the page
/// tree selects the original's page and element.
/// </summary>
internal sealed class PreviewSymlinkGotoController
{
  private readonly IUpdateUI _owner;

  public PreviewSymlinkGotoController(IUpdateUI owner)
  {
    _owner = owner;
  }

  public void GotoSymlinkOriginal(SymlinkGotoInformation information)
  {
    // Queued, so that the jump happens after the current preview call.
    MainHost.Instance.IdleQueueProcessor.Add(nameof(GotoSymlinkOriginal), delegate
    {
      TreeGotoController.Goto(new SelectInfo
      {
        PageID = information.GetPageID(),
        ID = information.TargetContextID,
        Type = information.SymlinkContext
      });
    });
  }

  /// <summary>Reads the command and resolves the copy to its original (see the preview operations).</summary>
  public static SymlinkGotoInformation Parse(StringStringDictionary parameters) =>
    NorvoFen.Main.Preview.UI.Operations.Symlink.PreviewSymlinkGotoController.Parse(parameters);
}
