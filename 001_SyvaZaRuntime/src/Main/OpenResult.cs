/*
 * Result of opening, carrying only the inherited cancellation flag.
 */
namespace SyvaZa.Runtime.Main
{
    public class OpenResult : BaseResult
    {
    }
}
