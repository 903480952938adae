/*
 * Reads an entry from an attribute dictionary and returns the fallback when the dictionary is null
 * or lacks the key.
 */
using Microsoft.AspNetCore.Components;

namespace NorvoFen.Main.MainMaui.Components.Display.Base;

public static class DisplayEditorDictionaryExtensions
{
	public static object? SafeGetValue(this Dictionary<string, object> additionalAttributes, string key, object? fallback = null)
	{
		// A key that is present with a null value returns null, not the fallback.
		if (additionalAttributes == null || !additionalAttributes.TryGetValue(key, out object? result))
		{
			return fallback;
		}
		return result;
	}
}
