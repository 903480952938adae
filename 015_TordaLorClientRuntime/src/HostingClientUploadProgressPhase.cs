namespace TordaLor.ClientRuntime;

/// <summary>
/// Kennzeichnet die aktuelle Phase eines Uploads.
/// </summary>
public enum HostingClientUploadProgressPhase
{
	/// <summary>
	/// Datei(en) werden für den Paket-Upload lokal verpackt.
	/// </summary>
	PreparingPackage,

	/// <summary>
	/// Das gepackte Paket wird übertragen.
	/// </summary>
	UploadingPackage,

	/// <summary>
	/// Eine Datei wird übertragen.
	/// </summary>
	UploadingFile,

	/// <summary>
	/// Der Server verarbeitet die übertragenen Daten.
	/// </summary>
	ProcessingOnServer
}
