/*
 * Three outcomes for a container delete: WasDeleted, WasCanceled or None.
 */
namespace NorvoFen.Main.Main.ContentOperations.Container.Delete;

internal enum ContainerDeleteResult
{
    WasDeleted, WasCanceled, None
};
