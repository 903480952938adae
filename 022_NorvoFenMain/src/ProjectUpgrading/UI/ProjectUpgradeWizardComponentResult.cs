using System.Windows.Forms;
using NorvoFen.RuntimeBusinessLogic.Upgrading.WebProject;

namespace NorvoFen.Main.ProjectUpgrading.UI;

/// <summary>
/// Ergebnis des Modals "ProjectUpgradeWizardComponent".
/// </summary>
public sealed class ProjectUpgradeWizardComponentResult
{
	/// <summary>
	/// Wert, welcher noch erkennen lässt, ob man einfach nur [Nein]
	/// gedrückt hat, oder stattdessen den Vorgang mit [Abbrechen]
	/// beendet hat.
	/// </summary>
	public DialogResult Result { get; init; } = DialogResult.Cancel;


	/// <summary>
	/// "true" wenn der Upgrader hier möglichst fehlertolerant vorgehen soll,
	/// "false" wenn bei kritischen Fehlern ein Dialog wegen "erkannter Manipulation"
	/// angezeigt werden soll. Bei "true" wird zudem auch eine Warnung ohne Strafandrohung
	/// aktiviert.
	/// </summary>
	public bool ErrorTolerantUpgradingForManufacturer { get; init; }


	/// <summary>
	/// "true" wenn ein Upgrade stattfand,
	/// "false" wenn kein Upgrade stattfand (Projekt war schon auf dem neuesten Stand oder es wurde abgebrochen).
	/// </summary>
	public bool DidRunUpgrade { get; init; }


	/// <summary>
	/// Ergebnis der Projektaktualisierung.
	/// </summary>
	public WebProjectUpgradePerformResult UpgradePerformResult { get; init; } = new ();


	/// <summary>
	/// Gibt an, ob der Upgrader abgebrochen wurde.
	/// </summary>
	public bool WasCancelled { get; init; }


	/// <summary>
	/// Ein Fehler, der dazu führte, dass der Upgrader mit "Fehler!" beendete.
	/// </summary>
	public Exception Exception { get; init; } = null;
}
