/*
 * Result of a folder download, carrying only the inherited cancellation flag.
 */
namespace SyvaZa.Runtime.Main
{
    public class DownloadFolderResult : BaseResult
    {
    }
}
