/*
 * Result of closing, carrying only the inherited cancellation flag and nothing else.
 */
namespace SyvaZa.Runtime.Main
{
    public class CloseResult : BaseResult
    {
    }
}
