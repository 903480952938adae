/*
 * GoTo holds the chosen reminder row, or null when none was chosen.
 */
using NorvoFen.Main.Project.TimePlanning;

namespace NorvoFen.Main.Websites.UI.TimePlanning;

public sealed class TimePlanningOverviewComponentResult
{
	public TimePlanningGeneralItemViewModel GoTo { get; set; }
}
