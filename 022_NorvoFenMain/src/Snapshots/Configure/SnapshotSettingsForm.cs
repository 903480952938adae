using System.Threading.Tasks;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Snapshots.Manage;

namespace NorvoFen.Main.Snapshots.Configure
{
	/// <summary>
	/// Shows where the open project keeps its snapshots and how many it has (snapshots have no further
	/// settings yet).
	/// </summary>
	public class SnapshotSettingsForm : DevExpressXtraFormBase
	{
		private readonly Label infoLabel;

		public SnapshotSettingsForm()
		{
			Text = "Snapshots";
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new System.Drawing.Size(520, 140);
			infoLabel = new Label { Dock = DockStyle.Fill, Padding = new Padding(12) };
			var buttonOK = new Button { Dock = DockStyle.Bottom, Text = "OK", DialogResult = DialogResult.OK };
			Controls.Add(infoLabel);
			Controls.Add(buttonOK);
			AcceptButton = buttonOK;
			Load += async (_, _) => await FillItemToControls();
		}

		protected override async Task FillItemToControls()
		{
			await base.FillItemToControls();

			var project = MainHost.Instance.Project;
			var folder = project == null ? null : SnapshotHelpers.GetSnapshotsBaseFolder(project);
			infoLabel.Text = folder == null
				? "Es ist kein Projekt geöffnet."
				: $"Snapshots: {new SnapshotManagementController(project).GetSnapshots().Count}\nOrdner: {folder.FullName}\nSnapshots werden nicht im Backup gespeichert.";
		}
	}
}
