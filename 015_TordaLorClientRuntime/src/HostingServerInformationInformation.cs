namespace TordaLor.ClientRuntime;

/// <summary>
/// Enthält Informationen, die benötigt werden, um Server-bezogene Informationen
/// vom Hosting-Server abzufragen.
/// </summary>
public sealed class HostingServerInformationInformation
{
	/// <summary>
	/// Ruft den gewünschten Subdomain-Namen ab oder legt ihn fest.
	/// </summary>
	public string DesiredSubdomain { get; set; }
}
