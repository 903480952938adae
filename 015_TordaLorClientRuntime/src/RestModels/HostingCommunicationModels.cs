namespace TordaLor.ClientRuntime.RestModels;

/// <summary>
/// Repräsentiert ein generisches Name-/Wert-Paar für technische Erweiterungsfelder.
/// </summary>
public sealed class InfoPair
{
	/// <summary>
	/// Ruft den Namen ab oder legt ihn fest.
	/// </summary>
	public string Name { get; set; }

	/// <summary>
	/// Ruft den Wert ab oder legt ihn fest.
	/// </summary>
	public string Value { get; set; }
}

/// <summary>
/// Enthält Informationen zur Namensverfügbarkeitsprüfung.
/// </summary>
public sealed class SubdomainAvailabilityInformationRequestInformation
{
	/// <summary>
	/// Ruft den freischaltungsspezifischen Schlüssel ab oder legt ihn fest.
	/// </summary>
	public string ApiKey { get; set; }

	/// <summary>
	/// Ruft die Benutzer-E-Mail-Adresse ab oder legt sie fest.
	/// </summary>
	public string ProducerUserEMailAddress { get; set; }

	/// <summary>
	/// Ruft das Kennwort ab oder legt es fest.
	/// </summary>
	public string ProducerUserPassword { get; set; }

	/// <summary>
	/// Ruft die Client-Versionsnummer ab oder legt sie fest.
	/// </summary>
	public string ClientVersionNumber { get; set; }

	/// <summary>
	/// Ruft das Client-Build-Datum ab oder legt es fest.
	/// </summary>
	public DateTime ClientVersionDate { get; set; }

	/// <summary>
	/// Ruft den gewünschten Subdomain-Namen ab oder legt ihn fest.
	/// </summary>
	public string DesiredSubdomain { get; set; }

	/// <summary>
	/// Ruft generische Parameterpaare ab oder legt sie fest.
	/// </summary>
	public InfoPair[] GenericParameters { get; set; }
}

/// <summary>
/// Enthält das Ergebnis der Namensverfügbarkeitsprüfung.
/// </summary>
public sealed class SubdomainAvailabilityInformationResult
{
	/// <summary>
	/// Ruft den geprüften Subdomain-Namen ab oder legt ihn fest.
	/// </summary>
	public string DesiredSubdomain { get; set; }

	/// <summary>
	/// Ruft ab oder legt fest, ob der Name verfügbar ist.
	/// </summary>
	public bool IsSuccess { get; set; }

	/// <summary>
	/// Ruft eine Rückmeldung ab oder legt sie fest.
	/// </summary>
	public string Message { get; set; }

	/// <summary>
	/// Ruft alternative Vorschläge ab oder legt sie fest.
	/// </summary>
	public string[] AlternativeSubdomains { get; set; }

	/// <summary>
	/// Ruft zusätzliche Rückgabefelder ab oder legt sie fest.
	/// </summary>
	public InfoPair[] GenericResults { get; set; }
}

/// <summary>
/// Enthält Anfrageinformationen für Server-Informationen.
/// </summary>
public sealed class ServerInformationRequestInformation
{
	/// <summary>
	/// Ruft den freischaltungsspezifischen Schlüssel ab oder legt ihn fest.
	/// </summary>
	public string ApiKey { get; set; }

	/// <summary>
	/// Ruft die Benutzer-E-Mail-Adresse ab oder legt sie fest.
	/// </summary>
	public string ProducerUserEMailAddress { get; set; }

	/// <summary>
	/// Ruft das Kennwort ab oder legt es fest.
	/// </summary>
	public string ProducerUserPassword { get; set; }

	/// <summary>
	/// Ruft die Client-Versionsnummer ab oder legt sie fest.
	/// </summary>
	public string ClientVersionNumber { get; set; }

	/// <summary>
	/// Ruft das Client-Build-Datum ab oder legt es fest.
	/// </summary>
	public DateTime ClientVersionDate { get; set; }

