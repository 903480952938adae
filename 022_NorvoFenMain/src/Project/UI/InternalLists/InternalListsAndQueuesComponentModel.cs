/*
 * Empty model class that InternalListsAndQueuesComponent creates for its view state.
 */
namespace NorvoFen.Main.Project.UI.InternalLists;

public sealed class InternalListsAndQueuesComponentModel
{
}
