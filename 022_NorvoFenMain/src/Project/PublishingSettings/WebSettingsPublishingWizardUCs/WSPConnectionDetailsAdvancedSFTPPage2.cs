/*
 * Shows two SFTP options as checkboxes on a publishing wizard page. It loads their states from
 * PublishingServer and writes them back when the wizard stores the page. Initialize fills the
 * checklist and then refreshes the UI. FillItemToControls records the list index of each option in
 * two fields, and storeToPublishingServerObject later reads those indices, so the list must be
 * filled before any store or test. The test button copies the server settings into a new
 * WebPublishingServer together with the options as currently checked. It then opens a connection
 * test dialog for that copy.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Layout;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.Checked;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.Emd;
using NorvoFen.RuntimeBase.GlobalObjectProperties;
using NorvoFen.RuntimeBase.Licensing;
using NorvoFen.RuntimeBase.Table;
using NorvoFen.RuntimeBusinessLogic.Publishing.Testing;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using NorvoFen.Main.AppHost;

#endregion

namespace NorvoFen.Main.Project.PublishingSettings.WebSettingsPublishingWizardUCs;

public class WSPConnectionDetailsAdvancedSFTPPage2 : DevExpressXtraUserControlBase, IWspWizardPageContent
{
    public WSPConnectionDetailsAdvancedSFTPPage2()
    {
        InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Controls are filled first so that PerformUpdateUI works on the loaded option states.
    /// </summary>
    public void Initialize()
    {
        InitiallyFillLists();
        FillItemToControls();

        PerformUpdateUI(null);
    }

    /// <summary>
    /// Always returns true, so the page never stops the wizard from moving on.
    /// </summary>
    public bool OnWantNext()
    {
        return true;
    }

    private void buttonTestFtpConnection_Click(object sender, EventArgs e)
    {
        // The test runs against a fresh WebPublishingServer, so options changed here reach the
        // test without altering PublishingServer.
        using (var form = new TestConnectionForm())
        {
            var publishingServer = new WebPublishingServer(AppHost.MainHost.Instance.Project)
            {
                WebPublishingProtocol = PublishingServer.WebPublishingProtocol
            };

            // This writes only the two option flags into the copy. Protocol, server, folder and
            // credentials come from PublishingServer as it stands.
            storeToPublishingServerObject(publishingServer);

            publishingServer.ServerName = PublishingServer.ServerName;
            publishingServer.ServerFolder = PublishingServer.ServerFolder;

            publishingServer.UserName = PublishingServer.UserName;
            publishingServer.Password = PublishingServer.Password;

            // The hosting form must implement IWwwAddressHolder, or this cast throws.
            form.Initialize(publishingServer, (IWwwAddressHolder)FindForm());
            form.ShowDialog(this);
        }
    }

    public override void DoUpdateUI(UpdateUIInformation information)
    {
        // The base update runs only when CanDoUpdateUI allows it for this control's UuiController.
        if (information.CanDoUpdateUI(UuiController))
        {
            base.DoUpdateUI(information);
        }
    }

    public override void FillItemToControls()
    {
        // Returning early in the designer keeps PublishingServer from being read and keeps items
        // out of the designed list.
        if (DesignModeHelper.IsDesignMode)
        {
            return;
        }

        base.FillItemToControls();

        // The indices returned by Add are kept so storeToPublishingServerObject can read each
        // option's check state back; they assume the list holds only these two items in this
        // order. A null PublishingServer leaves both unchecked.
        _optionDisableSftp4 = optionsListBox.Items.Add("SFTP V4 deaktivieren und nur V3 verwenden", PublishingServer?.DisableSftp4 == true);
        _optionEnableRedundantCreateTimeWorkaround = optionsListBox.Items.Add("SFTP redundanter Erstellzeit-Workaround verwenden", PublishingServer?.EnableRedundantCreateTimeWorkaround == true);
    }

    public override void FillControlsToItem()
    {
        // The base runs first, then the option states are copied into PublishingServer. A null
        // PublishingServer skips the copy.
        base.FillControlsToItem();

        storeToPublishingServerObject(PublishingServer);
    }

    private void WSPConnectionDetailsAdvancedSFTPPage2_VisibleChanged(object sender, EventArgs e)
    {
        if (DesignModeHelper.IsDesignMode)
        {
            return;
        }
    }

    /// <summary>
    /// A null target is ignored. Only CheckState.Checked counts as true, so an Indeterminate item
    /// stores false.
    /// </summary>
    private void storeToPublishingServerObject(WebPublishingServer publishingServer)
    {
        if (publishingServer == null)
        {
            return;
        }

        publishingServer.DisableSftp4 = optionsListBox.GetItemCheckState(_optionDisableSftp4) == CheckState.Checked;
        publishingServer.EnableRedundantCreateTimeWorkaround = optionsListBox.GetItemCheckState(_optionEnableRedundantCreateTimeWorkaround) == CheckState.Checked;
    }

    /// <summary>
    /// Always returns true, so nothing on this page can fail validation.
    /// </summary>
    public bool ValidateContent()
    {
        return true;
    }

    #region Properties

    /// <summary>
    /// This is the object that fill and store read and write, and the test button copies its
    /// protocol, server name, folder, user name and password.
    /// </summary>
    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public WebPublishingServer PublishingServer { get; set; }

    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    IWwwAddressHolder IWspWizardPageContent.WwwAddressHolder { get; set; }

    #endregion

    #region Fields

    /// <summary>
    /// These hold list indices into optionsListBox. They stay 0 until FillItemToControls assigns
    /// them.
    /// </summary>
    private int _optionDisableSftp4;
    private int _optionEnableRedundantCreateTimeWorkaround;

    #endregion

    #region Component Designer generated code

    private IContainer components;
    private MySimpleButton buttonTestFtpConnection;
    private Panel panel2;
    private MyCheckedListBoxControl optionsListBox;
    private MyLabelControl myLabelControl2;
    private MyNormalTablePanel myNormalTablePanel1;

    /// <summary>
    /// The table has three columns (auto, relative, 93 px) and three rows. The checklist spans
    /// columns 1–2 of row 0, and the test button fills the fixed column of row 2.
    /// </summary>
    private void InitializeComponent()
    {
        buttonTestFtpConnection = new MySimpleButton();
        panel2 = new Panel();
        myNormalTablePanel1 = new MyNormalTablePanel();
        optionsListBox = new MyCheckedListBoxControl();
        myLabelControl2 = new MyLabelControl();
        panel2.SuspendLayout();
        ((ISupportInitialize)myNormalTablePanel1).BeginInit();
        myNormalTablePanel1.SuspendLayout();
        ((ISupportInitialize)optionsListBox).BeginInit();
        SuspendLayout();
        // 
        // buttonTestFtpConnection
        // 
        buttonTestFtpConnection.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
        buttonTestFtpConnection.Appearance.Options.UseFont = true;
        buttonTestFtpConnection.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        buttonTestFtpConnection.AppearanceDisabled.Options.UseForeColor = true;
        myNormalTablePanel1.SetColumn(buttonTestFtpConnection, 2);
        buttonTestFtpConnection.Dock = DockStyle.Fill;
        buttonTestFtpConnection.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
        buttonTestFtpConnection.ImeMode = ImeMode.NoControl;
        buttonTestFtpConnection.InternalCaptionOffset = new Point(0, 0);
        buttonTestFtpConnection.InternalImageOffset = new Point(0, 0);
        buttonTestFtpConnection.Location = new Point(241, 146);
        buttonTestFtpConnection.Margin = new Padding(0);
        buttonTestFtpConnection.Name = "buttonTestFtpConnection";
        myNormalTablePanel1.SetRow(buttonTestFtpConnection, 2);
        buttonTestFtpConnection.Size = new Size(93, 26);
        buttonTestFtpConnection.TabIndex = 1;
        buttonTestFtpConnection.Text = "&TESTEN";
        buttonTestFtpConnection.WantDrawFocusRectangle = true;
        buttonTestFtpConnection.Click += buttonTestFtpConnection_Click;
        // 
        // panel2
        // 
        panel2.Controls.Add(myNormalTablePanel1);
        panel2.Dock = DockStyle.Fill;
        panel2.Location = new Point(0, 0);
        panel2.Margin = new Padding(0);
        panel2.Name = "panel2";
        panel2.Size = new Size(334, 172);
        panel2.TabIndex = 0;
        // 
        // myNormalTablePanel1
        // 
        myNormalTablePanel1.Columns.AddRange(new TablePanelColumn[]
        {
            new TablePanelColumn(TablePanelEntityStyle.AutoSize, 5F),
            new TablePanelColumn(TablePanelEntityStyle.Relative, 100F),
            new TablePanelColumn(TablePanelEntityStyle.Absolute, 93F)
        });
        myNormalTablePanel1.Controls.Add(buttonTestFtpConnection);
        myNormalTablePanel1.Controls.Add(optionsListBox);
        myNormalTablePanel1.Controls.Add(myLabelControl2);
        myNormalTablePanel1.Dock = DockStyle.Fill;
        myNormalTablePanel1.Location = new Point(0, 0);
        myNormalTablePanel1.Name = "myNormalTablePanel1";
        myNormalTablePanel1.Rows.AddRange(new TablePanelRow[]
        {
            new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
            new TablePanelRow(TablePanelEntityStyle.Relative, 100F),
            new TablePanelRow(TablePanelEntityStyle.Absolute, 26F)
        });
        myNormalTablePanel1.Size = new Size(334, 172);
        myNormalTablePanel1.TabIndex = 0;
        // 
        // optionsListBox
        // 
        optionsListBox.Appearance.Font = new Font("Segoe UI", 10F);
        optionsListBox.Appearance.Options.UseFont = true;
        optionsListBox.CheckOnClick = true;
        myNormalTablePanel1.SetColumn(optionsListBox, 1);
        myNormalTablePanel1.SetColumnSpan(optionsListBox, 2);
        optionsListBox.Dock = DockStyle.Top;
        optionsListBox.Location = new Point(65, 0);
        optionsListBox.Name = "optionsListBox";
        myNormalTablePanel1.SetRow(optionsListBox, 0);
        optionsListBox.ShowFocusRect = false;
        optionsListBox.Size = new Size(269, 88);
        optionsListBox.TabIndex = 5;
        // 
        // myLabelControl2
        // 
        myLabelControl2.Appearance.BackColor = Color.Transparent;
        myLabelControl2.Appearance.Font = new Font("Segoe UI", 10F);
        myLabelControl2.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
        myLabelControl2.Appearance.Options.UseBackColor = true;
        myLabelControl2.Appearance.Options.UseFont = true;
        myLabelControl2.Appearance.Options.UseForeColor = true;
        myNormalTablePanel1.SetColumn(myLabelControl2, 0);
        myLabelControl2.Dock = DockStyle.Top;
        myLabelControl2.ImeMode = ImeMode.NoControl;
        myLabelControl2.IsGrayed = false;
        myLabelControl2.Location = new Point(0, 3);
        myLabelControl2.Name = "myLabelControl2";
        myNormalTablePanel1.SetRow(myLabelControl2, 0);
        myLabelControl2.Size = new Size(57, 17);
        myLabelControl2.TabIndex = 4;
        myLabelControl2.Text = "Optionen:";
        // 
        // WSPConnectionDetailsAdvancedSFTPPage2
        // 
        Appearance.BackColor = Color.Transparent;
        Appearance.Font = new Font("Segoe UI", 10F);
        Appearance.ForeColor = Color.FromArgb(54, 59, 67);
        Appearance.Options.UseBackColor = true;
        Appearance.Options.UseFont = true;
        Appearance.Options.UseForeColor = true;
        AutoScaleDimensions = new SizeF(7F, 17F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(panel2);
        Name = "WSPConnectionDetailsAdvancedSFTPPage2";
        Size = new Size(334, 172);
        VisibleChanged += WSPConnectionDetailsAdvancedSFTPPage2_VisibleChanged;
        panel2.ResumeLayout(false);
        ((ISupportInitialize)myNormalTablePanel1).EndInit();
        myNormalTablePanel1.ResumeLayout(false);
        myNormalTablePanel1.PerformLayout();
        ((ISupportInitialize)optionsListBox).EndInit();
        ResumeLayout(false);
    }

    #endregion
}
