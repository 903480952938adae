using System;
using System.Threading.Tasks;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeGui.Progress;

namespace NorvoFen.Main.MainMaui.Components.Program.ProgramOptions.Actions;

/// <summary>
/// Kapselt die Definition einer auszufübenden Aktion.
/// </summary>
public sealed class ProgramOptionsActionToPerform(
	string name,
	Func<ProgramOptionsActionToPerformContext, Task> foregroundBeforeThreadAction,
	Action<ProgramOptionsActionToPerformContext> backgroundThreadAction,
	Func<ProgramOptionsActionToPerformContext, Task> foregroundAfterThreadAction,
	bool needConfirm,
	bool notifyUponExecuted = true)
{
	#region Instanzmethoden

	// Daten vom Action-Context

	/// <summary>
	/// Hole den Namen der Aktion.
	/// </summary>
	public string Name { get; } = name;

	/// <summary>
	/// Hole, ob vor Ausführung der Aktion noch nachgefragt werden muss.
	/// </summary>
	public bool NeedConfirm { get; } = needConfirm;

	/// <summary>
	/// Soll der Nutzer benachrichtigt werden, dass die Aktion ausgeführt wurde ("Erfolg")?
	/// </summary>
	public bool NotifyUponExecuted { get; } = notifyUponExecuted;

	/// <summary>
	/// Der zugehörige Kontext.
	/// </summary>
	/// <remarks>
	/// Der Kontext wird bei der Ausführung der einzelnen Methoden weitergereicht.
	/// </remarks>
	public readonly ProgramOptionsActionToPerformContext Context = new();

	/// <summary>
	/// ForegroundBeforeThreadAction-Action
	/// </summary>
	private readonly Func<ProgramOptionsActionToPerformContext, Task>? foregroundBeforeThreadAction = foregroundBeforeThreadAction;

	/// <summary>
	/// ForegroundBeforeThreadAction-Action ausführen
	/// </summary>
	public async Task ExecuteForegroundBeforeAction()
	{
		// Each step is optional; a missing step is simply skipped and the same Context instance is
		// passed to all of them.
		if (foregroundBeforeThreadAction != null) await foregroundBeforeThreadAction(Context);
	}

	/// <summary>
	/// BackgroundThreadAction-Action
	/// </summary>
	private readonly Action<ProgramOptionsActionToPerformContext>? backgroundThreadAction = backgroundThreadAction;

	/// <summary>
	/// Hole, ob eine BackgroundThreadAction-Action vorhanden ist.
	/// </summary>
	public bool HasBackgroundAction => backgroundThreadAction != null;

	/// <summary>
	/// BackgroundThreadAction-Action ausführen
	/// </summary>
	public void ExecuteBackgroundAction() => backgroundThreadAction?.Invoke(Context);

	/// <summary>
	/// ForegroundAfterThreadAction-Action
	/// </summary>
	private readonly Func<ProgramOptionsActionToPerformContext, Task>? foregroundAfterThreadAction = foregroundAfterThreadAction;

	/// <summary>
	/// ForegroundAfterThreadAction-Action ausführen
	/// </summary>
	public async Task ExecuteForegroundAfterAction()
	{
		if (foregroundAfterThreadAction != null) await foregroundAfterThreadAction(Context);
	}
	#endregion Instanzmethoden
}
