using System.Collections.Generic;
using System.Linq;
using NorvoFen.Main.WebAccess.MiscCommunicationModels;
using ZetaShortPaths;

namespace NorvoFen.Main.WebNotifications;

/// <summary>
/// Helper methods for lists of <see cref="InfoValue"/>.
/// </summary>
internal static class InfoValueExtensions
{
	/// <summary>
	/// Gets the value for the given key.
	/// </summary>
	/// <param name="values">the values to search.</param>
	/// <param name="key">the key to look for (case-insensitive).</param>
	/// <returns>the value, an empty string if not found, or null on missing input.</returns>
	public static string GetValue(this IEnumerable<InfoValue> values, string key)
	{
		// Null signals bad input, while an empty string means the key was not found; callers can
		// tell the two apart.
		if (values == null || string.IsNullOrEmpty(key))
		{
			return null;
		}

		// The first case-insensitive match wins if several entries share a key.
		InfoValue found = values.FirstOrDefault(v => ZspExtensions.EqualsNoCase(v.Key, key));
		return found?.Value ?? string.Empty;
	}

	/// <summary>
	/// Sets the value for the given key, adding a new entry if needed.
	/// </summary>
	/// <param name="values">the values to change.</param>
	/// <param name="key">the key to look for (case-insensitive).</param>
	/// <param name="value">the value to set.</param>
	public static void SetValue(this List<InfoValue> values, string key, string value)
	{
		if (values == null || string.IsNullOrEmpty(key))
		{
			return;
		}

		// Updating the first match in place keeps one entry per key when keys are only added
		// through this method.
		InfoValue found = values.FirstOrDefault(v => ZspExtensions.EqualsNoCase(v.Key, key));
		if (found == null)
		{
			values.Add(new InfoValue()
			{
				Key = key,
				Value = value
			});
			return;
		}

		found.Value = value;
	}
}
