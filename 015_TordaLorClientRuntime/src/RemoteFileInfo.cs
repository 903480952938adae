namespace TordaLor.ClientRuntime;

/// <summary>
/// Repräsentiert eine remote vorhandene Datei mit aufbereiteten logischen Teilpfaden.
/// </summary>
public sealed class RemoteFileInfo
{
	/// <summary>
	/// Ruft den Dateipfad relativ zum angeforderten Listenordner ab oder legt ihn fest.
	/// </summary>
	public string RelativeFilePathToRequestedFolder { get; set; }

	/// <summary>
	/// Ruft den Dateipfad relativ zum KAP- oder Artikelnamenstamm ab, den bereits der Server ermittelt.
	/// </summary>
	public string RelativeFilePathToRoot { get; set; }

	/// <summary>
	/// Ruft die Dateigröße in Bytes ab oder legt sie fest.
	/// </summary>
	public long FileSize { get; set; }
}
