namespace TordaLor.ClientRuntime;

/// <summary>
/// Enthält die vom Hosting-Server gemeldeten Server-Informationen.
/// </summary>
public sealed class HostingServerInformationResult
{
	/// <summary>
	/// Ruft die für den Server ermittelte Upload-Basis-URL ab oder legt sie fest.
	/// </summary>
	public string PublicRootUrl { get; set; }
}
