/*
 * Static entry points that open snapshot dialogs modally and dispose them when each method ends.
 * CreateSnapshot reports the form's own DidCreate flag rather than the dialog result, and
 * ShowSnapshots hands a chosen path back through the caller's delegate.
 */
using System.Windows.Forms;
using NorvoFen.Main.Backup;
using NorvoFen.Main.Snapshots.Configure;
using NorvoFen.Main.Snapshots.Create;
using NorvoFen.Main.Snapshots.Restore;

namespace NorvoFen.Main.Snapshots
{
	internal static class SnapshotUIController
	{
		public static void ConfigureSnapshots(IWin32Window owner)
		{
			using var f = new SnapshotSettingsForm();
			f.ShowDialog(owner);
		}

		public static bool CreateSnapshot(IWin32Window owner)
		{
			using var f = new CreateSnapshotWizardForm();
			f.ShowDialog(owner);

			// Read after ShowDialog returns but before the using declaration disposes the form at
			// method exit.
			return f.DidCreate;
		}

		public static void ShowSnapshots(IWin32Window owner, NeedLoadProjectDelegate needLoadProject)
		{
			using var f = new SnapshotsForm();
			var dialogResult = f.ShowDialog(owner);
			if (dialogResult == DialogResult.OK)
			{
				// A null path and an empty FullName both skip the callback, even after OK.
				if (!string.IsNullOrEmpty(f.ProjectPathToLoad?.FullName))
				{
					needLoadProject(f.ProjectPathToLoad, f.WantRebuild);
				}
			}
		}
	}
}
