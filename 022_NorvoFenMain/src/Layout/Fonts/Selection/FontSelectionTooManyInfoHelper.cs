/*
 * Decides whether the project uses more web fonts than the stored "WebFontsWarnIfMoreThan" limit.
 * It counts the fonts from ActuallyUsedFontsController plus the caller's extra families and logs
 * both numbers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Usage;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;

namespace NorvoFen.Main.Layout.Fonts.Selection;

internal static class FontSelectionTooManyInfoHelper
{
	private const int defaultMaxFonts = 6;

	private static bool? _hasTooManyFonts;

	public static bool GetHasTooManyFonts(IEnumerable<string>? additionalWebFontFamilesToTakeIntoAccount)
	{
		// Clearing the cached value first means every call recalculates.
		_hasTooManyFonts = null;

		return _hasTooManyFonts ??= calcHasTooManyFonts(additionalWebFontFamilesToTakeIntoAccount);
	}

	private static bool calcHasTooManyFonts(IEnumerable<string>? additionalWebFontFamilesToTakeIntoAccount)
	{
		string? valueStr = PersistanceHelper.RestoreValue("WebFontsWarnIfMoreThan")?.ToString();

		int maxFonts = ConvertHelper.ToInt32(valueStr, defaultMaxFonts);
		BaseUsedFontsController usedFontsController = new ActuallyUsedFontsController(MainHost.Instance.Project);
		int fontsUsedCount = usedFontsController.GetAllWebFontsThatNeedToBeIncluded(additionalWebFontFamilesToTakeIntoAccount, true).Count();
		// The test is strictly greater: with the fallback limit of 6, seven fonts warn and six do
		// not.
		bool result = fontsUsedCount > maxFonts;

		LogAndTraceHelper.LogInfo($"WebFonts: Verwendet {fontsUsedCount} bei max. erlaubten {maxFonts} (vor Warnung). Zu viele = '{result}'.");

		return result;
	}
}
