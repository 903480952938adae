/*
 * Shows a wizard page where the user picks one of five publishing protocols through radio-style
 * check edits that all share RadioGroupIndex 1. Assigning CurrentWebPublishingServer records that
 * server's protocol once, refreshes the UI and then checks the radio for the server's protocol.
 * DoUpdateUI repeats that sync whenever an update is allowed. SelectedPublishingProtocol reads the
 * radios back, while DidManuallyChangeProtocol compares the server's present protocol with the
 * recorded one.
 */
using System;
using System.ComponentModel;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.Tools;

namespace NorvoFen.Main.Project.PublishingSettings.WebSettingsPublishingWizardUCs;

public class WSPProtocolChooserDetailPageControl :
    DevExpressXtraUserControlBase,
    IWspWizardPageContent
{
    private RuntimeBusinessLogic.Webbing.PublishingSettings.WebPublishingServer? _currentWebPublishingServer;
    /// <summary>
    /// Set only by the first non-null server assignment and never cleared, so a later, different
    /// server is still compared against this value.
    /// </summary>
    private RuntimeBusinessLogic.Webbing.PublishingSettings.WebPublishingProtocolType? _initialServerProtocol;

    private IContainer? components;
    private ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit checkEditProtocolFileCopy;
    private ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit checkEditProtocolSFTP;
    private ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit checkEditProtocolFTPSSL;
    private ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit checkEditProtocolProducerHosting;
    private ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit checkEditProtocolFTP;
    private System.Windows.Forms.Panel panel2;
    private ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
    private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl emailLabel;
    private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl1;
    private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl2;

    public WSPProtocolChooserDetailPageControl()
    {
        this.InitializeComponent();

        // All five edits share one radio group, so checking FTP here clears the SFTP check that
        // InitializeComponent set through EditValue. In design mode that SFTP default stays.
        if (!DesignModeHelper.IsDesignMode)
        {
            this.checkEditProtocolFTP.Checked = true;
        }
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool DidManuallyChangeProtocol
    {
        get
        {
            // Reads the server's protocol, not the radios. For example, if the first server had
            // FTP and the current server has SFTP, the result is true. With no server or no
            // recorded protocol, the result is false.
            return
                this._currentWebPublishingServer is not null
                && this._initialServerProtocol is not null
                && this._initialServerProtocol.Value != this._currentWebPublishingServer.WebPublishingProtocol;
        }
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public RuntimeBusinessLogic.Webbing.PublishingSettings.WebPublishingServer? CurrentWebPublishingServer
    {
        set
        {
            // A null assignment leaves the recorded protocol in place and only clears the current
            // server, which makes DidManuallyChangeProtocol false.
            if (this._initialServerProtocol is null && value is not null)
            {
                this._initialServerProtocol = value.WebPublishingProtocol;
            }

            this._currentWebPublishingServer = value;

            this.PerformUpdateUI();

            // DoUpdateUI syncs the radios only when CanDoUpdateUI allows it, so this direct call
            // keeps them in step either way.
            this.putCurrentPublishingServerToCheckBoxes();
        }
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public RuntimeBusinessLogic.Webbing.PublishingSettings.WebPublishingProtocolType SelectedPublishingProtocol
    {
        get
        {
            // The checks run in the order FTP, FTPS, SFTP, FileCopy, ProducerHosting, and the
            // first checked one wins. If none is checked, the getter throws.
            if (this.checkEditProtocolFTP.Checked)
            {
                return RuntimeBusinessLogic.Webbing.PublishingSettings.WebPublishingProtocolType.FTP;
            }
            else if (this.checkEditProtocolFTPSSL.Checked)
            {
                return RuntimeBusinessLogic.Webbing.PublishingSettings.WebPublishingProtocolType.FTPSSL;
            }
            else if (this.checkEditProtocolSFTP.Checked)
            {
                return RuntimeBusinessLogic.Webbing.PublishingSettings.WebPublishingProtocolType.SFTP;
            }
            else if (this.checkEditProtocolFileCopy.Checked)
            {
                return RuntimeBusinessLogic.Webbing.PublishingSettings.WebPublishingProtocolType.FileCopy;
            }
            else if (this.checkEditProtocolProducerHosting.Checked)
            {
                return RuntimeBusinessLogic.Webbing.PublishingSettings.WebPublishingProtocolType.ProducerHosting;
            }
            else
            {
                throw new ArgumentOutOfRangeException();
            }
        }
    }

    /// <summary>
    /// No setup is needed; the constructor and the server setter do all the initialization.
    /// </summary>
    public void Initialize()
    {

    }

    /// <summary>
    /// Never blocks the wizard from moving to the next page.
    /// </summary>
    public bool OnWantNext()
    {
        return true;
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new RuntimeBusinessLogic.Webbing.PublishingSettings.WebPublishingServer? PublishingServer
    {
        get;
        set;
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    RuntimeBusinessLogic.Publishing.Testing.IWwwAddressHolder? IWspWizardPageContent.WwwAddressHolder
    {
        get; set;
    }

    public override void DoUpdateUI(
        ExtendedControls.Core.General.UIUpdating.UpdateUIInformation information)
    {
        // Without this guard, neither the base update nor the radio sync runs.
        if (information.CanDoUpdateUI(this.UuiController))
        {
            base.DoUpdateUI(information);

            this.putCurrentPublishingServerToCheckBoxes();
        }
    }

    private void putCurrentPublishingServerToCheckBoxes()
    {
        if (this._currentWebPublishingServer is not null)
        {
            // A protocol value outside the five cases throws. A null server leaves the radios as
            // they are.
            switch (this._currentWebPublishingServer.WebPublishingProtocol)
            {
                case RuntimeBusinessLogic.Webbing.PublishingSettings.WebPublishingProtocolType.FTP:
                    {
                        this.checkEditProtocolFTP.Checked = true;

                        break;
                    }
                case RuntimeBusinessLogic.Webbing.PublishingSettings.WebPublishingProtocolType.FTPSSL:
                    {
                        this.checkEditProtocolFTPSSL.Checked = true;

                        break;
                    }
                case RuntimeBusinessLogic.Webbing.PublishingSettings.WebPublishingProtocolType.SFTP:
                    {
                        this.checkEditProtocolSFTP.Checked = true;

                        break;
                    }
                case RuntimeBusinessLogic.Webbing.PublishingSettings.WebPublishingProtocolType.FileCopy:
                    {
                        this.checkEditProtocolFileCopy.Checked = true;

                        break;
                    }
                case RuntimeBusinessLogic.Webbing.PublishingSettings.WebPublishingProtocolType.ProducerHosting:
                    {
                        this.checkEditProtocolProducerHosting.Checked = true;

                        break;
                    }
                default:
                    {
                        throw new ArgumentOutOfRangeException();
                    }
            }
        }
    }

    /// <summary>
    /// Wired to Load in InitializeComponent; it does nothing.
    /// </summary>
    private void
        WSPProtocolChooserDetailPageControl_Load
        (object sender, EventArgs e)
    {
    }

    protected override void Dispose(bool disposing)
    {
        // Releases the designer container only on an explicit dispose, not during finalization.
        if (disposing && this.components is not null)
        {
            this.components.Dispose();
        }

        base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    /// Lays out a single-column table. Row 0 holds a label, rows 1–3 hold SFTP, FTPS and FTP, row 4
    /// a label, row 5 FileCopy, row 6 a label and row 7 ProducerHosting. Row 8 is a relative filler
    /// row. Only SFTP keeps TabStop.
    /// </summary>
    private void InitializeComponent()
    {
        this.checkEditProtocolFileCopy = new ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
        this.checkEditProtocolSFTP = new ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
        this.checkEditProtocolFTPSSL = new ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
        this.checkEditProtocolProducerHosting = new ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
        this.checkEditProtocolFTP = new ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
        this.panel2 = new System.Windows.Forms.Panel();
        this.myNormalTablePanel1 = new ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
        this.emailLabel = new ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
        this.myLabelControl1 = new ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
        this.myLabelControl2 = new ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
        ((ISupportInitialize)(this.checkEditProtocolFileCopy.Properties)).BeginInit();
        ((ISupportInitialize)(this.checkEditProtocolSFTP.Properties)).BeginInit();
        ((ISupportInitialize)(this.checkEditProtocolFTPSSL.Properties)).BeginInit();
        ((ISupportInitialize)(this.checkEditProtocolProducerHosting.Properties)).BeginInit();
        ((ISupportInitialize)(this.checkEditProtocolFTP.Properties)).BeginInit();
        this.panel2.SuspendLayout();
        ((ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
        this.myNormalTablePanel1.SuspendLayout();
        this.SuspendLayout();
        // 
        // checkEditProtocolFileCopy
        // 
        this.myNormalTablePanel1.SetColumn(this.checkEditProtocolFileCopy, 0);
        this.checkEditProtocolFileCopy.Dock = System.Windows.Forms.DockStyle.Top;
        this.checkEditProtocolFileCopy.Location = new System.Drawing.Point(14, 155);
        this.checkEditProtocolFileCopy.Margin = new System.Windows.Forms.Padding(14, 0, 0, 7);
        this.checkEditProtocolFileCopy.Name = "checkEditProtocolFileCopy";
        this.checkEditProtocolFileCopy.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.checkEditProtocolFileCopy.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
        this.checkEditProtocolFileCopy.Properties.Appearance.Options.UseFont = true;
        this.checkEditProtocolFileCopy.Properties.Appearance.Options.UseForeColor = true;
        this.checkEditProtocolFileCopy.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
        this.checkEditProtocolFileCopy.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.checkEditProtocolFileCopy.Properties.AutoWidth = true;
        this.checkEditProtocolFileCopy.Properties.Caption = "Alle Website-Dateien in einen lokalen Ordner exportieren";
        this.checkEditProtocolFileCopy.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
        this.checkEditProtocolFileCopy.Properties.RadioGroupIndex = 1;
        this.myNormalTablePanel1.SetRow(this.checkEditProtocolFileCopy, 5);
        this.checkEditProtocolFileCopy.Size = new System.Drawing.Size(388, 17);
        this.checkEditProtocolFileCopy.TabIndex = 5;
        this.checkEditProtocolFileCopy.TabStop = false;
        // 
        // checkEditProtocolSFTP
        // 
        this.myNormalTablePanel1.SetColumn(this.checkEditProtocolSFTP, 0);
        this.checkEditProtocolSFTP.Dock = System.Windows.Forms.DockStyle.Top;
        this.checkEditProtocolSFTP.EditValue = true;
        this.checkEditProtocolSFTP.Location = new System.Drawing.Point(14, 31);
        this.checkEditProtocolSFTP.Margin = new System.Windows.Forms.Padding(14, 0, 0, 7);
        this.checkEditProtocolSFTP.Name = "checkEditProtocolSFTP";
        this.checkEditProtocolSFTP.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
        this.checkEditProtocolSFTP.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.checkEditProtocolSFTP.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
        this.checkEditProtocolSFTP.Properties.Appearance.Options.UseFont = true;
        this.checkEditProtocolSFTP.Properties.Appearance.Options.UseForeColor = true;
        this.checkEditProtocolSFTP.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
        this.checkEditProtocolSFTP.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.checkEditProtocolSFTP.Properties.AutoWidth = true;
        this.checkEditProtocolSFTP.Properties.Caption = "<b>SFTP</b> (SSH File Transfer)";
        this.checkEditProtocolSFTP.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
        this.checkEditProtocolSFTP.Properties.RadioGroupIndex = 1;
        this.myNormalTablePanel1.SetRow(this.checkEditProtocolSFTP, 1);
        this.checkEditProtocolSFTP.Size = new System.Drawing.Size(388, 17);
        this.checkEditProtocolSFTP.TabIndex = 1;
        // 
        // checkEditProtocolFTPSSL
        // 
        this.myNormalTablePanel1.SetColumn(this.checkEditProtocolFTPSSL, 0);
        this.checkEditProtocolFTPSSL.Dock = System.Windows.Forms.DockStyle.Top;
        this.checkEditProtocolFTPSSL.Location = new System.Drawing.Point(14, 55);
        this.checkEditProtocolFTPSSL.Margin = new System.Windows.Forms.Padding(14, 0, 0, 7);
        this.checkEditProtocolFTPSSL.Name = "checkEditProtocolFTPSSL";
        this.checkEditProtocolFTPSSL.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
        this.checkEditProtocolFTPSSL.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.checkEditProtocolFTPSSL.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
        this.checkEditProtocolFTPSSL.Properties.Appearance.Options.UseFont = true;
        this.checkEditProtocolFTPSSL.Properties.Appearance.Options.UseForeColor = true;
        this.checkEditProtocolFTPSSL.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
        this.checkEditProtocolFTPSSL.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.checkEditProtocolFTPSSL.Properties.AutoWidth = true;
        this.checkEditProtocolFTPSSL.Properties.Caption = "<b>FTPS</b> (FTP mit SSL)";
        this.checkEditProtocolFTPSSL.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
        this.checkEditProtocolFTPSSL.Properties.RadioGroupIndex = 1;
        this.myNormalTablePanel1.SetRow(this.checkEditProtocolFTPSSL, 2);
        this.checkEditProtocolFTPSSL.Size = new System.Drawing.Size(388, 17);
        this.checkEditProtocolFTPSSL.TabIndex = 2;
        this.checkEditProtocolFTPSSL.TabStop = false;
        // 
        // checkEditProtocolProducerHosting
        // 
        this.myNormalTablePanel1.SetColumn(this.checkEditProtocolProducerHosting, 0);
        this.checkEditProtocolProducerHosting.Dock = System.Windows.Forms.DockStyle.Top;
        this.checkEditProtocolProducerHosting.Location = new System.Drawing.Point(14, 231);
        this.checkEditProtocolProducerHosting.Margin = new System.Windows.Forms.Padding(14, 0, 0, 7);
        this.checkEditProtocolProducerHosting.Name = "checkEditProtocolProducerHosting";
        this.checkEditProtocolProducerHosting.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.checkEditProtocolProducerHosting.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
        this.checkEditProtocolProducerHosting.Properties.Appearance.Options.UseFont = true;
        this.checkEditProtocolProducerHosting.Properties.Appearance.Options.UseForeColor = true;
        this.checkEditProtocolProducerHosting.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
        this.checkEditProtocolProducerHosting.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.checkEditProtocolProducerHosting.Properties.AutoWidth = true;
        this.checkEditProtocolProducerHosting.Properties.Caption = "sitehosting.example";
        this.checkEditProtocolProducerHosting.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
        this.checkEditProtocolProducerHosting.Properties.RadioGroupIndex = 1;
        this.myNormalTablePanel1.SetRow(this.checkEditProtocolProducerHosting, 7);
        this.checkEditProtocolProducerHosting.Size = new System.Drawing.Size(388, 17);
        this.checkEditProtocolProducerHosting.TabIndex = 7;
        this.checkEditProtocolProducerHosting.TabStop = false;
        // 
        // checkEditProtocolFTP
        // 
        this.myNormalTablePanel1.SetColumn(this.checkEditProtocolFTP, 0);
        this.checkEditProtocolFTP.Dock = System.Windows.Forms.DockStyle.Top;
        this.checkEditProtocolFTP.Location = new System.Drawing.Point(14, 79);
        this.checkEditProtocolFTP.Margin = new System.Windows.Forms.Padding(14, 0, 0, 7);
        this.checkEditProtocolFTP.Name = "checkEditProtocolFTP";
        this.checkEditProtocolFTP.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.checkEditProtocolFTP.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
        this.checkEditProtocolFTP.Properties.Appearance.Options.UseFont = true;
        this.checkEditProtocolFTP.Properties.Appearance.Options.UseForeColor = true;
        this.checkEditProtocolFTP.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
        this.checkEditProtocolFTP.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.checkEditProtocolFTP.Properties.AutoWidth = true;
        this.checkEditProtocolFTP.Properties.Caption = "FTP";
        this.checkEditProtocolFTP.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
        this.checkEditProtocolFTP.Properties.RadioGroupIndex = 1;
        this.myNormalTablePanel1.SetRow(this.checkEditProtocolFTP, 3);
        this.checkEditProtocolFTP.Size = new System.Drawing.Size(388, 17);
        this.checkEditProtocolFTP.TabIndex = 3;
        this.checkEditProtocolFTP.TabStop = false;
        // 
        // panel2
        // 
        this.panel2.Controls.Add(this.myNormalTablePanel1);
        this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panel2.Location = new System.Drawing.Point(0, 0);
        this.panel2.Margin = new System.Windows.Forms.Padding(0);
        this.panel2.Name = "panel2";
        this.panel2.Size = new System.Drawing.Size(402, 283);
        this.panel2.TabIndex = 0;
        // 
        // myNormalTablePanel1
        // 
        this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
        this.myNormalTablePanel1.Controls.Add(this.emailLabel);
        this.myNormalTablePanel1.Controls.Add(this.checkEditProtocolSFTP);
        this.myNormalTablePanel1.Controls.Add(this.checkEditProtocolFTP);
        this.myNormalTablePanel1.Controls.Add(this.checkEditProtocolProducerHosting);
        this.myNormalTablePanel1.Controls.Add(this.checkEditProtocolFTPSSL);
        this.myNormalTablePanel1.Controls.Add(this.checkEditProtocolFileCopy);
        this.myNormalTablePanel1.Controls.Add(this.myLabelControl1);
        this.myNormalTablePanel1.Controls.Add(this.myLabelControl2);
        this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
        this.myNormalTablePanel1.Name = "myNormalTablePanel1";
        this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
        this.myNormalTablePanel1.Size = new System.Drawing.Size(402, 283);
        this.myNormalTablePanel1.TabIndex = 0;
        // 
        // emailLabel
        // 
        this.emailLabel.AllowHtmlString = true;
        this.emailLabel.Appearance.BackColor = System.Drawing.Color.Transparent;
        this.emailLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.emailLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
        this.emailLabel.Appearance.Options.UseBackColor = true;
        this.emailLabel.Appearance.Options.UseFont = true;
        this.emailLabel.Appearance.Options.UseForeColor = true;
        this.myNormalTablePanel1.SetColumn(this.emailLabel, 0);
        this.emailLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.emailLabel.IsGrayed = false;
        this.emailLabel.Location = new System.Drawing.Point(0, 0);
        this.emailLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 14);
        this.emailLabel.Name = "emailLabel";
        this.myNormalTablePanel1.SetRow(this.emailLabel, 0);
        this.emailLabel.Size = new System.Drawing.Size(115, 17);
        this.emailLabel.TabIndex = 0;
        this.emailLabel.Text = "<b>Eigener Webserver</b>";
        // 
        // myLabelControl1
        // 
        this.myLabelControl1.AllowHtmlString = true;
        this.myLabelControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
        this.myLabelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.myLabelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
        this.myLabelControl1.Appearance.Options.UseBackColor = true;
        this.myLabelControl1.Appearance.Options.UseFont = true;
        this.myLabelControl1.Appearance.Options.UseForeColor = true;
        this.myNormalTablePanel1.SetColumn(this.myLabelControl1, 0);
        this.myLabelControl1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.myLabelControl1.IsGrayed = false;
        this.myLabelControl1.Location = new System.Drawing.Point(0, 124);
        this.myLabelControl1.Margin = new System.Windows.Forms.Padding(0, 21, 0, 14);
        this.myLabelControl1.Name = "myLabelControl1";
        this.myNormalTablePanel1.SetRow(this.myLabelControl1, 4);
        this.myLabelControl1.Size = new System.Drawing.Size(92, 17);
        this.myLabelControl1.TabIndex = 4;
        this.myLabelControl1.Text = "<b>Lokaler Ordner</b>";
        // 
        // myLabelControl2
        // 
        this.myLabelControl2.AllowHtmlString = true;
        this.myLabelControl2.Appearance.BackColor = System.Drawing.Color.Transparent;
        this.myLabelControl2.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.myLabelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
        this.myLabelControl2.Appearance.Options.UseBackColor = true;
        this.myLabelControl2.Appearance.Options.UseFont = true;
        this.myLabelControl2.Appearance.Options.UseForeColor = true;
        this.myNormalTablePanel1.SetColumn(this.myLabelControl2, 0);
        this.myLabelControl2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.myLabelControl2.IsGrayed = false;
        this.myLabelControl2.Location = new System.Drawing.Point(0, 200);
        this.myLabelControl2.Margin = new System.Windows.Forms.Padding(0, 21, 0, 14);
        this.myLabelControl2.Name = "myLabelControl2";
        this.myNormalTablePanel1.SetRow(this.myLabelControl2, 6);
        this.myLabelControl2.Size = new System.Drawing.Size(135, 17);
        this.myLabelControl2.TabIndex = 6;
        this.myLabelControl2.Text = "<b>Kostenlos zum Testen</b>";
        // 
        // WSPProtocolChooserDetailPageControl
        // 
        this.Appearance.BackColor = System.Drawing.Color.Transparent;
        this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
        this.Appearance.Options.UseBackColor = true;
        this.Appearance.Options.UseFont = true;
        this.Appearance.Options.UseForeColor = true;
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.panel2);
        this.Name = "WSPProtocolChooserDetailPageControl";
        this.Size = new System.Drawing.Size(402, 283);
        this.Load += new EventHandler(this.WSPProtocolChooserDetailPageControl_Load);
        ((ISupportInitialize)(this.checkEditProtocolFileCopy.Properties)).EndInit();
        ((ISupportInitialize)(this.checkEditProtocolSFTP.Properties)).EndInit();
        ((ISupportInitialize)(this.checkEditProtocolFTPSSL.Properties)).EndInit();
        ((ISupportInitialize)(this.checkEditProtocolProducerHosting.Properties)).EndInit();
        ((ISupportInitialize)(this.checkEditProtocolFTP.Properties)).EndInit();
        this.panel2.ResumeLayout(false);
        ((ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
        this.myNormalTablePanel1.ResumeLayout(false);
        this.myNormalTablePanel1.PerformLayout();
        this.ResumeLayout(false);
    }

    #endregion
}
