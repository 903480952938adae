/*
 * Holds a fixed list of fractional column widths, each stored as a percentage with its divisor,
 * and answers lookups against it. Lookups give the widths allowed for a column count, a default
 * width, or the entry within 0.001 of a percentage. CorrectWidths resets the widths it is given to
 * the default only when they add up to more than 100.
 */
using System.Collections.Generic;
using System.Linq;
using NorvoFen.RuntimeBase.Sys;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.ColumnWidths
{
	internal static class ColumnWidthsCalculations
	{
		private static readonly List<WidthInfo> AvailableColumnWidths = new List<WidthInfo>
		{
			new WidthInfo("1/1", perc(1),       1),
			new WidthInfo("1/2", perc(0.5),     2),
			new WidthInfo("1/3", perc(1d/3d),   3),
			new WidthInfo("2/3", perc(2d/3d),   3),
			new WidthInfo("1/4", perc(0.25),    4),
			new WidthInfo("2/4", perc(0.5),     4),
			new WidthInfo("3/4", perc(0.75),    4),
			new WidthInfo("1/5", perc(0.2),     5),
			new WidthInfo("2/5", perc(0.4),     5),
			new WidthInfo("3/5", perc(0.6),     5),
			new WidthInfo("4/5", perc(0.8),     5)
		};

		public static IEnumerable<WidthInfo> GetAvailableColumnWidths(int columnCount)
		{
			// Keeps entries whose divisor is at least columnCount, so 3 columns drops 1/1 and 1/2.
			return AvailableColumnWidths
				.Where(w => isAllowedDivisor(w.Divisor, columnCount))
				.ToList();
		}

		private static bool isAllowedDivisor(int divisor, int columnCount)
		{
			//die Anzahl der Spalten muss auf den Divisor passen
			return divisor >= columnCount;
		}

		public static WidthInfo GetDefaultWidth(int columnCount)
		{
			// 3 columns gives 33.33, matching 1/3; 2 matches 1/2 before 2/4; 6 matches nothing, so
			// 1/1 is returned.
			double def = 100.0 / columnCount;
			WidthInfo found = AvailableColumnWidths
				.FirstOrDefault(p => System.Math.Abs(p.Value - def) < 0.001);			
			return found ?? AvailableColumnWidths[0];
		}

		private static double perc(double fac)
		{
			return fac * 100;
		}

		public static WidthInfo GetWidthByValue(double value)
		{
			WidthInfo found = AvailableColumnWidths
				.FirstOrDefault(p => System.Math.Abs(p.Value - value) < 0.001);
			// Null when no entry lies within 0.001.
			return found;
		}
		
		public static void CorrectWidths(int columnWidth, params Ref<WidthInfo>[] widths)
		{
			// Totals of 100 or less are left unchanged.
			if (sumUp(widths) <= 100 )
			{ 
				return;
			}
			var def = GetDefaultWidth(columnWidth);
			if (widths != null)
			{
				// Null references and references without a value keep their state.
				foreach( var width in widths.Where( width => width?.Value != null ) )
				{
					if (width!=null)
						width.Value = def;
				}
			}
		}
		
		private static double sumUp(IEnumerable<Ref<WidthInfo>> widths)
		{
			if (widths != null )
				return widths
					.Where(w => w?.Value != null)
					.Sum(w => w?.Value.Value ?? 0);
			// A null array sums to zero.
			return 0;
		}
	}
}
