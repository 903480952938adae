namespace NorvoFen.RuntimeBusinessLogic.Webbing.Editing;

/// <summary>
/// Why a content element is open in an editor: newly inserted with the least settings (cancelling
/// the editor removes it again), or an existing one being edited. Kept in memory only.
/// </summary>
public enum EditingMode
{
    None = 0,
    InsertingWithMinimumSetting = 1,
    Editing = 2,
}
