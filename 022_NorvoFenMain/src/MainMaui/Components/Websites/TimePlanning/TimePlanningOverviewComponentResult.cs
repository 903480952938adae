using NorvoFen.Main.Project.TimePlanning;

namespace NorvoFen.Main.MainMaui.Components.Websites.TimePlanning
{
	/// <summary>
	/// Modal-Result für Erinnerungen anzeigen.
	/// </summary>
	public sealed class TimePlanningOverviewComponentResult
	{
		// Gehe zu Erinnerung
		public TimePlanningGeneralItemViewModel? GoTo { get; set; }
	}
}
