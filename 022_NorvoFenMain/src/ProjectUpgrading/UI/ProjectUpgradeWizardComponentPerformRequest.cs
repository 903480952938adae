using System.Threading;
using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.Main.ProjectUpgrading.UI;

/// <summary>
/// Argument einer Projektaktualisierung.
/// </summary>
public sealed class ProjectUpgradeWizardComponentPerformRequest
{
	/// <summary>
	/// "true" wenn der Upgrader hier möglichst fehlertolerant vorgehen soll,
	/// "false" wenn bei kritischen Fehlern ein Dialog wegen "erkannter Manipulation"
	/// angezeigt werden soll. Bei "true" wird zudem auch eine Warnung ohne Strafandrohung
	/// aktiviert.
	/// </summary>
	public bool ErrorTolerantUpgradingForManufacturer { get; init; }


	/// <summary>
	/// Liefert den Abbruch für den Vorgang.
	/// </summary>
	public CancellationToken CancellationToken { get; init; }


	/// <summary>
	/// Fortschrittshandling.
	/// </summary>
	public Cancelable Progress { get; init; }
}
