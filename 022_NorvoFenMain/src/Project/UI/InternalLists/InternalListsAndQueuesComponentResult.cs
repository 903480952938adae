/*
 * Empty result class that the popup returns as its data on OK.
 */
namespace NorvoFen.Main.Project.UI.InternalLists;

public sealed class InternalListsAndQueuesComponentResult
{
}
