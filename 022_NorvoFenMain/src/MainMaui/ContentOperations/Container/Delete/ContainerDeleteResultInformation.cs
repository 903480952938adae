/*
 * Wraps the outcome of a container deletion for the caller to inspect.
 */
namespace NorvoFen.Main.MainMaui.ContentOperations.Container.Delete
{
    internal sealed class ContainerDeleteResultInformation
    {
        public ContainerDeleteResult DeleteResult
        {
            get;
            set;
        }
    }
}
