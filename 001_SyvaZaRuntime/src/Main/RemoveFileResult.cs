/*
 * Result of removing files, carrying only the inherited cancellation flag.
 */
namespace SyvaZa.Runtime.Main
{
    public class RemoveFileResult : BaseResult
    {
    }
}
