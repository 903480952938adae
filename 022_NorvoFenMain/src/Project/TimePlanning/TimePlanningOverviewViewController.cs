/*
 * Maps the current project's time-planning items to view models, adding enum descriptions and
 * formatted dates for display.
 */
using System;
using System.Linq;
using Zeta.VoyagerLibrary.Core.Tools.Text;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Webbing.TimePlanning.General;

namespace NorvoFen.Main.Project.TimePlanning;

internal static class TimePlanningOverviewViewController
{
	#region Public methods

	public static TimePlanningGeneralItemViewModel[] GetAll()
	{
		// Passes null as the cancelable, so this load cannot be cancelled.
		var items = TimePlanningOverviewController
			.GetAll(MainHost.Instance.Project, null)
			.Select(m => new TimePlanningGeneralItemViewModel
			{
				ID = m.ID,
				Type = m.Type,
				TypeFormatted = StringHelper.GetEnumDescription(m.Type, true),
				Title = m.Title,
				State = m.State,
				StateFormatted = StringHelper.GetEnumDescription(m.State, true),
				ValidFrom = m.ValidFrom,
				ValidFromFormatted = formatDate(m.ValidFrom),
				ValidTo = m.ValidTo,
				ValidToFormatted = formatDate(m.ValidTo)
			})
			.ToArray();

		return items;
	}

	#endregion

	#region Private methods

	/// <summary>
	/// Shows an empty string for DateTime.MinValue or MaxValue, so unset range bounds appear blank.
	/// Any other date uses the general short date and time pattern "g" of the current culture.
	/// </summary>
	private static string formatDate(DateTime d)
	{
		if (d <= DateTime.MinValue ||
			d >= DateTime.MaxValue)
			return string.Empty;

		return d.ToString("g");
	}

	#endregion
}
