/*
 * Holds which outcome a container delete reached.
 */
namespace NorvoFen.Main.ContentOperations.Container.Delete
{
    internal sealed class ContainerDeleteResultInformation
    {
        public ContainerDeleteResult DeleteResult { get; set; }
    }
}
