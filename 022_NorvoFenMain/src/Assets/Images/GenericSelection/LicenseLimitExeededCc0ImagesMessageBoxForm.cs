namespace NorvoFen.Main.Assets.Images.GenericSelection;

using System;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.LicensingV17;

/// <summary>
/// Modal notice shown when the current licence does not cover the images of the online image
/// library (CC0 images). Upgrade starts an online command, and "not now" only dismisses the dialog;
/// as the notice for the Unsplash images.
/// </summary>
public class LicenseLimitExeededCc0ImagesMessageBoxForm : DevExpressXtraFormBase
{
    private MySimpleButton buttonUpgrade;
    private MySimpleButton buttonClose;
    private MyLargeLabelControl textLabel;

    public LicenseLimitExeededCc0ImagesMessageBoxForm()
    {
        InitializeComponent();
        AcceptButton = buttonUpgrade;
        CancelButton = buttonClose;
    }

    private void buttonUpgrade_Click(object sender, EventArgs e)
    {
        // A null CurrentVersion counts as not a trial, so such users get the upgrade command.
        bool versionIs17Trial = LicenseManager.Instance.CurrentVersion?.VersionType == VersionTypes.TrialVersion;
        AppHost.MainHost.Instance.ExecuteOnlineCommand(versionIs17Trial ? "buyfromfreewareversion" : "UpgradeLicense", null);
        Close();
    }

    private void InitializeComponent()
    {
        buttonUpgrade = new MySimpleButton();
        buttonClose = new MySimpleButton();
        textLabel = new MyLargeLabelControl();
        var bottomPanel = new FormBottomPanel();
        SuspendLayout();

        textLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        textLabel.Dock = DockStyle.Fill;
        textLabel.Padding = new Padding(20);
        textLabel.Name = "textLabel";
        textLabel.Text = "Diese Bilder der Online-Bildbibliothek können Sie \r\nab der Business-Version nutzen";

        buttonUpgrade.DialogResult = DialogResult.OK;
        buttonUpgrade.Dock = DockStyle.Right;
        buttonUpgrade.Name = "buttonUpgrade";
        buttonUpgrade.Size = new System.Drawing.Size(240, 26);
        buttonUpgrade.Text = "MEINE LIZENZ JETZT UPGRADEN";
        buttonUpgrade.Click += buttonUpgrade_Click;

        buttonClose.DialogResult = DialogResult.Cancel;
        buttonClose.Dock = DockStyle.Right;
        buttonClose.Name = "buttonClose";
        buttonClose.Size = new System.Drawing.Size(120, 26);
        buttonClose.Text = "JETZT NICHT";

        bottomPanel.Dock = DockStyle.Bottom;
        bottomPanel.Padding = new Padding(9);
        bottomPanel.Size = new System.Drawing.Size(520, 44);
        bottomPanel.Controls.Add(buttonUpgrade);
        bottomPanel.Controls.Add(buttonClose);

        ClientSize = new System.Drawing.Size(520, 200);
        Controls.Add(textLabel);
        Controls.Add(bottomPanel);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "LicenseLimitExeededCc0ImagesMessageBoxForm";
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "Information";
        ResumeLayout(false);
    }
}
