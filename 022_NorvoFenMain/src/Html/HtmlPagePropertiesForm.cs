/*
 * Shows a URL in a read-only box; the open button closes the dialog, then asks the application
 * host to shell-execute the shown text.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomMemoEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.Main.AppHost;

namespace NorvoFen.Main.Html
{
    public partial class HtmlPagePropertiesForm : DevExpressXtraFormBase
    {
        public HtmlPagePropertiesForm()
        {
            InitializeComponent();
        }

        public void Initialize(string url)
        {
            pathTextBox.Text = url;
        }

        private void HtmlPagePropertiesForm_Load(object sender, EventArgs e)
        {
            CenterToParent();
        }

        private void buttonOpenUrl_Click(object sender, EventArgs e)
        {
            // The dialog is closed and pending messages are pumped before the external launch
            // starts.
            Close();
            Application.DoEvents();
            MainHost.Instance.ShellExecute(pathTextBox.Text);
        }
    }
}