	/// <summary>
	/// Ruft generische Parameterpaare ab oder legt sie fest.
	/// </summary>
	public InfoPair[] GenericParameters { get; set; }
}

/// <summary>
/// Enthält die Server-Informationen.
/// </summary>
public sealed class ServerInformationResult
{
	/// <summary>
	/// Ruft die für den Server gültige Upload-Basis-URL ab oder legt sie fest.
	/// </summary>
	public string PublicRootUrl { get; set; }

	/// <summary>
	/// Ruft zusätzliche Rückgabefelder ab oder legt sie fest.
	/// </summary>
	public InfoPair[] GenericResults { get; set; }
}

/// <summary>
/// Enthält Daten zur Initialisierung eines Einzeldatei-Uploads.
/// </summary>
public sealed class SendFileInitializeInformation
{
	/// <summary>
	/// Ruft den freischaltungsspezifischen Schlüssel ab oder legt ihn fest.
	/// </summary>
	public string ApiKey { get; set; }

	/// <summary>
	/// Ruft die Benutzer-E-Mail-Adresse ab oder legt sie fest.
	/// </summary>
	public string ProducerUserEMailAddress { get; set; }

	/// <summary>
	/// Ruft das Kennwort ab oder legt es fest.
	/// </summary>
	public string ProducerUserPassword { get; set; }

	/// <summary>
	/// Ruft die Client-Versionsnummer ab oder legt sie fest.
	/// </summary>
	public string ClientVersionNumber { get; set; }

	/// <summary>
	/// Ruft das Client-Build-Datum ab oder legt es fest.
	/// </summary>
	public DateTime ClientVersionDate { get; set; }

	/// <summary>
	/// Ruft den technischen Lizenzbezeichner ab oder legt ihn fest.
	/// </summary>
	public string ClientLicenseKey { get; set; }

	/// <summary>
	/// Ruft den Namen des Client-Rechners ab oder legt ihn fest.
	/// </summary>
	public string ClientMachineName { get; set; }

	/// <summary>
	/// Ruft den gewünschten Pfad der Datei auf dem Server ab oder legt ihn fest.
	/// </summary>
	public string FilePathOnServer { get; set; }

	/// <summary>
	/// Ruft die vollständige Dateigröße in Bytes ab oder legt sie fest.
	/// </summary>
	public long TotalFileSizeBytes { get; set; }

	/// <summary>
	/// Ruft die Anzahl der erwarteten Übertragungspakete ab oder legt sie fest.
	/// </summary>
	public int TotalNumberOfPackets { get; set; }

	/// <summary>
	/// Ruft generische Parameterpaare ab oder legt sie fest.
	/// </summary>
	public InfoPair[] GenericParameters { get; set; }
}

/// <summary>
/// Enthält das Ergebnis der Einzeldatei-Upload-Initialisierung.
/// </summary>
public sealed class SendFileInitializeResult
{
	/// <summary>
	/// Ruft den gültigen Server-Pfad der angenommenen Datei ab oder legt ihn fest.
	/// </summary>
	public string FilePathOnServer { get; set; }

	/// <summary>
	/// Ruft den eindeutigen technischen Upload-Schlüssel ab oder legt ihn fest.
	/// </summary>
	public string UniqueToken { get; set; }

	/// <summary>
	/// Ruft weitere technische Rückgabefelder ab oder legt sie fest.
	/// </summary>
	public InfoPair[] GenericResults { get; set; }
}

/// <summary>
/// Enthält Daten zur Initialisierung des Paket-Uploads.
/// </summary>
public sealed class SendPackageInitializeInformation
{
	/// <summary>
	/// Ruft den freischaltungsspezifischen Schlüssel ab oder legt ihn fest.
	/// </summary>
	public string ApiKey { get; set; }

	/// <summary>
	/// Ruft die Benutzer-E-Mail-Adresse ab oder legt sie fest.
	/// </summary>
	public string ProducerUserEMailAddress { get; set; }

	/// <summary>
	/// Ruft das Kennwort ab oder legt es fest.
	/// </summary>
	public string ProducerUserPassword { get; set; }

