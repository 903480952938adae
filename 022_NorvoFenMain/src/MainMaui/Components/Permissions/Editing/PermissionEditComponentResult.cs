/*
 * Declares a sealed result type that holds no data.
 */
namespace NorvoFen.Main.MainMaui.Components.Permissions.Editing;

public sealed class PermissionEditComponentResult
{
}
