/*
 * Request data for listing child folders: one remote folder path plus the inherited local root.
 */
namespace SyvaZa.Runtime.Main
{
    public class BrowseFolderChildFoldersInformation : BaseInformation
    {
        public string RemoteFolderPath { get; set; }
    }
}
