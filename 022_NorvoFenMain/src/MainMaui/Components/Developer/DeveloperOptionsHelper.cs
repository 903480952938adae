/*
 * Stores the flag that shows the developer main menu under a single persisted key, saving it as
 * the bool's text and reading it back through ConvertHelper.
 */
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.HierarchicalJsonPersistance;
using Zeta.VoyagerLibrary.Core.Tools.Storage;

namespace NorvoFen.Main.MainMaui.Components.Developer;

public static class DeveloperOptionsHelper
{
	private const string key1 = "DeveloperMainMenuVisible";

	public static bool IsDeveloperMainMenuVisible()
	{
		object? stored = PersistanceHelper.RestoreValue(key1);
		return ConvertHelper.ToBoolean(stored);
	}

	public static void SetDeveloperMainMenuVisible(bool enabled)
	{
		// Saved as the text "True" or "False", not as a bool value.
		PersistanceHelper.SaveValue(key1, enabled.ToString());
	}
}
