/*
 * Holds the outcome of handling a command: whether routing continues or stops as processed, plus
 * an optional target to continue with.
 */
namespace NorvoFen.Main.CommandRouting.Core;

public class UICommandResultInformation
{
    public static readonly UICommandResultInformation ContinueRouting = new UICommandResultInformation(UICommandResult.ContinueRouting);
    public static readonly UICommandResultInformation WasProcessed = new UICommandResultInformation(UICommandResult.WasProcessed);

    public UICommandResultInformation(UICommandResult commandResult)
    {
        CommandResult = commandResult;
    }
    /// <summary>
    /// Without an argument the result is ContinueRouting and no target suggestion is set.
    /// </summary>
    public UICommandResultInformation() : this(UICommandResult.ContinueRouting)
    {
    }

    public UICommandResult CommandResult { get; set; }
    public IUICommandRoutingTarget? ContinueTargetSuggestion { get; set; }
}
