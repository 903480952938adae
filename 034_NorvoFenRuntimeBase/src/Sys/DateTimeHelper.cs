using System;

namespace NorvoFen.RuntimeBase.Sys
{
    public static class DateTimeHelper
    {
        /// <summary>
        /// Differences of up to this many seconds between two stored times count as none (file
        /// systems and databases store times with different precision).
        /// </summary>
        public const int ToleranceSeconds = 2;

        private static readonly DateTime _earliestValid = new(1900, 1, 1);

        /// <summary>
        /// True for a real date; false for none, the "no date" values (MinValue, MaxValue) and dates
        /// before 1900 that stand for unset values.
        /// </summary>
        public static bool IsDateValid(DateTime? date)
        {
            return date.HasValue && date.Value > _earliestValid && date.Value < DateTime.MaxValue.Date;
        }
    }
}
