namespace TordaLor.ClientRuntime;

/// <summary>
/// Beschreibt den aktuellen Fortschritt eines Pakets-Uploads.
/// </summary>
public sealed class HostingClientUploadProgressInfo
{
	/// <summary>
	/// Ruft die aktuelle Upload-Phase ab.
	/// </summary>
	public HostingClientUploadProgressPhase Phase { get; set; }

	/// <summary>
	/// Ruft die bereits übertragenen Bytes des Pakets ab.
	/// </summary>
	public long ProcessedBytes { get; set; }

	/// <summary>
	/// Ruft die gesamte Paketgröße in Bytes ab.
	/// </summary>
	public long TotalBytes { get; set; }

	/// <summary>
	/// Ruft die bereits serverseitig gespeicherten Dateien ab.
	/// </summary>
	public int ProcessedFiles { get; set; }

	/// <summary>
	/// Ruft die Gesamtzahl der erwarteten Dateien ab.
	/// </summary>
	public int TotalFiles { get; set; }

	/// <summary>
	/// Ruft die verbleibenden Bytes ab.
	/// </summary>
	public long RemainingBytes => Math.Max(0, TotalBytes - ProcessedBytes);
}
