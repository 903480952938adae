#nullable disable
namespace NorvoFen.Main.Project.PublishingSettings.WebSettingsPublishingWizardUCs {
    using System;
    using System.ComponentModel;
    using NorvoFen.ExtendedControls.Core;
    using NorvoFen.ExtendedControls.Core.General.UIUpdating;
    using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
    using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
    using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
    using NorvoFen.Main.AppHost;
    using NorvoFen.Main.Properties;
    using NorvoFen.Main.Tools;
    using NorvoFen.RuntimeBase.Configuration;
    using NorvoFen.RuntimeBusinessLogic.Publishing.Testing;
    using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
    using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
    using NorvoFen.RuntimeGui.MiscTools;
    using System.Windows.Forms;
    using IoPath = System.IO;
    using SyvaZa.Runtime.Protocols.FtpProtocol;

    /// <summary>
    /// Represents a page in a web publishing server configuration wizard providing advanced FTP connection settings for
    /// secure communication.
    /// </summary>
    /// <remarks>This control implements the IWspWizardPageContent interface and is intended for use in
    /// multi-step dialogs that guide users through configuring advanced FTP and TLS settings for publishing web content.
    /// It enables selection of security type, cipher suites, and supported protocols, and can load or save settings to a
    /// WebPublishingServer instance. Typically used as part of a larger wizard workflow.</remarks>
    public partial class WSPConnectionDetailsAdvancedFTPPage2: DevExpressXtraUserControlBase, IWspWizardPageContent {
        private WebPublishingServer _currentPublishingServer = null;
        private bool _testFailed = false;
        private bool _testPerformed = false;

