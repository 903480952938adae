/*
 * Checks whether a font family is installed by creating it and comparing the returned name,
 * because a missing family comes back as a fallback. Answers are cached by lower-case name.
 */
using System.Drawing;

namespace NorvoFen.Main.ErrorHandling;

public static class FontInstalledChecker
{
	private static readonly Dictionary<string, bool> IsInstalled = new();

	public static bool IsFontInstalled(string fontName)
	{
		var lowerInvariantFontName = fontName.ToLowerInvariant();
		if (IsInstalled.TryGetValue(lowerInvariantFontName, out var result))
		{
			return result;
		}

		using var fontMontserratBold = new Font(fontName, 8);
		var isMontserratBoldInstalled = lowerInvariantFontName == fontMontserratBold.Name.ToLowerInvariant();

		IsInstalled[lowerInvariantFontName] = isMontserratBoldInstalled;

		return isMontserratBoldInstalled;
	}
}
