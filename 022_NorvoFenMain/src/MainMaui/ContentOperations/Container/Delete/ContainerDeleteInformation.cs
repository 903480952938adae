/*
 * Options for deleting containers; confirmation and recycler notification both default to on.
 */
namespace NorvoFen.Main.MainMaui.ContentOperations.Container.Delete
{
    internal sealed class ContainerDeleteInformation
    {
        public bool WantConfirm { get; set; } = true;
        public bool WantRecycler { get; set; } = true;
    }
}
