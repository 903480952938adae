/*
 * Formats a decimal as invariant text with at most two decimals, printing near-zero values as "0".
 */
using System;
using System.Globalization;

namespace NorvoFen.Main.Shop.Articles
{
	internal static class RoundingHelper
	{
		public static string Round(decimal value)
		{
			// Values within 0.00001 of zero print as "0".
			if (Math.Abs(value - 0) < 0.00001M)
			{
				return ((int)value).ToString(CultureInfo.InvariantCulture);
			}

			var result = value.ToString("0.##", CultureInfo.InvariantCulture);
			
			// If formatting yields "-0", the integer cast prints "0" instead.
			if (result.EndsWith(".00") || result == "-0")
			{
				return ((int)value).ToString(CultureInfo.InvariantCulture);
			}

			return result;
		}
	}
}
