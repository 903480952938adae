using SyvaZa.Runtime.Protocols.Base;

namespace SyvaZa.Runtime.Protocols.FtpProtocol
{

/// <summary>
/// FTP-specific settings; the workaround flags target servers that close or corrupt data transfers.
/// </summary>
public class FtpConfiguration : BaseFtpConfiguration
{
	/// <summary>
	/// Falsch beendete Datenübertragungen beim Download abfangen.
	/// </summary>
	public bool EnableBrokenShutdownWorkaround { get; set; } = true;

	/// <summary>
	/// Null means no TLS settings are given.
	/// </summary>
	public FtpTlsSettings? TlsSettings { get; set; }

	/// <summary>
	/// Für den Fall, dass Dateien scheinbar komplett hochgeladen wurden
	/// aber auf dem Server falsch bzw. in Teilen beschädigt ankommen, kann
	/// hier eine Pause in dem Stream eingebaut werden.
	/// </summary>
	public bool EnableImproperDataCloseWorkaround { get; set; }
	/// <summary>
	/// Verzeichnisinhalt anhand der Berechtigungsinformationen ermitteln.
	/// </summary>
	public bool AlternativeDirectoryDetection { get; set; }

	/// <summary>
	/// Eventuelle IP-Adresse im PASV-Kommando durch die zur Verbindung
	/// verwendete IP-Adresse ersetzen.
	/// </summary>
	public bool IgnorePassiveModeAddress { get; set; }

	/// <summary>
	/// Den PASSIVE Channel erst zum Serverzugriff öffnen,
	/// dadurch wird u.U. die Wartezeit zwischen Verbindungsaufbau
	/// und erster Server-Aktion reduziert.
	/// </summary>
	public bool ConnectPassiveLater { get; set; }

	/// <summary>
	/// Defaults to false like the other unset flags.
	/// </summary>
	public bool ForceExtendedDataChannelCommand { get; set; }

	/// <summary>
	/// Falls Dateien anscheinend in Teilen beim Server ankommen,
	/// kann hier eine Pause vor dem Schließen des Uploads aktiviert werden.
	/// </summary>
	public bool PauseBeforeUploadClose { get; set; }

	public bool ExtendedPassiveMode { get; set; }

	public override bool SupportsCommandExecution { get => true; }

	/// <summary>
	/// Unlike the other capability flags this is an auto-property, but it is likewise fixed at
	/// true.
	/// </summary>
	public override bool SupportsChmodExecution { get; } = true;

	public override bool SupportsSendFolderExecution { get => false; }

	public override bool SupportsFileRemovalExecution { get => true; }

	public override bool SupportsFolderRemovalExecution { get => true; }

	public override bool SupportsDownloadingFromServer { get => true; }

	public override bool SupportsFolderBrowsing { get => true; }

	public override string Identifier { get => "FTP"; }
}

}
