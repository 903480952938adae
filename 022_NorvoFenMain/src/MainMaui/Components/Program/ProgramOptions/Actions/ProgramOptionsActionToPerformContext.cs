namespace NorvoFen.Main.MainMaui.Components.Program.ProgramOptions.Actions;

/// <summary>
/// Kontext für ProgramOptionsActionToPerform, der zwischen den einzelnen Schritten kommuniziert.
/// </summary>
public sealed class ProgramOptionsActionToPerformContext
{
	#region Properties

	/// <summary>
	/// Hole oder setze den Wert, der angibt, dass die Aktion nicht weiter ausgeführt werden soll.
	/// </summary>
	public bool WantCancel { get; set; }
	#endregion Properties
}
