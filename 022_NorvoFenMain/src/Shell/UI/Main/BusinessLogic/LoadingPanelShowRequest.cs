/*
 * Carries the loading panel text and an optional cancel callback.
 */
namespace NorvoFen.Main.Shell.UI.Main.BusinessLogic
{
  public sealed class LoadingPanelShowRequest
  {
    public string? Text { get; init; }

    public Action? CancelRequested { get; init; }
  }
}
