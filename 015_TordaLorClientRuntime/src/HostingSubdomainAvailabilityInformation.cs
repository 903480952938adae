namespace TordaLor.ClientRuntime;

/// <summary>
/// Enthält Informationen, die zur Prüfung der Verfügbarkeit eines Subdomain-Namens benötigt werden.
/// </summary>
public sealed class HostingSubdomainAvailabilityInformation
{
	/// <summary>
	/// Ruft den gewünschten Subdomain-Namen ab oder legt ihn fest.
	/// </summary>
	public string DesiredSubdomain { get; set; }

	/// <summary>
	/// Ruft den Benutzernamen ab oder legt ihn fest.
	/// </summary>
	public string UserName { get; set; }
}
