/*
 * Result of sending files, carrying only the inherited cancellation flag.
 */
namespace SyvaZa.Runtime.Main
{
    public class SendFileResult : BaseResult
    {
    }
}
