namespace TordaLor.ClientRuntime;

/// <summary>
/// Beschreibt einen optionalen, blockierenden Benutzerabbruch.
/// </summary>
public interface IClientProgressNotify
{
	/// <summary>
	/// Ruft ab, ob der Benutzer den Vorgang abbrechen möchte.
	/// </summary>
	bool WantCancel { get; }
}
