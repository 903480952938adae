using System;
using System.Globalization;

namespace NorvoFen.RuntimeBase.Sys
{
    /// <summary>
    /// Times and durations in words, in German where the user interface is German, else in English.
    /// </summary>
    public static class FormattingHelperLanguageAware
    {
        private static bool german => CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == @"de";

        /// <summary>
        /// How long ago the time was ("vor 5 Minuten", "5 minutes ago"); without withAgo only the
        /// span ("5 Minuten", "5 minutes").
        /// </summary>
        public static string FormatAgo(this DateTime date, bool withAgo)
        {
            var span = DateTime.Now - date;
            if (span < TimeSpan.Zero) span = TimeSpan.Zero;

            if (span.TotalMinutes < 1) return german ? @"gerade eben" : @"just now";

            var text = FormatTimeSpan(span, true);
            return withAgo ? (german ? @"vor " + text : text + @" ago") : text;
        }

        /// <summary>
        /// A duration in its largest unit ("3 Stunden", "45 seconds").
        /// </summary>
        public static string FormatTimeSpan(TimeSpan span)
        {
            return FormatTimeSpan(span, false);
        }

        private static string FormatTimeSpan(TimeSpan span, bool dative)
        {
            if (span < TimeSpan.Zero) span = span.Negate();

            if (span.TotalDays >= 365) return unit((int)(span.TotalDays / 365), @"Jahr", dative ? @"Jahren" : @"Jahre", @"year");
            if (span.TotalDays >= 30) return unit((int)(span.TotalDays / 30), @"Monat", dative ? @"Monaten" : @"Monate", @"month");
            if (span.TotalDays >= 1) return unit((int)span.TotalDays, @"Tag", dative ? @"Tagen" : @"Tage", @"day");
            if (span.TotalHours >= 1) return unit((int)span.TotalHours, @"Stunde", @"Stunden", @"hour");
            if (span.TotalMinutes >= 1) return unit((int)span.TotalMinutes, @"Minute", @"Minuten", @"minute");
            return unit((int)span.TotalSeconds, @"Sekunde", @"Sekunden", @"second");
        }

        private static string unit(int count, string germanOne, string germanMany, string english)
        {
            return german
                ? $@"{count} {(count == 1 ? germanOne : germanMany)}"
                : $@"{count} {english}{(count == 1 ? string.Empty : @"s")}";
        }
    }
}