	/// <summary>
	/// Ruft die Client-Versionsnummer ab oder legt sie fest.
	/// </summary>
	public string ClientVersionNumber { get; set; }

	/// <summary>
	/// Ruft das Client-Build-Datum ab oder legt es fest.
	/// </summary>
	public DateTime ClientVersionDate { get; set; }

	/// <summary>
	/// Ruft den technischen Lizenzbezeichner ab oder legt ihn fest.
	/// </summary>
	public string ClientLicenseKey { get; set; }

	/// <summary>
	/// Ruft den Namen des Client-Rechners ab oder legt ihn fest.
	/// </summary>
	public string ClientMachineName { get; set; }

	/// <summary>
	/// Ruft die Größe des gepackten Containers in Bytes ab oder legt sie fest.
	/// </summary>
	public long TotalPackageSizeBytes { get; set; }

	/// <summary>
	/// Ruft die Summe der Rohdateigrößen in Bytes ab oder legt sie fest.
	/// </summary>
	public long TotalPayloadSizeBytes { get; set; }

	/// <summary>
	/// Ruft die Anzahl der erwarteten Übertragungspakete ab oder legt sie fest.
	/// </summary>
	public int TotalNumberOfPackets { get; set; }

	/// <summary>
	/// Ruft die Anzahl der Dateien im Paket ab oder legt sie fest.
	/// </summary>
	public int FileCount { get; set; }

	/// <summary>
	/// Ruft generische Parameterpaare ab oder legt sie fest.
	/// </summary>
	public InfoPair[] GenericParameters { get; set; }
}

/// <summary>
/// Enthält das Ergebnis der Paket-Upload-Initialisierung.
/// </summary>
public sealed class SendPackageInitializeResult
{
	/// <summary>
	/// Ruft den eindeutigen technischen Upload-Schlüssel ab oder legt ihn fest.
	/// </summary>
	public string UniqueToken { get; set; }

	/// <summary>
	/// Ruft weitere technische Rückgabefelder ab oder legt sie fest.
	/// </summary>
	public InfoPair[] GenericResults { get; set; }
}

/// <summary>
/// Enthält ein einzelnes Übertragungspaket.
/// </summary>
public sealed class SendFileTransferInformation
{
	/// <summary>
	/// Ruft den freischaltungsspezifischen Schlüssel ab oder legt ihn fest.
	/// </summary>
	public string ApiKey { get; set; }

	/// <summary>
	/// Ruft die Benutzer-E-Mail-Adresse ab oder legt sie fest.
	/// </summary>
	public string ProducerUserEMailAddress { get; set; }

	/// <summary>
	/// Ruft das Kennwort ab oder legt es fest.
	/// </summary>
	public string ProducerUserPassword { get; set; }

	/// <summary>
	/// Ruft die Client-Versionsnummer ab oder legt sie fest.
	/// </summary>
	public string ClientVersionNumber { get; set; }

	/// <summary>
	/// Ruft das Client-Build-Datum ab oder legt es fest.
	/// </summary>
	public DateTime ClientVersionDate { get; set; }

	/// <summary>
	/// Ruft den eindeutigen Upload-Schlüssel ab oder legt ihn fest.
	/// </summary>
	public string UniqueToken { get; set; }

	/// <summary>
	/// Ruft die Nutzdaten des Pakets ab oder legt sie fest.
	/// </summary>
	public byte[] Bytes { get; set; }

	/// <summary>
	/// Ruft die laufende Paketnummer ab oder legt sie fest.
	/// </summary>
	public int PacketNumber { get; set; }

	/// <summary>
	/// Ruft generische Parameterpaare ab oder legt sie fest.
	/// </summary>
	public InfoPair[] GenericParameters { get; set; }
}

/// <summary>
/// Enthält das Ergebnis eines Übertragungspakets.
/// </summary>
public sealed class SendFileTransferResult
{
	/// <summary>
	/// Ruft den Server-Pfad der hochgeladenen Datei ab oder legt ihn fest.
	/// </summary>
	public string FilePathOnServer { get; set; }

