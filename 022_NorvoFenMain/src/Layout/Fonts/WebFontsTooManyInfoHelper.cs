/*
 * Decides whether the current project includes more web fonts than a persisted warning threshold.
 * The threshold is the stored value WebFontsWarnIfMoreThan, converted with 6 as default. The count
 * comes from ActuallyUsedFontsController for the main host's project plus the extra families
 * passed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Usage;
using NorvoFen.RuntimeBusinessLogic.Webbing.Settings;
using NorvoFen.Main.AppHost;

namespace NorvoFen.Main.Layout.Fonts
{
    internal static class WebFontsTooManyInfoHelper
    {
        const int defaultMaxFonts = 6;

        private static bool? _hasTooManyFonts;

        public static bool GetHasTooManyFonts(IEnumerable<string> additionalWebFontFamilesToTakeIntoAccount)
        {
            // Clearing the cached value first means every call recalculates and logs.
            _hasTooManyFonts = null;
            return _hasTooManyFonts ??= calcHasTooManyFonts(additionalWebFontFamilesToTakeIntoAccount);
        }

        private static bool calcHasTooManyFonts(IEnumerable<string> additionalWebFontFamilesToTakeIntoAccount)
        {
            var maxString = PersistanceHelper.RestoreValue(@"WebFontsWarnIfMoreThan")?.ToString();
            var max = ConvertHelper.ToInt32(maxString, defaultMaxFonts);
            
            var c = new ActuallyUsedFontsController(MainHost.Instance.Project)
                .GetAllWebFontsThatNeedToBeIncluded(additionalWebFontFamilesToTakeIntoAccount, true)
                .Count();
            // Strictly greater: with the default 6, six fonts give false and seven give true.
            var result = c > max;
            LogAndTraceHelper.LogInfo($@"WebFonts: Verwendet {c} bei max. erlaubten {max} (vor Warnung). Zu viele = '{result}'.");
            return result;
        }
    }
}
