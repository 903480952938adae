/*
 * Outcome of a container delete; unlike the article result it has no WantGoto.
 */
namespace NorvoFen.Main.MainMaui.ContentOperations.Container.Delete;

internal enum ContainerDeleteResult
{
    WasDeleted,
    WasCanceled,
    None
}
