namespace TordaLor.ClientRuntime;

/// <summary>
/// Enthält das Ergebnis der Prüfung eines Subdomain-Namens auf Verfügbarkeit.
/// </summary>
public sealed class HostingSubdomainAvailabilityResult
{
	/// <summary>
	/// Ruft den geprüften Subdomain-Namen ab oder legt ihn fest.
	/// </summary>
	public string DesiredSubdomain { get; set; }

	/// <summary>
	/// Ruft ab oder legt fest, ob der gewünschte Subdomain-Name verfügbar ist.
	/// </summary>
	public bool IsSuccess { get; set; }

	/// <summary>
	/// Ruft eine vom Hosting-Server gelieferte Meldung ab oder legt sie fest.
	/// </summary>
	public string Message { get; set; }

	/// <summary>
	/// Ruft alternative Subdomain-Namen ab oder legt sie fest.
	/// </summary>
	public string[] AlternativeSubdomains { get; set; }
}
