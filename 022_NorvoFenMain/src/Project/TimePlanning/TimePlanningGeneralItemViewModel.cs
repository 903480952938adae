/*
 * Holds one time-planning entry for display, keeping its raw values next to ready-made display
 * strings. ID, Type, State and both formatted dates are init-only and are filled once when
 * TimePlanningOverviewViewController builds the object.
 */
using System;
using NorvoFen.RuntimeBase.Structures.Hierarchy;
using NorvoFen.RuntimeBusinessLogic.Webbing.TimePlanning.General;

namespace NorvoFen.Main.Project.TimePlanning;

public sealed class TimePlanningGeneralItemViewModel
{
	#region Properties, Indexers

	public int ID { get; init; }
	public string Title { get; set; }
	public TimePlanningGeneralItemType Type { get; init; }
	public string TypeFormatted { get; set; }
	public TimePlanningGeneralStateType State { get; init; }
	public string StateFormatted { get; set; }
	public DateTime ValidFrom { get; set; }
	public DateTime ValidTo { get; set; }
	public string ValidFromFormatted { get; init; }
	public string ValidToFormatted { get; init; }

	#endregion
}
