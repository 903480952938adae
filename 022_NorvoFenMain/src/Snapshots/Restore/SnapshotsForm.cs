/*
 * Dialog that hosts the snapshot content control. On load it fills the lists, then the item
 * values, then refreshes the UI; the content control's refresh requests are routed back through
 * the form. A restore request opens the restore wizard. On success the form stores the chosen
 * project path and rebuild flag for the caller and closes with OK. A newly created snapshot
 * refreshes the grid.
 */
using System.Threading.Tasks;
using DevExpress.XtraEditors;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.Tools;
using ZetaShortPaths;

namespace NorvoFen.Main.Snapshots.Restore {
    public partial class SnapshotsForm : DevExpressXtraFormBase {
        public SnapshotsForm() {
            this.InitializeComponent();
            if (!DesignModeHelper.IsDesignMode) {
                // Handlers are attached only at runtime, so the designer never triggers a UI
                // refresh or a restore.
                this.contentControl.NeedUpdateUI += (sender, args) => { this.PerformUpdateUI(); };
                this.contentControl.NeedRestoreSnapshot += this.contentControl_NeedRestoreSnapshot;
            }
        }

        public ZspFileOrDirectoryInfo ProjectPathToLoad { get; private set; }
        public bool WantRebuild { get; private set; }

        private async void SnapshotsForm_Load(object sender, System.EventArgs e) {
            this.CenterToParent();

            // Lists are filled before item values, so the values can be applied to lists that are
            // already populated.
            await this.InitiallyFillLists();
            await this.FillItemToControls();

            this.PerformUpdateUI();
        }

        public override void DoUpdateUI(UpdateUIInformation information) {
            // When the check fails, neither the form nor the content control is refreshed.
            if (information.CanDoUpdateUI(this.UuiController)) {
                base.DoUpdateUI(information);
                this.contentControl.PerformUpdateUI();
            }
        }

        protected override async Task InitiallyFillLists() {
            await base.InitiallyFillLists();
            this.contentControl.InitiallyFillLists();
        }

        protected override async Task FillItemToControls() {
            await base.FillItemToControls();
            this.contentControl.FillItemToControls();
        }

        protected override async Task FillControlsToItem() {
            await base.FillControlsToItem();
            this.contentControl.FillControlsToItem();
        }

        private void contentControl_NeedRestoreSnapshot(object sender, NeedRestoreSnapshotEventArgs e) {
            // The wizard is disposed when this block ends, which is after its result has been
            // read.
            using (RestoreSnapshotWizardForm frm = new RestoreSnapshotWizardForm()) {
                frm.Initialize(e.FolderPath);
                frm.ShowDialog(this);
                if (frm.IsSuccess) {
                    frm.GetResult(out ZspFileOrDirectoryInfo projectPath, out bool restoreSnapshot);
                    this.ProjectPathToLoad = projectPath;
                    // A rebuild is requested only when the chosen path exists; if the path is
                    // missing, WantRebuild is false even when the wizard asked for a restore.
                    this.WantRebuild = projectPath.SafeExists() && restoreSnapshot;
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    this.Close();
                } else {
                    // A cancelled wizard clears any earlier result, and the form stays open.
                    this.ProjectPathToLoad = null;
                    this.WantRebuild = false;
                }
            }
        }

        private void buttonNew_Click(object sender, System.EventArgs e) {
            bool success = SnapshotUIController.CreateSnapshot(this);
            if (success) {
                // The grid is reloaded only after a successful creation, so the new snapshot
                // appears in the list.
                this.contentControl.FillGrid();
            }
        }
    }
}
