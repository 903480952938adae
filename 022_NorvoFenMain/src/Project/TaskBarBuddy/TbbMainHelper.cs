/*
 * Exposes two persisted settings as boolean properties; each getter reads its value from
 * PersistanceHelper under the property's own name on every access, so nothing is cached here.
 */
using NorvoFen.Main.AppHost;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using PersistanceHelper = Zeta.VoyagerLibrary.Core.Tools.Storage.PersistanceHelper;

namespace NorvoFen.Main.Project.TaskBarBuddy;

public static class TbbMainHelper
{
	#region Properties, Indexers

	/// <summary>
	/// Checked first by TimePlanningController.EnsureCorrectlySetUp, which does nothing at all when
	/// this returns false.
	/// </summary>
	public static bool AllowAdjustAutoStartTaskBarBuddy
	{
		get
		{
			var value = PersistanceHelper.RestoreValue(nameof(AllowAdjustAutoStartTaskBarBuddy));
			var flag = ConvertHelper.ToBoolean(value, true);
			return flag;
		}
	}

	public static bool AutoStartTaskBarBuddy
	{
		get
		{
			var value = PersistanceHelper.RestoreValue(nameof(AutoStartTaskBarBuddy));
			var flag = ConvertHelper.ToBoolean(value, true);
			return flag;
		}
	}
	#endregion
}
