/*
 * Turns a decimal into invariant-culture text with at most two decimal places, showing near-zero
 * and negative-zero results as "0".
 */
using System;

namespace NorvoFen.Main.Shop.UI.Articles
{
    internal static class RoundingHelper
    {
        public static string Round(decimal value)
        {
            // Values within 0.00001 of zero are returned as "0".
            if (Math.Abs(value - 0.0m) < 0.00001m)
            {
                return ((int)value).ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            // Drops trailing zeros, so 3.10 becomes "3.1".
            var formattedValue = value.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture);
            // A small negative value such as -0.001 formats as "-0", and the int cast turns it
            // into "0".
            if (formattedValue.EndsWith(".00", StringComparison.Ordinal) || formattedValue == "-0")
            {
                return ((int)value).ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            return formattedValue;
        }
    }
}
