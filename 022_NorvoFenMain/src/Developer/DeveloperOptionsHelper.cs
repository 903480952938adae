using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;

namespace NorvoFen.Main.Developer;

public static class DeveloperOptionsHelper
{
	#region PersistanceHelper

	/// <summary>
	/// Der Schlüssel, unter welchem die Option "Entwickler" im Hauptmenü sichtbar ist..
	/// </summary>
	private const string key1 = "DeveloperMainMenuVisible";

	/// <summary>
	/// Ermittelt, ob die Option "Entwickler" im Hauptmenü sichtbar ist.
	/// </summary>
	public static bool IsDeveloperMainMenuVisible()
	{
		// Nothing saved yet converts to false, so the menu stays hidden until the switch is
		// stored.
		var isVisible = ConvertHelper.ToBoolean(PersistanceHelper.RestoreValue(key1));
		return isVisible;
	}

	/// <summary>
	/// Speichert den Schalter / Status, ob die Option "Entwickler" im Hauptmenü sichtbar ist.
	/// </summary>
	public static void SetDeveloperMainMenuVisible(bool enabled)
	{
		// Stored as the text "True"/"False", which is what IsDeveloperMainMenuVisible reads back.
		PersistanceHelper.SaveValue(key1, enabled.ToString());
	}

	#endregion
}
