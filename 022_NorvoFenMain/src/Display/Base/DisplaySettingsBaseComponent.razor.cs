/*
 * Offers a dictionary lookup that tolerates a null dictionary, for captured component attributes,
 * and an empty abstract base for settings pages.
 */
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.UI.Base;

namespace NorvoFen.Main.Display.Base;

public static class DisplayEditorDictionaryExtensions
{
	public static object? SafeGetValue(this Dictionary<string, object>? additionalAttributes, string key, object? fallback = null)
	{
		// A null dictionary and a missing key both yield fallback.
		return additionalAttributes?.TryGetValue(key, out var value) == true
			? value
			: fallback;
	}
}

/// <summary>
/// Basis der Einstellungsseiten.
/// </summary>
public abstract class DisplaySettingsBaseComponent : RalvenorComponentBase
{
}
