/*
 * Result of removing folders, carrying only the inherited cancellation flag.
 */
namespace SyvaZa.Runtime.Main
{
    public class RemoveFolderResult : BaseResult
    {
    }
}
