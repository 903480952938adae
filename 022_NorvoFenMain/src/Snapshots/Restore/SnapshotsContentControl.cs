using System;
using System.Linq;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.Specialized.AssetManagementImages.ImageList;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Snapshots.ListViewing;
using NorvoFen.RuntimeBusinessLogic.Snapshots.Manage;

namespace NorvoFen.Main.Snapshots.Restore
{
	/// <summary>
	/// The snapshots of the open project, newest first; a double click or the button asks the form to
	/// restore the selected one.
	/// </summary>
	public class SnapshotsContentControl : DevExpressXtraUserControlBase
	{
		private readonly SnapshotsListControl listControl;
		private readonly MySimpleButton buttonRestore;

		public SnapshotsContentControl()
		{
			listControl = new SnapshotsListControl { Dock = DockStyle.Fill, Name = "listControl" };
			buttonRestore = new MySimpleButton { Dock = DockStyle.Bottom, Name = "buttonRestore", Text = "Snapshot wiederherstellen …" };
			Controls.Add(listControl);
			Controls.Add(buttonRestore);

			if (!DesignModeHelper.IsDesignMode)
			{
				listControl.SelectionChanged += (_, _) => PerformUpdateUI();
				listControl.ItemDoubleClick += (_, e) => restore(e.Item as MyImageListViewItem);
				buttonRestore.Click += (_, _) => restore(selectedItem);
			}
		}

		public event EventHandler<NeedRestoreSnapshotEventArgs> NeedRestoreSnapshot;

		private MyImageListViewItem selectedItem => listControl.SelectedItems.OfType<MyImageListViewItem>().FirstOrDefault();

		public override void DoUpdateUI(UpdateUIInformation information)
		{
			if (information.CanDoUpdateUI(UuiController))
			{
				base.DoUpdateUI(information);
				buttonRestore.Enabled = selectedItem != null;
			}
		}

		public override void FillItemToControls()
		{
			base.FillItemToControls();
			FillGrid();
		}

		/// <summary>
		/// Lists the project's snapshots again.
		/// </summary>
		public void FillGrid()
		{
			var project = MainHost.Instance.Project;
			var snapshots = project == null ? null : new SnapshotManagementController(project).GetSnapshots();
			listControl.SetDataSource(snapshots?.Select(s => new SnapshotGridItemViewModel(s).ToImageListViewItem()).ToArray());
			PerformUpdateUI();
		}

		private void restore(MyImageListViewItem item)
		{
			if (item?.Tag is SnapshotGridItemViewModel model && model.FolderPath != null)
			{
				NeedRestoreSnapshot?.Invoke(this, new NeedRestoreSnapshotEventArgs(model.FolderPath));
			}
		}
	}
}
