namespace NorvoFen.Main.ProjectSending;

/// <summary>
/// Wird für das Senden eines Projektes benutzt.
/// </summary>
public sealed class ProjectSendInformation
{
	/// <summary>
	/// E-Mail-Adresse des Senders.
	/// </summary>
	public string SenderEMail { get; set; }


	/// <summary>
	/// E-Mail-Adresse des Empfängers.
	/// </summary>
	public string ReceiverEMail { get; set; }


	/// <summary>
	/// Entweder "null" oder eine zusätzliche Beschreibung durch den Benutzer hinsichtlich der Frage,
	/// was er eigentlich senden möchte.
	/// </summary>
	public string AdditionalRemarks { get; set; }


	/// <summary>
	/// "true" wenn das Senden als Aktion der GUI angefordert wurde.
	/// Bei "false" kann es sich auch um eine interne Aktion aufgrund einer 
	/// Fehlerinformationskette handeln.
	/// </summary>
	public bool IsFromManualAction { get; set; }


	/// <summary>
	/// Der zu meldende Ausnahmefehler (kann "null" sein).
	/// </summary>
	public Exception Exception { get; set; }


	/// <summary>
	/// Der zu meldende Ergebnisse des Upgradevorgangs (kann "null" sein).
	/// </summary>
	public NorvoFen.RuntimeBusinessLogic.Upgrading.WebProject.WebProjectUpgradePerformResult UpgradePerformResult { get; set; }


	/// <summary>
	/// Notification-Zugriff auf den Bearbeitungsstand der Verarbeitung
	/// (eine Progressbar muss eine Logzeile erst verdauen,
	/// um sie überhaupt anzeigen zu können).
	/// </summary>
	public ProjectSendingGuiNotifyInteractions GuiNotifyLog { get; set; }


	/// <summary>
	/// Sollen Meida-Dateien versendet werden.
	/// </summary>
	public bool IncludeAssets { get; set; } = false;
}
