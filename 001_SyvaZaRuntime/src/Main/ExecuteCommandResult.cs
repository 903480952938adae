/*
 * Result of running commands, carrying only the inherited cancellation flag.
 */
namespace SyvaZa.Runtime.Main
{
    public class ExecuteCommandResult : BaseResult
    {
    }
}
