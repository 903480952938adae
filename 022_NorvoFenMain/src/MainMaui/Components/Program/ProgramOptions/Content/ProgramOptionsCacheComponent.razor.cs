/*
 * Offers two maintenance commands for the main window, each run synchronously under a wait cursor
 * on the main form and ending with a success toast. Clearing the cache invalidates the SQL and
 * memory cache managers, then does the same work as the plain GC command: a forced collection and
 * clearing the thread pool's queue item log. SaveChangesAsync has no settings to store.
 */
#region Using directives

using System.Windows.Forms;

using Microsoft.AspNetCore.Components;

using Zeta.VoyagerLibrary.Core.WinForms.Common;

using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.RuntimeBase.ThreadPooling;

#endregion

namespace NorvoFen.Main.MainMaui.Components.Program.ProgramOptions.Content;

public sealed partial class ProgramOptionsCacheComponent : RalvenorComponentBase {
	#region Private methods

	protected override async Task OnInitializedAsync() {
		await base.OnInitializedAsync();
	}

	#endregion

	#region Interface IProgramOptionsPerformer

	public async Task SaveChangesAsync() {
		await Task.CompletedTask;
	}

	#endregion

	#region ExecuteClearCache

	private void ExecuteClearCache() {
		// The wait cursor is disposed only after the toast call, at the end of the using block.
		using (new WaitCursor(Context.MainForm)) {
			// If the host or a cache manager is null, that step is skipped silently.
			MainHost.Instance?.SqlCacheManager?.InvalidateData();
			MainHost.Instance?.MemCacheManager?.InvalidateData();
			// Collecting after invalidation lets memory released by the caches be reclaimed in the
			// same call.
			GCHelper.SafeSimpleCollect(GCHelper.GCOptions.Forced);
			ThreadPoolManager.Instance.ClearQueueItemLog();

			Toast.ShowSuccess("Cache erfolgreich geleert.");
		}
	}

	#endregion

	#region ExecuteGc

	private void ExecuteGc() {
		using (new WaitCursor(Context.MainForm)) {
			GCHelper.SafeSimpleCollect(GCHelper.GCOptions.Forced);
			ThreadPoolManager.Instance.ClearQueueItemLog();

			Toast.ShowSuccess("Garbage Collection erfolgreich ausgeführt.");
		}
	}

	#endregion

	#region Inject from application domain

	[Inject]
	private MainFormContext Context { get; set; }

	#endregion
}
