namespace TordaLor.ClientRuntime;

/// <summary>
/// Enthält zentrale Standard- und AppSettings-Namen des Hosting-Uploadclients.
/// </summary>
public static class HostingClientDefaults
{
	/// <summary>
	/// Standardgröße einer logischen Übertragungseinheit in Bytes.
	/// </summary>
	public const int DefaultChunkSizeBytes = 1048576;

	/// <summary>
	/// Default-Wert für Paket-Uploads.
	/// </summary>
	public const bool DefaultEnablePackageUpload = true;

	/// <summary>
	/// Default-Grenze für die Anzahl der Dateien pro Paket.
	/// </summary>
	public const int DefaultMaxPackageFileCount = 50;

	/// <summary>
	/// Default-Grenze für die Summe der Rohdateigrößen pro Paket in Bytes.
	/// </summary>
	public const long DefaultMaxPackagePayloadBytes = 134217728;

	/// <summary>
	/// Bestehender Default-API-Schlüssel.
	/// </summary>
	public const string DefaultApiKey = "00000000-0000-0000-0000-000000000000";

	/// <summary>
	/// Bestehender Default-WebService-Endpunkt.
	/// </summary>
	public const string DefaultServerWebServiceUri = "https://hostingupload.example/17.2/v1.0/hosting-communication/";

	/// <summary>
	/// AppSettings-Schlüssel für den ApiKey.
	/// </summary>
	public const string AppSettingsApiKeyKey = "NorvoFen.HostingUpload.ApiKey";

	/// <summary>
	/// AppSettings-Schlüssel für den HTTP/HTTPS-Endpunkt.
	/// </summary>
	public const string AppSettingsServerWebServiceUriKey = "NorvoFen.HostingUpload.ApiEndpointUrl";

	/// <summary>
	/// AppSettings-Schlüssel für den technischen Lizenzbezeichner.
	/// </summary>
	public const string AppSettingsClientLicenseKeyKey = "NorvoFen.HostingUpload.LicenseKey";

	/// <summary>
	/// AppSettings-Schlüssel für den Client-Rechnernamen.
	/// </summary>
	public const string AppSettingsClientMachineNameKey = "NorvoFen.HostingUpload.ClientMachineName";

	/// <summary>
	/// AppSettings-Schlüssel für die Chunkgröße.
	/// </summary>
	public const string AppSettingsChunkSizeBytesKey = "NorvoFen.HostingUpload.ChunkSizeBytes";

	/// <summary>
	/// AppSettings-Schlüssel für die Aktivierung von Paket-Uploads.
	/// </summary>
	public const string AppSettingsEnablePackageUploadKey = "NorvoFen.HostingUpload.EnablePackageUpload";

	/// <summary>
	/// AppSettings-Schlüssel für die maximale Dateianzahl pro Paket.
	/// </summary>
	public const string AppSettingsMaxPackageFileCountKey = "NorvoFen.HostingUpload.MaxPackageFileCount";

	/// <summary>
	/// AppSettings-Schlüssel für die maximale Summe der Rohdateigrößen pro Paket.
	/// </summary>
	public const string AppSettingsMaxPackagePayloadBytesKey = "NorvoFen.HostingUpload.MaxPackagePayloadBytes";
}
