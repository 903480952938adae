using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;

namespace NorvoFen.Main.Tools
{
	/// <summary>
	/// Tells the result of re-importing assets from their original files: how many were imported
	/// again and how many could not be, because their file no longer exists or none was chosen.
	/// </summary>
	public class ReImportResultForm : DevExpressXtraFormBase
	{
		private MyLabelControl resultLabel;
		private MySimpleButton buttonOK;

		public ReImportResultForm()
		{
			InitializeComponent();
			AcceptButton = buttonOK;
			CancelButton = buttonOK;
		}

		public void Initialize(int importedCount, int notImportedCount)
		{
			resultLabel.Text =
				$"{importedCount} {(importedCount == 1 ? "Datei wurde" : "Dateien wurden")} erneut importiert.\n\n" +
				$"{notImportedCount} {(notImportedCount == 1 ? "Datei konnte" : "Dateien konnten")} nicht erneut importiert werden, " +
				"weil die ursprüngliche Datei nicht mehr vorhanden ist oder keine andere gewählt wurde.";
		}

		private void InitializeComponent()
		{
			resultLabel = new MyLabelControl();
			buttonOK = new MySimpleButton();
			var bottomPanel = new FormBottomPanel();
			SuspendLayout();

			resultLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			resultLabel.Dock = DockStyle.Fill;
			resultLabel.Padding = new Padding(12);
			resultLabel.Name = "resultLabel";

			buttonOK.DialogResult = DialogResult.OK;
			buttonOK.Dock = DockStyle.Right;
			buttonOK.Name = "buttonOK";
			buttonOK.Size = new System.Drawing.Size(93, 26);
			buttonOK.Text = "OK";

			bottomPanel.Dock = DockStyle.Bottom;
			bottomPanel.Padding = new Padding(9);
			bottomPanel.Size = new System.Drawing.Size(420, 44);
			bottomPanel.Controls.Add(buttonOK);

			ClientSize = new System.Drawing.Size(420, 180);
			Controls.Add(resultLabel);
			Controls.Add(bottomPanel);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "ReImportResultForm";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Erneut importieren";
			ResumeLayout(false);
		}
	}
}