	/// <summary>
	/// Ruft den eindeutigen Upload-Schlüssel ab oder legt ihn fest.
	/// </summary>
	public string UniqueToken { get; set; }

	/// <summary>
	/// Ruft ab oder legt fest, ob der Upload abgeschlossen ist.
	/// </summary>
	public bool FinishedUploading { get; set; }

	/// <summary>
	/// Ruft weitere technische Rückgabefelder ab oder legt sie fest.
	/// </summary>
	public InfoPair[] GenericResults { get; set; }
}

/// <summary>
/// Enthält Daten zum Entfernen von Dateien auf dem Hosting-Server.
/// </summary>
public sealed class RemoveFilesInformation
{
	/// <summary>
	/// Ruft den freischaltungsspezifischen Schlüssel ab oder legt ihn fest.
	/// </summary>
	public string ApiKey { get; set; }

	/// <summary>
	/// Ruft die Benutzer-E-Mail-Adresse ab oder legt sie fest.
	/// </summary>
	public string ProducerUserEMailAddress { get; set; }

	/// <summary>
	/// Ruft das Kennwort ab oder legt es fest.
	/// </summary>
	public string ProducerUserPassword { get; set; }

	/// <summary>
	/// Ruft die zu entfernenden relativen Dateipfade ab oder legt sie fest.
	/// </summary>
	public string[] FilePathsOnServer { get; set; }

	/// <summary>
	/// Ruft generische Parameterpaare ab oder legt sie fest.
	/// </summary>
	public InfoPair[] GenericParameters { get; set; }
}

/// <summary>
/// Enthält das Ergebnis des Entfernens von Dateien.
/// </summary>
public sealed class RemoveFilesResult
{
	/// <summary>
	/// Ruft weitere Rückgabefelder ab oder legt sie fest.
	/// </summary>
	public InfoPair[] GenericResults { get; set; }
}

/// <summary>
/// Enthält Daten zum Entfernen von Verzeichnissen auf dem Hosting-Server.
/// </summary>
public sealed class RemoveFoldersInformation
{
	/// <summary>
	/// Ruft den freischaltungsspezifischen Schlüssel ab oder legt ihn fest.
	/// </summary>
	public string ApiKey { get; set; }

	/// <summary>
	/// Ruft die Benutzer-E-Mail-Adresse ab oder legt sie fest.
	/// </summary>
	public string ProducerUserEMailAddress { get; set; }

	/// <summary>
	/// Ruft das Kennwort ab oder legt es fest.
	/// </summary>
	public string ProducerUserPassword { get; set; }

	/// <summary>
	/// Ruft die zu entfernenden relativen Verzeichnispfade ab oder legt sie fest.
	/// </summary>
	public string[] FolderPathsOnServer { get; set; }

	/// <summary>
	/// Ruft ab oder legt fest, ob nur leere Verzeichnisse entfernt werden sollen.
	/// </summary>
	public bool OnlyIfEmpty { get; set; }

	/// <summary>
	/// Ruft generische Parameterpaare ab oder legt sie fest.
	/// </summary>
	public InfoPair[] GenericParameters { get; set; }
}

/// <summary>
/// Enthält das Ergebnis des Entfernens von Verzeichnissen.
/// </summary>
public sealed class RemoveFoldersResult
{
	/// <summary>
	/// Ruft weitere Rückgabefelder ab oder legt sie fest.
	/// </summary>
	public InfoPair[] GenericResults { get; set; }
}

/// <summary>
/// Enthält Daten zur Ausführung eines serverseitigen technischen Kommandos.
/// </summary>
public sealed class PerformCommandInformation
{
	/// <summary>
	/// Ruft den freischaltungsspezifischen Schlüssel ab oder legt ihn fest.
	/// </summary>
	public string ApiKey { get; set; }

	/// <summary>
	/// Ruft die Benutzer-E-Mail-Adresse ab oder legt sie fest.
	/// </summary>
	public string ProducerUserEMailAddress { get; set; }