        /// <summary>
        /// Initializes a new instance of the WSPConnectionDetailsAdvancedFTPPage2 class.
        /// </summary>
        public WSPConnectionDetailsAdvancedFTPPage2() {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets a value indicating whether the test was performed on the current publishing server.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool WasTestPerformed {
            get { return _testPerformed; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the most recent test failed.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool TestFailed {
            get { return _testFailed; }
            set { _testFailed = value; }
        }

        /// <summary>
        /// Initializes the control by preparing its lists, assigning its values, and updating its user interface state.
        /// </summary>
        public void Initialize() {
            // The lists must be filled before the values are assigned, because the selections
            // refer to list items.
            this.InitiallyFillLists();
            this.FillItemToControls();

            // Runs after the values are loaded, so the enabled states match the loaded certificate
            // setting.
            this.PerformUpdateUI(null);

            this.comboBoxEditSecurityType.Focus();
        }

        /// <summary>
        /// Invokes the active wizard form's logic when the Next button is clicked.
        /// </summary>
        /// <remarks>This method assumes that the parent form is of type
        /// ConfigurePublishingSkinnedWizardForm. For the FTP protocol it lets the form check whether to show
        /// the FTP folder chooser.</remarks>
        /// <returns>Always true.</returns>
        public bool OnWantNext() {
            // The cast throws if the page is hosted in another form type. A null form is tolerated
            // and nothing is checked.
            ConfigurePublishingSkinnedWizardForm form = (ConfigurePublishingSkinnedWizardForm)this.FindForm();
            if (form != null && form.SelectedPublishingProtocol == WebPublishingProtocolType.FtpProtocol)
                form.CheckShowFtpFolderChooser();
            return true;
        }

        /// <summary>
        /// Gets or sets the WebPublishingServer currently associated with this instance.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WebPublishingServer PublishingServer {
            get { return _currentPublishingServer; }
            set { _currentPublishingServer = value; }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        IWwwAddressHolder IWspWizardPageContent.WwwAddressHolder { get; set; }

        /// <summary>
        /// Updates the UI based on the current certificate usage settings.
        /// </summary>
        /// <param name="information">Contains information to determine whether the UI update should be performed.</param>
        public override void DoUpdateUI(UpdateUIInformation information) {
            if (information.CanDoUpdateUI(this.UuiController)) {
                base.DoUpdateUI(information);
                this.textEditCertKeyFilePath.Enabled = this.checkEditUseCertificate.Checked;
                // The passphrase stays disabled until a non-blank path is entered, because it only
                // applies to a key file.
                this.textEditCertKeyFilePassphrase.Enabled = this.checkEditUseCertificate.Checked && this.textEditCertKeyFilePath.Text.Trim().Length > 0;
                this.buttonOpenCertKeyFile.Enabled = this.checkEditUseCertificate.Checked;
            }
        }

        /// <summary>
        /// Populates the user interface controls with values from the current publishing server configuration.
        /// </summary>
        public override void FillItemToControls() {
            base.FillItemToControls();

            // Selects the first cipher suite before the stored one is applied. This line throws if
            // InitiallyFillLists has not filled the list, because index 0 would be out of range.
            this.comboBoxEditAllowedCipherSuites.SelectedItem = this.comboBoxEditAllowedCipherSuites.Properties.Items[0];
            this.comboBoxEditSecurityType.SelectedItem = this._currentPublishingServer.TlsSettings.SecurityType;
            this.comboBoxEditAllowedCipherSuites.SelectedItem = this._currentPublishingServer.TlsSettings.AllowedCipherSuite;

            // An empty or null key file path means no client certificate is used. When the box is
            // unchecked, the path is cleared and an empty path is stored, so the setting
            // round-trips.
            if (string.IsNullOrEmpty(this._currentPublishingServer.TlsSettings.KeyFilePath)) {
                this.checkEditUseCertificate.Checked = false;
            } else {
                this.checkEditUseCertificate.Checked = true;
                this.textEditCertKeyFilePath.Text = this._currentPublishingServer.TlsSettings.KeyFilePath;
                this.textEditCertKeyFilePassphrase.Text = this._currentPublishingServer.TlsSettings.KeyFilePassphrase;
            }

            TlsVersion selectedProtocol = this._currentPublishingServer.TlsSettings.TlsVersion;
            foreach (DevExpress.XtraEditors.Controls.CheckedListBoxItem item in this.protocolsListBox.Items) {
                ProtocolWrapper wrapper = (ProtocolWrapper)item.Value;
                // TlsVersion is handled as a combined flag value. For example, a stored value of
                // Tls12 | Tls13 checks both of those items and leaves every other item unchecked.
                item.CheckState = selectedProtocol.HasFlag(wrapper.Protocol) ? CheckState.Checked : CheckState.Unchecked;
            }

            this.ignoreCertErrorsCheckBox.Checked = this._currentPublishingServer.TlsSettings.IgnoreCertificateErrors;
        }

        /// <summary>
        /// Persists the current control values to the associated publishing server object.
        /// </summary>
        /// <remarks>This method delegates to a helper that transfers UI data into the publishing server
        /// instance for later use.</remarks>
        public override void FillControlsToItem() {
            base.FillControlsToItem();

            this.storeToPublishingServerObject(this._currentPublishingServer);
        }

        /// <summary>
        /// Populates the security type and allowed cipher controls with their supported options.
        /// </summary>
        public override void InitiallyFillLists() {
            base.InitiallyFillLists();
            this.comboBoxEditSecurityType.Properties.Items.Clear();
            this.comboBoxEditAllowedCipherSuites.Properties.Items.Clear();
            this.protocolsListBox.Items.Clear();

            foreach (FtpSecurity item in Enum.GetValues(typeof(FtpSecurity))) {
                // Only the Explicit and Implicit security types are offered. The Contains check
                // keeps an equal entry from being added twice.
                if (item == FtpSecurity.Explicit || item == FtpSecurity.Implicit) {
                    DescriptionEnabledEnumInComboBox wrapper = new DescriptionEnabledEnumInComboBox(item);
                    if (!this.comboBoxEditSecurityType.Properties.Items.Contains(wrapper))
                        this.comboBoxEditSecurityType.Properties.Items.Add(wrapper);
                }
            }

            foreach (TlsCipherSuite item in Enum.GetValues(typeof(TlsCipherSuite))) {
                DescriptionEnabledEnumInComboBox wrapper = new DescriptionEnabledEnumInComboBox(item);
                this.comboBoxEditAllowedCipherSuites.Properties.Items.Add(wrapper);
            }

            foreach (TlsVersion protocol in Enum.GetValues(typeof(TlsVersion))) {
                // None and Default are left out of the list. A zero flag makes HasFlag return true
                // for every value, so a zero entry would always load as checked.
                if (protocol != TlsVersion.None && protocol != TlsVersion.Default)
                    this.protocolsListBox.Items.Add(new ProtocolWrapper(protocol));
            }
        }

        /// <summary>
        /// Wraps a TlsVersion for the checked list. ToString supplies the display text, using the
        /// enum description when there is one and the enum name otherwise.
        /// </summary>
        private sealed class ProtocolWrapper {
            public ProtocolWrapper(TlsVersion protocol) {
                this.Protocol = protocol;
            }

            public TlsVersion Protocol { get; }

            public override string ToString() {
                string description = Zeta.VoyagerLibrary.Core.Tools.Text.StringHelper.GetEnumDescription(this.Protocol, true);
                if (!string.IsNullOrEmpty(description))
                    return description;

                return this.Protocol.ToString();
            }
        }

        /// <summary>
        /// Transfers the current UI configuration of TLS and FTP publishing settings to the specified web publishing
        /// server object.
        /// </summary>
        /// <remarks>This method is typically used to persist user-selected TLS and security options before
        /// committing changes to a web publishing server instance.</remarks>
        /// <param name="publishingServer">The web publishing server instance to update with the current TLS and security settings. Cannot be null.</param>
        private void storeToPublishingServerObject(WebPublishingServer publishingServer) {
            // The upload block style is always set to Flat when these settings are stored,
            // whatever value it had before.
            publishingServer.UploadBlockStyle = WebPublishingProtocolUploadBlockStyle.Flat;
            publishingServer.TlsSettings.SecurityType = (FtpSecurity)((DescriptionEnabledEnumInComboBox)this.comboBoxEditSecurityType.SelectedItem).Value;
            publishingServer.TlsSettings.AllowedCipherSuite = (TlsCipherSuite)((DescriptionEnabledEnumInComboBox)this.comboBoxEditAllowedCipherSuites.SelectedItem).Value;
            // The path and passphrase are stored trimmed, which matches the trimmed checks in
            // ValidateContent.
            publishingServer.TlsSettings.KeyFilePath = this.textEditCertKeyFilePath.Text.Trim();
            publishingServer.TlsSettings.KeyFilePassphrase = this.textEditCertKeyFilePassphrase.Text.Trim();
            publishingServer.TlsSettings.IgnoreCertificateErrors = this.ignoreCertErrorsCheckBox.Checked;

            // Starts from None and ORs in each checked item. If no item is checked, None is
            // stored.
            TlsVersion selectedProtocol = TlsVersion.None;
            foreach (DevExpress.XtraEditors.Controls.CheckedListBoxItem item in this.protocolsListBox.Items) {
                ProtocolWrapper wrapper = (ProtocolWrapper)item.Value;
                if (item.CheckState == CheckState.Checked)
                    selectedProtocol |= wrapper.Protocol;
            }

            publishingServer.TlsSettings.TlsVersion = selectedProtocol;
        }

        /// <summary>
        /// Validates the content of the form before allowing navigation to the next step in the publishing server
        /// configuration wizard.
        /// </summary>
        /// <remarks>This method should be called before proceeding to the next step in the wizard to
        /// ensure that all required information is provided and valid. If a certificate is selected, it verifies that
        /// a key file path is entered, that the certificate file exists and that a passphrase is provided. If any
        /// validation fails, an error message is displayed to the user and focus is returned to the appropriate control.</remarks>
        /// <returns>true if all required content is valid and navigation to the next step is permitted; otherwise, false.</returns>
        public bool ValidateContent() {
            bool result = true;

            if (this.checkEditUseCertificate.Checked) {
                // Each check runs only while result is still true. The first failure shows a
                // single message and focuses its field.
                if (result && this.textEditCertKeyFilePath.Text.Trim().Length <= 0) {
                    this.notifyAboutValidationError(Resources.CertPathMissing);
                    this.textEditCertKeyFilePath.Focus();
                    result = false;
                }

                // The typed path is resolved through the web project before the existence check,
                // so a path relative to the project is accepted.
                if (result && !IoPath.File.Exists(this._currentPublishingServer.WebProject.CompletePaths(this.textEditCertKeyFilePath.Text.Trim()))) {
                    this.notifyAboutValidationError(Resources.CertFileNotFound);
                    this.textEditCertKeyFilePath.Focus();
                    result = false;
                }

                if (result && this.textEditCertKeyFilePassphrase.Text.Trim().Length <= 0) {
                    this.notifyAboutValidationError(Resources.SR_WSPConnectionDetailsAdvancedFTPPage2_PleaseEnterPassphrase);
                    this.textEditCertKeyFilePassphrase.Focus();
                    result = false;
                }
            }

            return result;
        }

        private void notifyAboutValidationError(string message) {
            MainHost.Instance.MessageBoxShow(this, message, RuntimeBaseConfiguration.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Open a test dialog with settings for the connection to the web server.
        /// </summary>
        /// <param name="sender">ignored</param>
        /// <param name="e">ignored</param>
        private void buttonTestConnection_Click(object sender, EventArgs e) {
            using (TestConnectionForm testConnectionForm = new TestConnectionForm()) {
                // The test runs on a fresh server object, so testing never writes the page's
                // entries into the edited server. The FTPS settings come from the controls, and
                // the connection settings come from the current server.
                WebPublishingServer test = new WebPublishingServer(MainHost.Instance.Project);
                test.WebPublishingProtocol = this._currentPublishingServer.WebPublishingProtocol;
                this.storeToPublishingServerObject(test);
                test.ServerName = this._currentPublishingServer.ServerName;
                test.ServerFolder = this._currentPublishingServer.ServerFolder;
                test.UserName = this._currentPublishingServer.UserName;
                test.Password = this._currentPublishingServer.Password;
                test.Port = this._currentPublishingServer.Port;
                test.PassiveMode = this._currentPublishingServer.PassiveMode;
                test.UseCompression = this._currentPublishingServer.UseCompression;
                test.MaxTransferRate = this._currentPublishingServer.MaxTransferRate;
                test.UseProxy = this._currentPublishingServer.UseProxy;
                test.ProxyType = this._currentPublishingServer.ProxyType;
                test.ProxyName = this._currentPublishingServer.ProxyName;
                test.ProxyPort = this._currentPublishingServer.ProxyPort;
                test.ProxyUserName = this._currentPublishingServer.ProxyUserName;
                test.ProxyPassword = this._currentPublishingServer.ProxyPassword;
                // The hosting form is cast to IWwwAddressHolder, so the page must sit in a form
                // that implements it.
                testConnectionForm.Initialize(test, (IWwwAddressHolder)this.FindForm());
                testConnectionForm.ShowDialog(this);
                // Taken from the dialog after it closes, so it reflects the most recent test only.
                this._testFailed = testConnectionForm.TestFailed;
            }
            // Set even when the test failed, so WasTestPerformed and TestFailed are read together.
            this._testPerformed = true;
        }

        private void checkEditUseCertificate_CheckedChanged(object sender, EventArgs e) {
            // Skipped in the designer so that loading the page there does not clear fields or run
            // UI updates.
            if (!DesignModeHelper.IsDesignMode) {
                // Unchecking clears both fields. The path and passphrase are then stored as empty,
                // and the certificate is treated as off the next time the page loads.
                if (this.checkEditUseCertificate.Checked == false) {
                    this.textEditCertKeyFilePath.Text = string.Empty;
                    this.textEditCertKeyFilePassphrase.Text = string.Empty;
                }
                this.PerformUpdateUI(null);
            }
        }

        private void textEditCertKeyFilePath_TextChanged(object sender, EventArgs e) {
            if (!DesignModeHelper.IsDesignMode)
                this.PerformUpdateUI(null);
        }

        private void buttonOpenCertKeyFile_Click(object sender, EventArgs e) {
            using (System.Windows.Forms.OpenFileDialog fileDialog = new System.Windows.Forms.OpenFileDialog()) {
                fileDialog.CheckFileExists = true;
                fileDialog.CheckPathExists = true;
                fileDialog.Filter = Resources.PfxFilter;
                if (fileDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) {
                    this.textEditCertKeyFilePath.Text = fileDialog.FileName;
                    // Needed because the path change enables the passphrase field.
                    this.PerformUpdateUI(null);
                }
            }
        }
    }
}
