namespace TordaLor.ClientRuntime;

/// <summary>
/// Erweitert die bestehende Schnittstelle für Upload-Fortschritt.
/// Der ursprüngliche Vertrag bleibt unverändert gültig.
/// </summary>
public interface IClientUploadProgressNotify : IClientProgressNotify
{
	/// <summary>
	/// Meldet den aktuellen Upload-Fortschritt.
	/// </summary>
	/// <param name="progress">Fortschrittsinformationen.</param>
	void ReportUploadProgress(HostingClientUploadProgressInfo progress);
}
