/*
 * Result of a mode change, carrying only the inherited cancellation flag.
 */
namespace SyvaZa.Runtime.Main
{
    public class ChmodResult : BaseResult
    {
    }
}
