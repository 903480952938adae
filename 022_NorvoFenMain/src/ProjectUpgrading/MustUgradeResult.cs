namespace NorvoFen.Main.ProjectUpgrading
{
	#region internal class MustUgradeResult

	/// <summary>
	/// Klasse, die das Ergebnis der Prüfung auf ein nötiges Projekt-Upgrade repräsentiert.
	/// </summary>
	internal sealed class MustUgradeResult
	{
		/// <summary>
		/// Upgrade nötig?
		/// </summary>
		public bool MustUpgrade { get; init; }
		/// <summary>
		/// Nach einem Fehler das temporäre Projekt behalten?
		/// </summary>
		public bool KeepTemporaryProjectOnError { get; init; }
		/// <summary>
		/// Wurde die Rückfrage bereits erledigt?
		/// </summary>
		public bool ConfirmationWasHandled { get; init; }
		/// <summary>
		/// Upgrade quittieren?
		/// </summary>
		public bool ShouldAskConfirm { get; init; }
		/// <summary>
		/// Major-Upgrade?
		/// </summary>
		public bool IsMajorUpgrade { get; init; }
		/// <summary>
		/// untere Version des Major-Upgrades.
		/// </summary>
		public int MajorUpgradeFromVersion { get; init; }
		/// <summary>
		/// Legacy-Converter nötig?
		/// </summary>
		public bool NeedLegacyConverter { get; init; }
		/// <summary>
		/// Projekt-Name.
		/// </summary>
		public string ProjectName { get; init; }
	}
	#endregion
	
}
