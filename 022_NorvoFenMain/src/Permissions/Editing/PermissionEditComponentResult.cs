/*
 * Declares an empty sealed result type with no members.
 */
namespace NorvoFen.Main.Permissions.Editing;

public sealed class PermissionEditComponentResult
{

}
