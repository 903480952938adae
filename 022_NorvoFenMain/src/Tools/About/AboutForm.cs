using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBase.Configuration;

namespace NorvoFen.Main.Tools.About
{
	/// <summary>
	/// The "Info" dialog of the main window's menu: the program's and the open project's support details
	/// (<see cref="SupportInformationCollector"/>), to read and copy.
	/// </summary>
	public class AboutForm : DevExpressXtraFormBase
	{
		private readonly TextBox _informationTextBox = new()
		{
			Dock = DockStyle.Fill,
			Multiline = true,
			ReadOnly = true,
			ScrollBars = ScrollBars.Vertical,
		};

		public AboutForm()
		{
			Text = $"Über {RuntimeBaseConfiguration.ApplicationTitle}";
			ClientSize = new Size(520, 380);
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = false;
			MaximizeBox = false;

			var okButton = new MySimpleButton { Text = "OK", DialogResult = DialogResult.OK };
			var bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 40, Padding = new Padding(8) };
			bottom.Controls.Add(okButton);
			AcceptButton = okButton;
			CancelButton = okButton;

			Controls.Add(_informationTextBox);
			Controls.Add(bottom);

			Load += (_, _) => _informationTextBox.Text = new SupportInformationCollector(MainHost.Instance).GetText();
		}
	}
}