	/// <summary>
	/// Ruft das Kennwort ab oder legt es fest.
	/// </summary>
	public string ProducerUserPassword { get; set; }

	/// <summary>
	/// Ruft die Client-Versionsnummer ab oder legt sie fest.
	/// </summary>
	public string ClientVersionNumber { get; set; }

	/// <summary>
	/// Ruft das Client-Build-Datum ab oder legt es fest.
	/// </summary>
	public DateTime ClientVersionDate { get; set; }

	/// <summary>
	/// Ruft den technischen Kommandonamen ab oder legt ihn fest.
	/// </summary>
	public string CommandName { get; set; }

	/// <summary>
	/// Ruft generische Parameterpaare ab oder legt sie fest.
	/// </summary>
	public InfoPair[] GenericParameters { get; set; }
}

/// <summary>
/// Enthält das Ergebnis eines serverseitigen technischen Kommandos.
/// </summary>
public sealed class PerformCommandResult
{
	/// <summary>
	/// Ruft weitere Rückgabefelder ab oder legt sie fest.
	/// </summary>
	public InfoPair[] GenericResults { get; set; }
}

/// <summary>
/// Enthält Daten zur Prüfung vorhandener Dateien auf dem Hosting-Server.
/// </summary>
public sealed class FileExistsInformation
{
	/// <summary>
	/// Ruft den freischaltungsspezifischen Schlüssel ab oder legt ihn fest.
	/// </summary>
	public string ApiKey { get; set; }

	/// <summary>
	/// Ruft die Benutzer-E-Mail-Adresse ab oder legt sie fest.
	/// </summary>
	public string ProducerUserEMailAddress { get; set; }

	/// <summary>
	/// Ruft das Kennwort ab oder legt es fest.
	/// </summary>
	public string ProducerUserPassword { get; set; }

	/// <summary>
	/// Ruft die Client-Versionsnummer ab oder legt sie fest.
	/// </summary>
	public string ClientVersionNumber { get; set; }

	/// <summary>
	/// Ruft das Client-Build-Datum ab oder legt es fest.
	/// </summary>
	public DateTime ClientVersionDate { get; set; }

	/// <summary>
	/// Ruft generische Parameterpaare ab oder legt sie fest.
	/// </summary>
	public InfoPair[] GenericParameters { get; set; }

	/// <summary>
	/// Ruft den relativen Dateinamen ab oder legt ihn fest.
	/// </summary>
	public string RelativeFilePath { get; set; }
}

/// <summary>
/// Enthält das Ergebnis der Prüfung vorhandener Dateien.
/// </summary>
public sealed class FileExistsResult
{
	/// <summary>
	/// Ruft ab oder legt fest, ob die Datei vorhanden ist.
	/// </summary>
	public bool Exists { get; set; }

	/// <summary>
	/// Ruft weitere Rückgabefelder ab oder legt sie fest.
	/// </summary>
	public InfoPair[] GenericResults { get; set; }
}

/// <summary>
/// Enthält Daten zum Abrufen einer Liste vorhandener Dateien unterhalb eines KAP-Ordners.
/// </summary>
public sealed class DownloadFolderListInformation
{
	/// <summary>
	/// Ruft den freischaltungsspezifischen Schlüssel ab oder legt ihn fest.
	/// </summary>
	public string ApiKey { get; set; }

	/// <summary>
	/// Ruft die Benutzer-E-Mail-Adresse ab oder legt sie fest.
	/// </summary>
	public string ProducerUserEMailAddress { get; set; }

	/// <summary>
	/// Ruft das Kennwort ab oder legt es fest.
	/// </summary>
	public string ProducerUserPassword { get; set; }

	/// <summary>
	/// Ruft die Client-Versionsnummer ab oder legt sie fest.
	/// </summary>
	public string ClientVersionNumber { get; set; }

	/// <summary>
	/// Ruft das Client-Build-Datum ab oder legt es fest.
	/// </summary>
	public DateTime ClientVersionDate { get; set; }

