/*
 * Possible outcomes of deleting a container.
 */
namespace NorvoFen.Main.ContentOperations.Container.Delete;

internal enum ContainerDeleteResult
{
	WasDeleted,
	WasCanceled,
	None,
}
