using System;
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Layout.Create;
using NorvoFen.Main.Layout.DeveloperMode.Helper;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.Layout.Copy;

/// <summary>
/// The main window's "copy layout into the project" button: the same steps as the copy dialog of the current window
/// (Developer/CopyLayoutToProject), asked with a WinForms dialog.
/// </summary>
public static class LayoutToLocalProjectCopyUIController
{
    public static void CopyLayoutToProject(IWin32Window owner, WebProject webProject)
    {
        var layout = webProject.GetLayout(false);
        if (MainHost.Instance.MessageBoxShow(owner,
                "Wenn Sie das Layout in Ihr Projekt kopieren, erhalten Sie für diese Kopie zukünftig keine Layout-Updates mehr." + Environment.NewLine + Environment.NewLine + "Möchten Sie wirklich fortsetzen?",
                RuntimeBaseConfiguration.ApplicationTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
        {
            return;
        }

        using var nameForm = new LayoutCopyNameForm(layout?.FolderNameIntelligent + " (angepasst)");
        if (nameForm.ShowDialog(owner) != DialogResult.OK) return;

        using (new UICommandRoutingIdlePauser())
        using (new DeveloperModePauser())
        {
            var copiedLayout = LayoutToLocalProjectCopyController.Copy(webProject, layout, webProject.GetVariant(true), nameForm.EnteredName, null);
            // The copy belongs to the project from now on, not to the shared layouts.
            copiedLayout.Scope = FolderScope.LocalProject;
            webProject.SettingsLayout.LayoutFolderName = copiedLayout.FolderNameIntelligent;
            webProject.SettingsLayout.Store();
        }
        ForceRebuildAfterLayoutChangeController.DoIt(webProject);
    }

    /// <summary>Asks for the name of the layout's copy.</summary>
    private sealed class LayoutCopyNameForm : DevExpressXtraFormBase
    {
        private readonly TextBox _nameTextBox = new() { Dock = DockStyle.Top };

        public LayoutCopyNameForm(string proposedName)
        {
            Text = "Layout in Projekt kopieren";
            ClientSize = new Size(420, 100);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;

            var okButton = new MySimpleButton { Text = "Layout kopieren", DialogResult = DialogResult.OK };
            var cancelButton = new MySimpleButton { Text = "Abbrechen", DialogResult = DialogResult.Cancel };
            var bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 40, Padding = new Padding(8) };
            bottom.Controls.Add(cancelButton);
            bottom.Controls.Add(okButton);
            AcceptButton = okButton;
            CancelButton = cancelButton;

            _nameTextBox.Text = proposedName;
            _nameTextBox.TextChanged += (_, _) => okButton.Enabled = EnteredName.Length > 0;
            Controls.Add(_nameTextBox);
            Controls.Add(new Label { Dock = DockStyle.Top, Text = "Name der Kopie:" });
            Controls.Add(bottom);
        }

        public string EnteredName => _nameTextBox.Text.Trim();
    }
}
