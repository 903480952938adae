/*
 * Result of a file download, carrying only the inherited cancellation flag.
 */
namespace SyvaZa.Runtime.Main
{
    public class DownloadFileResult : BaseResult
    {
    }
}
