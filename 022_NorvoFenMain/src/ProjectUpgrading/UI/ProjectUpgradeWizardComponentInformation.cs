using NorvoFen.RuntimeBusinessLogic.Upgrading.WebProject;

namespace NorvoFen.Main.ProjectUpgrading.UI;

/// <summary>
/// Argument während des Modals "ProjectUpgradeWizardComponent".
/// </summary>
public sealed class ProjectUpgradeWizardComponentInformation
{
	/// <summary>
	/// "true" wenn an dieser Stelle eine Rückfrage nach einem MessageBox
	/// stattfinden soll, "false" wenn diese Rückfrage schon stattgefunden hat.
	/// </summary>
	public bool ShouldAskConfirmation { get; init; }


	/// <summary>
	/// "true" wenn das aktuelle Projekt Breaking-Changes hat,
	/// "false" wenn keine kritischen Breaking-Changes vorhanden sind.
	/// </summary>
	public bool IsMajorUpgrade { get; init; }


	/// <summary>
	/// "true" wenn man den Vorgang abbrechen kann,
	/// "false" wenn man den Vorgang NICHT abbrechen kann.
	/// </summary>
	public bool CanCancelUpgrade { get; init; }


	/// <summary>
	/// Informationen darüber, um welches Projekt es inhaltlich geht (Anzeigename für das
	/// Basisverzeichnis, ZPWEB-Dateiname ohne Erweiterung oder ähnliches).
	/// </summary>
	public string ProjectName { get; init; }


	/// <summary>
	/// Text über dem Fortschrittsbalken während der Aktualisierung.
	/// </summary>
	public string ProcessingText { get; init; }


	/// <summary>
	/// Liefert den eigentlichen Async-Verarbeiter der Projektaktualisierung.
	/// Wenn dieser ungesetzt bleibt, wird ein Task zurückgegeben, welcher
	/// sofort ein leeres Ergebnis liefert.
	/// </summary>
	public Func<ProjectUpgradeWizardComponentPerformRequest, Task<ProjectUpgradeWizardComponentPerformResult>> PerformUpgradeAsync { get; init; }
		= _ => Task.FromResult(new ProjectUpgradeWizardComponentPerformResult());
}