	/// <summary>
	/// Ruft generische Parameterpaare ab oder legt sie fest.
	/// </summary>
	public InfoPair[] GenericParameters { get; set; }

	/// <summary>
	/// Ruft den zu prüfenden Ordnerpfad relativ zum Subdomain-Stamm ab oder legt ihn fest.
	/// </summary>
	public string RelativeFolderPath { get; set; }

	/// <summary>
	/// Ruft das optionale Suchmuster ab oder legt es fest.
	/// </summary>
	public string SearchPattern { get; set; }

	/// <summary>
	/// Ruft ab oder legt fest, ob untergeordnete Ordner einbezogen werden sollen.
	/// </summary>
	public bool Recursive { get; set; }
}

/// <summary>
/// Enthält das Ergebnis einer Ordner-Dateiliste.
/// </summary>
public sealed class DownloadFolderListResult
{
	/// <summary>
	/// Ruft die gefundenen Dateien ab oder legt sie fest.
	/// </summary>
	public DownloadFileInfo[] Files { get; set; }

	/// <summary>
	/// Ruft weitere Rückgabefelder ab oder legt sie fest.
	/// </summary>
	public InfoPair[] GenericResults { get; set; }
}

/// <summary>
/// Enthält Daten zum Abrufen einer einzelnen Datei.
/// </summary>
public sealed class DownloadFileInformation
{
	/// <summary>
	/// Ruft den freischaltungsspezifischen Schlüssel ab oder legt ihn fest.
	/// </summary>
	public string ApiKey { get; set; }

	/// <summary>
	/// Ruft die Benutzer-E-Mail-Adresse ab oder legt sie fest.
	/// </summary>
	public string ProducerUserEMailAddress { get; set; }

	/// <summary>
	/// Ruft das Kennwort ab oder legt es fest.
	/// </summary>
	public string ProducerUserPassword { get; set; }

	/// <summary>
	/// Ruft die Client-Versionsnummer ab oder legt sie fest.
	/// </summary>
	public string ClientVersionNumber { get; set; }

	/// <summary>
	/// Ruft das Client-Build-Datum ab oder legt es fest.
	/// </summary>
	public DateTime ClientVersionDate { get; set; }

	/// <summary>
	/// Ruft generische Parameterpaare ab oder legt sie fest.
	/// </summary>
	public InfoPair[] GenericParameters { get; set; }

	/// <summary>
	/// Ruft den relativen Dateinamen ab oder legt ihn fest.
	/// </summary>
	public string RelativeFilePath { get; set; }
}

/// <summary>
/// Enthält das Ergebnis eines einzelnen Datei-Downloads.
/// </summary>
public sealed class DownloadFileResult
{
	/// <summary>
	/// Ruft die Dateinutzdaten ab oder legt sie fest.
	/// </summary>
	public byte[] FileContent { get; set; }

	/// <summary>
	/// Ruft den relativen Dateinamen ab oder legt ihn fest.
	/// </summary>
	public string RelativeFilePath { get; set; }

	/// <summary>
	/// Ruft die Dateigröße in Bytes ab oder legt sie fest.
	/// </summary>
	public long FileSize { get; set; }

	/// <summary>
	/// Ruft weitere Rückgabefelder ab oder legt sie fest.
	/// </summary>
	public InfoPair[] GenericResults { get; set; }
}

/// <summary>
/// Enthält Informationen zu einer vorhandenen Datei.
/// </summary>
public sealed class DownloadFileInfo
{
	/// <summary>
	/// Ruft den vom Server gelieferten relativen Dateipfad gegenüber dem KAP- oder Artikelnamensstamm ab oder legt ihn fest.
	/// </summary>
	public string RelativeFilePathToRoot { get; set; }

	/// <summary>
	/// Ruft den relativen Dateinamen gegenüber dem angeforderten Listenordner ab oder legt ihn fest.
	/// </summary>
	public string RelativeFilePathToRequestedFolder { get; set; }

	/// <summary>
	/// Ruft die Dateigröße in Bytes ab oder legt sie fest.
	/// </summary>
	public long FileSize { get; set; }
}
