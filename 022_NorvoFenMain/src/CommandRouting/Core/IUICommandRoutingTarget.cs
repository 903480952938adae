/*
 * Contract for controls that take part in UI command routing. Such a control reports whether a
 * command is enabled, executes it and refreshes its UI. UICommandResult says whether routing stops
 * or continues.
 */
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;

namespace NorvoFen.Main.CommandRouting.Core;

public interface IUICommandRoutingTarget
{
	bool IsCommandRoutingActive { get; }
	Control ObservableControl { get; }
	UICommandResultInformation CheckCommandEnabled(ref bool isEnabled, UICommand command, UICommandArgs args);
	UICommandResultInformation ExecuteCommand(UICommand command, UICommandArgs args);
	void DoUpdateUI(UpdateUIInformation information);
	void PerformUpdateUI(object? userState = null);
}

public enum UICommandResult
{
	WasProcessed,
	ContinueRouting
}
