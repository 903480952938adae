/*
 * Provides the advanced SFTP wizard page where the user edits the port, the preferred host key
 * algorithm, key-file authentication and proxy settings of a WebPublishingServer. The caller sets
 * PublishingServer and then calls Initialize, which fills the combo boxes, copies the server's
 * values into the controls and sets which controls are enabled. Every change handler ends in
 * PerformUpdateUI, which recomputes the enabled states in DoUpdateUI. ValidateContent checks the
 * entries, and FillControlsToItem writes them back through storeToPublishingServerObject. The test
 * button applies the same mapping to a temporary server, so the edited object is not changed. The
 * Tag of the key-path box and the Tag of the certificate checkbox carry an imported key file's
 * name and bytes, which is separate from the displayed text.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Zeta.VoyagerLibrary.Core.Common;
using ZetaAsync;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.FrameworkClasses;
using NorvoFen.Main.Project.Extensions;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Helpers;
using NorvoFen.RuntimeBusinessLogic.Publishing.Testing;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using NorvoFen.RuntimeGui.MiscTools;
using SyvaZa.Runtime.Proxy;
using SyvaZa.Runtime.Protocols.SftpProtocol;
using ZetaShortPaths;

namespace NorvoFen.Main.Project.PublishingSettings.WebSettingsPublishingWizardUCs
    {
    /// <summary>
    /// Wizard page content for SFTP connection details; it works on the server object handed in
    /// through PublishingServer and reports test results through WasTestPerformed and TestFailed.
    /// </summary>
    public class WSPConnectionDetailsAdvancedSFTPPage1 : DevExpressXtraUserControlBase, IWspWizardPageContent
        {
        /// <summary>
        /// Server being edited, which must be set before Initialize because FillItemToControls
        /// reads it outside design mode; the proxy dialog receives this same instance.
        /// </summary>
        private WebPublishingServer _currentPublishingServer;

        /// <summary>
        /// Becomes true after the test dialog has closed, whatever the outcome; nothing in this
        /// class sets it back to false.
        /// </summary>
        private bool _testPerformed = false;

        private System.ComponentModel.IContainer components;
        private MyTextEdit textEditProxyServerName;
        private MyLabelControl label8;
        private MyComboBoxEdit comboBoxProxyServerType;
        private MyLabelControl label3;
        private MyTextEdit textEditProxyServerPort;
        private MyLabelControl label1;
        private MyCheckEdit checkEditUseProxyServer;
        private MySimpleButton buttonConfigureProxyServer;
        private MyLabelControl label2;
        private MyTextEdit textEditServerPort;
        private MyLabelControl labelControl10;
        private MySimpleButton buttonTestFtpConnection;
        /// <summary>
        /// Passphrase box, enabled only while a certificate is chosen and the key path text is not
        /// empty; its value is stored trimmed.
        /// </summary>
        private MyTextEdit textEditCertKeyFilePassphrase;
        private MyLabelControl labelControl7;
        /// <summary>
        /// Besides its checked state, its Tag holds the imported key bytes; a non-empty byte array
        /// there makes storeToPublishingServerObject save file content instead of a path.
        /// </summary>
        private MyCheckEdit checkEditUseCertificate;
        private MyLabelControl labelControl6;
        private MySimpleButton buttonOpenCertKeyFile;
        /// <summary>
        /// Read-only box filled only by the file dialog or FillItemToControls; for an imported key
        /// the text is just a display name with a suffix, and the Tag holds the source path or the
        /// stored content name.
        /// </summary>
        private MyTextEdit textEditCertKeyFilePath;
        private System.Windows.Forms.Panel panel2;
        private MyLabelControl labelControl2;
        private MyComboBoxEdit comboBoxDefaultHostKeyAlgorithm;
        private MyNormalTablePanel myNormalTablePanel3;
        private MyNormalTablePanel myNormalTablePanel2;
        private MyNormalTablePanel myNormalTablePanel1;
        private MyNormalTablePanel myNormalTablePanel4;
        private MyNormalTablePanel myNormalTablePanel5;

        public WSPConnectionDetailsAdvancedSFTPPage1()
            {
            InitializeComponent();
            }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool WasTestPerformed => _testPerformed;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool TestFailed { get; set; }

        /// <summary>
        /// The lists must be filled before FillItemToControls so the proxy type and algorithm
        /// selections find their items; PerformUpdateUI(null) then applies the enabled rules to the
        /// loaded values.
        /// </summary>
        public void Initialize()
            {
            this.InitiallyFillLists();
            FillItemToControls();
            PerformUpdateUI(null);         
            textEditServerPort.Focus();
            }

        /// <summary>
        /// Always allows moving to the next page; checking the entries is left to ValidateContent.
        /// </summary>
        public bool OnWantNext()
            {
            return true;
            }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WebPublishingServer PublishingServer
            {
            get
                {
                return _currentPublishingServer;
                }

            set
                {
                _currentPublishingServer = value;
                }
            }

        /// <summary>
        /// Explicit interface implementation that only stores the value; it is reachable only
        /// through IWspWizardPageContent.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        IWwwAddressHolder IWspWizardPageContent.WwwAddressHolder { get; set; }

        /// <summary>
        /// Derives every enabled state from current control values, e.g. an empty or
        /// whitespace-only port disables TEST, and an unticked proxy box disables all four proxy
        /// controls.
        /// </summary>
        public override void DoUpdateUI(UpdateUIInformation information)
            {
            if (information.CanDoUpdateUI(UuiController) == true)
                {
                base.DoUpdateUI(information);
                buttonTestFtpConnection.Enabled = textEditServerPort.Text.Trim().Length > 0;
                textEditCertKeyFilePath.Enabled = checkEditUseCertificate.Checked;
                // The passphrase needs both the certificate box ticked and a key path, so a ticked
                // box with an empty path keeps it disabled.
                textEditCertKeyFilePassphrase.Enabled = checkEditUseCertificate.Checked && textEditCertKeyFilePath.Text.Trim().Length > 0;
                buttonOpenCertKeyFile.Enabled = checkEditUseCertificate.Checked;
                comboBoxProxyServerType.Enabled = checkEditUseProxyServer.Checked;
                textEditProxyServerName.Enabled = checkEditUseProxyServer.Checked;
                textEditProxyServerPort.Enabled = checkEditUseProxyServer.Checked;
                buttonConfigureProxyServer.Enabled = checkEditUseProxyServer.Checked;
                }
            }

        public override void FillItemToControls()
            {
            // Skipped in the designer, where no server object is set and the dereferences below
            // would fail.
            if (DesignModeHelper.IsDesignMode == false)
                {
                base.FillItemToControls();
                textEditServerPort.Text = ConvertHelper.ToString(_currentPublishingServer.Port);

                // Restores one of three authentication modes, and Checked is assigned last in each
                // branch. Unticking fires checkEditUseCertificate_CheckedChanged, which clears the
                // key fields and both Tags; ticking leaves the values set just before it in place.
                switch (_currentPublishingServer.SftpSshSettings.CertificateStorage())
                    {
                    case SftpCertStorageKind.UsePassword:
                        checkEditUseCertificate.Checked = false;
                        break;

                    case SftpCertStorageKind.UseCertificateFilePath:
                        textEditCertKeyFilePath.Text = _currentPublishingServer.SftpSshSettings.KeyFilePath;
                        textEditCertKeyFilePath.Tag = null;
                        checkEditUseCertificate.Tag = null;
                        textEditCertKeyFilePassphrase.Text = _currentPublishingServer.SftpSshSettings.KeyFilePassphrase;
                        checkEditUseCertificate.Checked = true;
                        break;

                    case SftpCertStorageKind.UseCertificateFileContent:
                        // Imported content is shown as its stored name plus a suffix. The name
                        // goes into the path box's Tag and the bytes into the checkbox Tag, so a
                        // later save keeps the content rather than treating the display text as a
                        // path.
                        textEditCertKeyFilePath.Text = _currentPublishingServer.SftpSshSettings.KeyFileContentName + " (importiert)";
                        textEditCertKeyFilePath.Tag = _currentPublishingServer.SftpSshSettings.KeyFileContentName;
                        checkEditUseCertificate.Tag = _currentPublishingServer.SftpSshSettings.KeyFileContent;
                        textEditCertKeyFilePassphrase.Text = _currentPublishingServer.SftpSshSettings.KeyFilePassphrase;
                        checkEditUseCertificate.Checked = true;
                        break;

                    default:
                        // An unknown storage kind propagates out of FillItemToControls and so out
                        // of Initialize.
                        throw new ArgumentOutOfRangeException();
                    }

                checkEditUseProxyServer.Checked = _currentPublishingServer.UseProxy;
                // The selection is made through a new wrapper around the stored enum value, not
                // through an index.
                comboBoxProxyServerType.SelectedItem = new DescriptionEnabledEnumInComboBox(_currentPublishingServer.ProxyType);
                comboBoxDefaultHostKeyAlgorithm.SelectedItem = new DescriptionEnabledEnumInComboBox(_currentPublishingServer.SftpSshSettings.DefaultHostKeyAlgorithm);
                textEditProxyServerName.Text = _currentPublishingServer.ProxyName;
                textEditProxyServerPort.Text = ConvertHelper.ToString(_currentPublishingServer.ProxyPort);
                }
            }

        /// <summary>
        /// Writes the controls into the edited server, using the same mapping that the test button
        /// applies to its temporary copy.
        /// </summary>
        public override void FillControlsToItem()
            {
            base.FillControlsToItem();
            storeToPublishingServerObject(_currentPublishingServer);
            }

        /// <summary>
        /// Lists every value of both enums in Enum.GetValues order and preselects the first, so
        /// SelectedItem is never null afterwards even before FillItemToControls overwrites it.
        /// </summary>
        public override void InitiallyFillLists()
            {
            base.InitiallyFillLists();

            foreach (ProxyType proxyTypeThis in Enum.GetValues(typeof(ProxyType)).Cast<ProxyType>())
                {
                comboBoxProxyServerType.Properties.Items.Add(new DescriptionEnabledEnumInComboBox(proxyTypeThis));
                }

            comboBoxProxyServerType.SelectedIndex = 0;

            foreach (DefaultHostKeyAlgorithm defaultHostKeyAlgorithmThis in Enum.GetValues(typeof(DefaultHostKeyAlgorithm)).Cast<DefaultHostKeyAlgorithm>())
                {
                comboBoxDefaultHostKeyAlgorithm.Properties.Items.Add(new DescriptionEnabledEnumInComboBox(defaultHostKeyAlgorithmThis));
                }

            comboBoxDefaultHostKeyAlgorithm.SelectedIndex = 0;
            }       

        /// <summary>
        /// Stops after the first failing group: a bad port skips the certificate checks, and a
        /// certificate error skips the proxy checks. Each failure shows a warning box. Example: the
        /// port "22a" shows PortInvalid and returns false.
        /// </summary>
        public bool ValidateContent()
            {
            bool validated = true;

            if (ConvertHelper.IsInteger(textEditServerPort.Text.Trim()) == false)
                {
                validated = false;
                notifyAboutValidationError(Properties.Resources.PortInvalid);
                }

            if (validated == true && checkEditUseCertificate.Checked == true)
                {
                bool contentPresent;

                // Imported bytes count as a present key even when no file exists at the displayed
                // text, which for an import is a display name only.
                if (checkEditUseCertificate.Tag is byte[] contentBytes == true && contentBytes.Length > 0)
                    {
                    contentPresent = true;
                    }
                else
                    {
                    contentPresent = false;
                    }

                string fileNameOrPathThis = textEditCertKeyFilePath.Text.Trim();

                if (contentPresent == false && fileNameOrPathThis.Length <= 0)
                    {
                    notifyAboutValidationError(Properties.Resources.CertPathMissing);
                    textEditCertKeyFilePath.Focus();
                    validated = false;
                    }

                if (validated == true)
                    {
                    // The path is resolved through the project's CompletePaths before the
                    // existence check. The check also runs for imported content, but then its
                    // result is ignored because contentPresent is true.
                    bool fileExistsOnDisk = ZspSafeFileOperations.SafeFileExists(_currentPublishingServer.WebProject.CompletePaths(fileNameOrPathThis));

                    if (fileExistsOnDisk == false && contentPresent == false)
                        {
                        notifyAboutValidationError(Properties.Resources.CertFileNotFound);
                        textEditCertKeyFilePath.Focus();
                        validated = false;
                        }
                    }
                }

            if (validated == true)
                {
                // The cast relies on InitiallyFillLists having given the combo box a selection.
                ProxyType proxyTypeThis = (ProxyType)((DescriptionEnabledEnumInComboBox)comboBoxProxyServerType.SelectedItem).Value;

                // The None type sends nothing through a proxy, so name and port are only
                // required for the other proxy types (as in the advanced proxy dialog).
                if (checkEditUseProxyServer.Checked == true && proxyTypeThis != ProxyType.None)
                    {
                    if (textEditProxyServerName.Text.Trim().Length <= 0)
                        {
                        validated = false;
                        notifyAboutValidationError(Properties.Resources.Str_WebSettingsForm_EnterProxyName);
                        }

                    // The port is checked only if the proxy name passed, so at most one proxy
                    // warning appears.
                    if (validated == true && ConvertHelper.IsInteger(textEditProxyServerPort.Text.Trim()) == false)
                        {
                        validated = false;
                        notifyAboutValidationError(Properties.Resources.PortMissing);
                        }
                    }
                }

            return validated;
            }

        private void checkEditUseProxyServer_CheckedChanged(object sender, EventArgs e)
            {
            if (DesignModeHelper.IsDesignMode == false)
                {
                PerformUpdateUI(null);
                }
            }

        /// <summary>
        /// Before the dialog opens, the proxy values from the controls are written straight into
        /// the shared server object, so the dialog starts from what the user typed. Those writes
        /// remain even if the dialog is cancelled.
        /// </summary>
        private void buttonConfigureProxyServer_Click(object sender, EventArgs e)
            {
            using (WebSettingsPublishingProxyServerAdvancedForm formThis = new WebSettingsPublishingProxyServerAdvancedForm())
                {
                _currentPublishingServer.ProxyType = (ProxyType)((DescriptionEnabledEnumInComboBox)comboBoxProxyServerType.SelectedItem).Value;
                _currentPublishingServer.UseProxy = checkEditUseProxyServer.Checked;
                _currentPublishingServer.ProxyName = textEditProxyServerName.Text.Trim();
                _currentPublishingServer.ProxyPort = ConvertHelper.ToInt32(textEditProxyServerPort.Text.Trim());

                formThis.PublishingServer = _currentPublishingServer;

                // On OK the dialog's edits are read back from the shared object into the controls.
                if (formThis.ShowDialog(this) == DialogResult.OK)
                    {
                    PerformUpdateUI(null);
                    comboBoxProxyServerType.SelectedItem = new DescriptionEnabledEnumInComboBox(_currentPublishingServer.ProxyType);
                    textEditProxyServerName.Text = _currentPublishingServer.ProxyName;
                    textEditProxyServerPort.Text = ConvertHelper.ToString(_currentPublishingServer.ProxyPort);
                    }
                }
            }

        /// <summary>
        /// Copies protocol, server name, folder, user name and password from the edited server into
        /// a new server, then applies this page's controls to it. The test therefore uses the
        /// unsaved entries without changing _currentPublishingServer.
        /// </summary>
        private void buttonTestFtpConnection_Click(object sender, EventArgs e)
            {
            using (TestConnectionForm formThis = new TestConnectionForm())
                {
                WebPublishingServer publishingServerThis = new WebPublishingServer(MainHost.Instance.Project)
                    {
                    WebPublishingProtocol = _currentPublishingServer.WebPublishingProtocol,
                    ServerName = _currentPublishingServer.ServerName,
                    ServerFolder = _currentPublishingServer.ServerFolder,
                    UserName = _currentPublishingServer.UserName,
                    Password = _currentPublishingServer.Password
                    };

                storeToPublishingServerObject(publishingServerThis);

                // The hosting form is cast to IWwwAddressHolder, so the page must be placed on a
                // form that implements it.
                formThis.Initialize(publishingServerThis,
                    (IWwwAddressHolder)FindForm());

                formThis.ShowDialog(this);
                // Takes the dialog's result; _testPerformed is set only after the using block has
                // disposed the dialog.
                TestFailed = formThis.TestFailed;
                }

            _testPerformed = true;
            }

        private void textEditServerPort_TextChanged(object sender, EventArgs e)
            {
            if (DesignModeHelper.IsDesignMode == false)
                {
                PerformUpdateUI(null);
                }
            }

        private void checkEditUseProxyServer_TextChanged(object sender, EventArgs e)
            {
            if (DesignModeHelper.IsDesignMode == false)
                {
                PerformUpdateUI(null);
                }
            }

        /// <summary>
        /// Puts focus on the port box each time visibility changes outside the designer.
        /// </summary>
        private void WSPConnectionDetailsAdvancedFTPPage1_VisibleChanged(object sender, EventArgs e)
            {
            if (DesignModeHelper.IsDesignMode == false)
                {
                textEditServerPort.Focus();
                }
            }

        /// <summary>
        /// Event payload carrying the certificate checkbox state at the moment it changed.
        /// </summary>
        public class SftpCertificateCheckChangedEventArgs : EventArgs
            {
            public SftpCertificateCheckChangedEventArgs(bool useCertificate)
                {
                UseCertificate = useCertificate;
                }

            public bool UseCertificate { get; }
            }

        /// <summary>
        /// Raised on every change of the certificate checkbox outside the designer, after the key
        /// fields have been cleared on untick.
        /// </summary>
        public event EventHandler<SftpCertificateCheckChangedEventArgs> SftpCertificateCheckChanged;

        private void NotifySftpCheckChanged()
            {
            SftpCertificateCheckChanged?.Invoke(this, new SftpCertificateCheckChangedEventArgs(checkEditUseCertificate.Checked));
            }

        /// <summary>
        /// Unticking discards the key path, the passphrase and both Tags. Re-ticking therefore
        /// starts empty, and a later save stores an empty path with no content.
        /// </summary>
        private void checkEditUseCertificate_CheckedChanged(object sender, EventArgs e)
            {
            if (DesignModeHelper.IsDesignMode == false)
                {
                if (checkEditUseCertificate.Checked == false)
                    {
                    textEditCertKeyFilePath.Text = string.Empty;
                    textEditCertKeyFilePath.Tag = null;
                    textEditCertKeyFilePassphrase.Text = string.Empty;
                    checkEditUseCertificate.Tag = null;
                    }

                NotifySftpCheckChanged();
                PerformUpdateUI(null);
                }
            }

        private void textEditCertKeyFilePath_TextChanged(object sender, EventArgs e)
            {
            if (DesignModeHelper.IsDesignMode == false)
                {
                PerformUpdateUI(null);
                }
            }

        /// <summary>
        /// The answer to the message box picks the mode. Yes links the file: its full path goes
        /// into the text and both Tags are cleared. No imports it: the text shows the file name
        /// plus a suffix, the path box's Tag keeps the full path, and the bytes are read into the
        /// checkbox Tag. Errors, including read failures, are reported through
        /// NotifyAboutException; because the method is async void, nothing reaches the caller.
        /// </summary>
        private async void buttonOpenCertKeyFile_Click(object sender, EventArgs e)
            {
            try
                {
                using (OpenFileDialog dlg = new OpenFileDialog { CheckFileExists = true, CheckPathExists = true, Filter = Properties.Resources.PemFilesFilter })
                    {
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                        {
                        DialogResult dialogResult = MainHost.Instance.MessageBoxShow(new NorvoFen.ExtendedControls.Core.Specialized.MessageBox.MyMessageBoxInformation
                            {
                            Owner = this,
                            Text = "Möchten Sie das Zertifikat verknüpfen oder importieren?",
                            Caption = RuntimeBaseConfiguration.ApplicationTitle,
                            Buttons = MessageBoxButtons.YesNo,
                            Icon = MessageBoxIcon.Question,
                            DefaultButton = MessageBoxDefaultButton.Button1
                            }.SetButtonText(DialogResult.Yes, "Verknüpfen").SetButtonText(DialogResult.No, "Importieren"));

                        if (dialogResult == DialogResult.Yes)
                            {
                            textEditCertKeyFilePath.Text = dlg.FileName;
                            textEditCertKeyFilePath.Tag = null;
                            checkEditUseCertificate.Tag = null;
                            }
                        else
                            {
                            textEditCertKeyFilePath.Text = ZspPathHelper.GetFileNameFromFilePath(dlg.FileName) + " (importiert)";
                            textEditCertKeyFilePath.Tag = dlg.FileName;
                            // The await happens inside the using block, so the dialog is disposed
                            // only after the file has been read.
                            checkEditUseCertificate.Tag = await File.ReadAllBytesAsync(dlg.FileName);
                            }

                        PerformUpdateUI(null);
                        }
                    }
                }
            catch (Exception exc)
                {
                MainHost.Instance.NotifyAboutException(exc);
                }
            }

        /// <summary>
        /// Maps the controls onto the given server and always sets the upload block style to
        /// Normal. Key content and key path exclude each other: with non-empty imported bytes the
        /// path is nulled and the content name comes from the path box's Tag, otherwise the trimmed
        /// path text is stored and both content fields are nulled.
        /// </summary>
        private void storeToPublishingServerObject(WebPublishingServer publishingServer)
            {
            publishingServer.UploadBlockStyle = WebPublishingProtocolUploadBlockStyle.Normal;
            publishingServer.Port = ConvertHelper.ToInt32(textEditServerPort.Text.Trim());
            if (checkEditUseCertificate.Tag is byte[] contentBytes && contentBytes.Length > 0)
                {
                publishingServer.SftpSshSettings.KeyFilePath = null;
                // For an import chosen in the dialog the Tag is a full path, and only its file
                // name is stored; for restored content the Tag already holds the stored name.
                publishingServer.SftpSshSettings.KeyFileContentName = ZspPathHelper.GetFileNameFromFilePath(textEditCertKeyFilePath.Tag as string);
                publishingServer.SftpSshSettings.KeyFileContent = contentBytes;
                }
            else
                {
                publishingServer.SftpSshSettings.KeyFilePath = textEditCertKeyFilePath.Text.Trim();
                publishingServer.SftpSshSettings.KeyFileContentName = null;
                publishingServer.SftpSshSettings.KeyFileContent = null;
                }

            publishingServer.SftpSshSettings.KeyFilePassphrase = textEditCertKeyFilePassphrase.Text.Trim();
            publishingServer.SftpSshSettings.DefaultHostKeyAlgorithm = (DefaultHostKeyAlgorithm)((DescriptionEnabledEnumInComboBox)comboBoxDefaultHostKeyAlgorithm.SelectedItem).Value;
            publishingServer.ProxyType = (ProxyType)((DescriptionEnabledEnumInComboBox)comboBoxProxyServerType.SelectedItem).Value;
            publishingServer.UseProxy = checkEditUseProxyServer.Checked;
            publishingServer.ProxyName = textEditProxyServerName.Text.Trim();
            publishingServer.ProxyPort = ConvertHelper.ToInt32(textEditProxyServerPort.Text.Trim());
            }

        /// <summary>
        /// Shows a warning box with only an OK button, owned by this page and titled with the
        /// application title.
        /// </summary>
        private void notifyAboutValidationError(string message)
            {
            MainHost.Instance.MessageBoxShow(this, message, RuntimeBaseConfiguration.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        /// <summary>
        /// Disposes the designer component container when it exists, then lets the base class
        /// release the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
            {
            if (disposing && components != null)
                {
                components.Dispose();
                }

            base.Dispose(disposing);
            }

        /// <summary>
        /// Builds the layout as an outer one-column table. From the top, its rows hold the port row
        /// with the TEST button, the host key algorithm, the certificate checkbox, the key file
        /// panel, the proxy checkbox, the proxy panel and a filling row. The key path, passphrase
        /// and browse controls start disabled, and this method also wires the change, click and
        /// visibility handlers.
        /// </summary>
        private void InitializeComponent()
            {
            textEditProxyServerName = new MyTextEdit();
            label8 = new MyLabelControl();
            comboBoxProxyServerType = new MyComboBoxEdit();
            label3 = new MyLabelControl();
            textEditProxyServerPort = new MyTextEdit();
            label1 = new MyLabelControl();
            checkEditUseProxyServer = new MyCheckEdit();
            buttonConfigureProxyServer = new MySimpleButton();
            textEditServerPort = new MyTextEdit();
            label2 = new MyLabelControl();
            labelControl10 = new MyLabelControl();
            buttonTestFtpConnection = new MySimpleButton();
            textEditCertKeyFilePassphrase = new MyTextEdit();
            labelControl7 = new MyLabelControl();
            checkEditUseCertificate = new MyCheckEdit();
            labelControl6 = new MyLabelControl();
            buttonOpenCertKeyFile = new MySimpleButton();
            textEditCertKeyFilePath = new MyTextEdit();
            panel2 = new System.Windows.Forms.Panel();
            myNormalTablePanel1 = new MyNormalTablePanel();
            myNormalTablePanel4 = new MyNormalTablePanel();
            myNormalTablePanel5 = new MyNormalTablePanel();
            labelControl2 = new MyLabelControl();
            comboBoxDefaultHostKeyAlgorithm = new MyComboBoxEdit();
            myNormalTablePanel3 = new MyNormalTablePanel();
            myNormalTablePanel2 = new MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)textEditProxyServerName).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditProxyServerName.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)comboBoxProxyServerType.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditProxyServerPort).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditProxyServerPort.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditUseProxyServer.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditServerPort).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditServerPort.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditCertKeyFilePassphrase).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditCertKeyFilePassphrase.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditUseCertificate.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditCertKeyFilePath).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditCertKeyFilePath.Properties).BeginInit();
            panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).BeginInit();
            myNormalTablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel4).BeginInit();
            myNormalTablePanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel5).BeginInit();
            myNormalTablePanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)comboBoxDefaultHostKeyAlgorithm.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel3).BeginInit();
            myNormalTablePanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel2).BeginInit();
            myNormalTablePanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // textEditProxyServerName
            // 
            myNormalTablePanel3.SetColumn(textEditProxyServerName, 1);
            myNormalTablePanel3.SetColumnSpan(textEditProxyServerName, 2);
            textEditProxyServerName.Dock = System.Windows.Forms.DockStyle.Top;
            textEditProxyServerName.Location = new System.Drawing.Point(88, 37);
            textEditProxyServerName.Name = "textEditProxyServerName";
            textEditProxyServerName.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            textEditProxyServerName.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            textEditProxyServerName.Properties.Appearance.Options.UseFont = true;
            textEditProxyServerName.Properties.Appearance.Options.UseForeColor = true;
            textEditProxyServerName.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            textEditProxyServerName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            textEditProxyServerName.Properties.AutoHeight = false;
            textEditProxyServerName.Properties.NullValuePrompt = null;
            textEditProxyServerName.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly | DevExpress.XtraEditors.ShowNullValuePromptOptions.NoPrompt;
            myNormalTablePanel3.SetRow(textEditProxyServerName, 1);
            textEditProxyServerName.Size = new System.Drawing.Size(313, 30);
            textEditProxyServerName.TabIndex = 17;
            // 
            // label8
            // 
            label8.Appearance.BackColor = System.Drawing.Color.Transparent;
            label8.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            label8.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            label8.Appearance.Options.UseBackColor = true;
            label8.Appearance.Options.UseFont = true;
            label8.Appearance.Options.UseForeColor = true;
            myNormalTablePanel3.SetColumn(label8, 0);
            label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label8.IsGrayed = false;
            label8.Location = new System.Drawing.Point(21, 43);
            label8.Margin = new System.Windows.Forms.Padding(21, 3, 8, 3);
            label8.Name = "label8";
            myNormalTablePanel3.SetRow(label8, 1);
            label8.Size = new System.Drawing.Size(50, 17);
            label8.TabIndex = 16;
            label8.Text = "Adresse:";
            // 
            // comboBoxProxyServerType
            // 
            myNormalTablePanel3.SetColumn(comboBoxProxyServerType, 1);
            myNormalTablePanel3.SetColumnSpan(comboBoxProxyServerType, 2);
            comboBoxProxyServerType.DisplayMember = null;
            comboBoxProxyServerType.Dock = System.Windows.Forms.DockStyle.Top;
            comboBoxProxyServerType.Location = new System.Drawing.Point(88, 0);
            comboBoxProxyServerType.MaxWidth = 0;
            comboBoxProxyServerType.MinWidth = 0;
            comboBoxProxyServerType.Name = "comboBoxProxyServerType";
            comboBoxProxyServerType.Properties.AllowFocused = false;
            comboBoxProxyServerType.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            comboBoxProxyServerType.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            comboBoxProxyServerType.Properties.Appearance.Options.UseFont = true;
            comboBoxProxyServerType.Properties.Appearance.Options.UseForeColor = true;
            comboBoxProxyServerType.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            comboBoxProxyServerType.Properties.AppearanceDisabled.Options.UseForeColor = true;
            comboBoxProxyServerType.Properties.AutoHeight = false;
            comboBoxProxyServerType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            comboBoxProxyServerType.Properties.NullValuePrompt = null;
            comboBoxProxyServerType.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly | DevExpress.XtraEditors.ShowNullValuePromptOptions.NoPrompt;
            comboBoxProxyServerType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            myNormalTablePanel3.SetRow(comboBoxProxyServerType, 0);
            comboBoxProxyServerType.Size = new System.Drawing.Size(313, 30);
            comboBoxProxyServerType.TabIndex = 15;
            // 
            // label3
            // 
            label3.Appearance.BackColor = System.Drawing.Color.Transparent;
            label3.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            label3.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            label3.Appearance.Options.UseBackColor = true;
            label3.Appearance.Options.UseFont = true;
            label3.Appearance.Options.UseForeColor = true;
            myNormalTablePanel3.SetColumn(label3, 0);
            label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label3.IsGrayed = false;
            label3.Location = new System.Drawing.Point(21, 6);
            label3.Margin = new System.Windows.Forms.Padding(21, 3, 8, 3);
            label3.Name = "label3";
            myNormalTablePanel3.SetRow(label3, 0);
            label3.Size = new System.Drawing.Size(24, 17);
            label3.TabIndex = 14;
            label3.Text = "&Typ:";
            // 
            // textEditProxyServerPort
            // 
            myNormalTablePanel3.SetColumn(textEditProxyServerPort, 1);
            textEditProxyServerPort.Dock = System.Windows.Forms.DockStyle.Left;
            textEditProxyServerPort.Location = new System.Drawing.Point(88, 74);
            textEditProxyServerPort.Margin = new System.Windows.Forms.Padding(0);
            textEditProxyServerPort.Name = "textEditProxyServerPort";
            textEditProxyServerPort.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            textEditProxyServerPort.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            textEditProxyServerPort.Properties.Appearance.Options.UseFont = true;
            textEditProxyServerPort.Properties.Appearance.Options.UseForeColor = true;
            textEditProxyServerPort.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            textEditProxyServerPort.Properties.AppearanceDisabled.Options.UseForeColor = true;
            textEditProxyServerPort.Properties.AutoHeight = false;
            textEditProxyServerPort.Properties.NullValuePrompt = null;
            textEditProxyServerPort.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly | DevExpress.XtraEditors.ShowNullValuePromptOptions.NoPrompt;
            myNormalTablePanel3.SetRow(textEditProxyServerPort, 2);
            textEditProxyServerPort.Size = new System.Drawing.Size(51, 30);
            textEditProxyServerPort.TabIndex = 19;
            // 
            // label1
            // 
            label1.Appearance.BackColor = System.Drawing.Color.Transparent;
            label1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            label1.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            label1.Appearance.Options.UseBackColor = true;
            label1.Appearance.Options.UseFont = true;
            label1.Appearance.Options.UseForeColor = true;
            myNormalTablePanel3.SetColumn(label1, 0);
            label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label1.IsGrayed = false;
            label1.Location = new System.Drawing.Point(21, 80);
            label1.Margin = new System.Windows.Forms.Padding(21, 3, 8, 3);
            label1.Name = "label1";
            myNormalTablePanel3.SetRow(label1, 2);
            label1.Size = new System.Drawing.Size(59, 17);
            label1.TabIndex = 18;
            label1.Text = "Anschluss:";
            // 
            // checkEditUseProxyServer
            // 
            myNormalTablePanel1.SetColumn(checkEditUseProxyServer, 0);
            checkEditUseProxyServer.Dock = System.Windows.Forms.DockStyle.Top;
            checkEditUseProxyServer.Location = new System.Drawing.Point(0, 186);
            checkEditUseProxyServer.Margin = new System.Windows.Forms.Padding(0, 7, 0, 7);
            checkEditUseProxyServer.Name = "checkEditUseProxyServer";
            checkEditUseProxyServer.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            checkEditUseProxyServer.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            checkEditUseProxyServer.Properties.Appearance.Options.UseFont = true;
            checkEditUseProxyServer.Properties.Appearance.Options.UseForeColor = true;
            checkEditUseProxyServer.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            checkEditUseProxyServer.Properties.AppearanceDisabled.Options.UseForeColor = true;
            checkEditUseProxyServer.Properties.AutoWidth = true;
            checkEditUseProxyServer.Properties.Caption = "&Proxy-Server";
            myNormalTablePanel1.SetRow(checkEditUseProxyServer, 4);
            checkEditUseProxyServer.Size = new System.Drawing.Size(401, 17);
            checkEditUseProxyServer.TabIndex = 13;
            checkEditUseProxyServer.CheckedChanged += new System.EventHandler(checkEditUseProxyServer_CheckedChanged);
            checkEditUseProxyServer.TextChanged += new System.EventHandler(checkEditUseProxyServer_TextChanged);
            // 
            // buttonConfigureProxyServer
            // 
            buttonConfigureProxyServer.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            buttonConfigureProxyServer.Appearance.Options.UseFont = true;
            buttonConfigureProxyServer.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            buttonConfigureProxyServer.AppearanceDisabled.Options.UseForeColor = true;
            myNormalTablePanel3.SetColumn(buttonConfigureProxyServer, 2);
            buttonConfigureProxyServer.Dock = System.Windows.Forms.DockStyle.Top;
            buttonConfigureProxyServer.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonConfigureProxyServer.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            buttonConfigureProxyServer.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            buttonConfigureProxyServer.InternalImageOffset = new System.Drawing.Point(0, 0);
            buttonConfigureProxyServer.Location = new System.Drawing.Point(308, 74);
            buttonConfigureProxyServer.Margin = new System.Windows.Forms.Padding(0);
            buttonConfigureProxyServer.Name = "buttonConfigureProxyServer";
            myNormalTablePanel3.SetRow(buttonConfigureProxyServer, 2);
            buttonConfigureProxyServer.Size = new System.Drawing.Size(93, 26);
            buttonConfigureProxyServer.TabIndex = 20;
            buttonConfigureProxyServer.Text = "ERWEITERT";
            buttonConfigureProxyServer.WantDrawFocusRectangle = true;
            buttonConfigureProxyServer.Click += new System.EventHandler(buttonConfigureProxyServer_Click);
            // 
            // textEditServerPort
            // 
            myNormalTablePanel4.SetColumn(textEditServerPort, 1);
            textEditServerPort.Dock = System.Windows.Forms.DockStyle.Top;
            textEditServerPort.Location = new System.Drawing.Point(67, 0);
            textEditServerPort.Margin = new System.Windows.Forms.Padding(0, 0, 5, 7);
            textEditServerPort.Name = "textEditServerPort";
            textEditServerPort.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            textEditServerPort.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            textEditServerPort.Properties.Appearance.Options.UseFont = true;
            textEditServerPort.Properties.Appearance.Options.UseForeColor = true;
            textEditServerPort.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            textEditServerPort.Properties.AppearanceDisabled.Options.UseForeColor = true;
            textEditServerPort.Properties.AutoHeight = false;
            textEditServerPort.Properties.NullValuePrompt = null;
            textEditServerPort.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly | DevExpress.XtraEditors.ShowNullValuePromptOptions.NoPrompt;
            myNormalTablePanel4.SetRow(textEditServerPort, 0);
            textEditServerPort.Size = new System.Drawing.Size(51, 30);
            textEditServerPort.TabIndex = 2;
            textEditServerPort.TextChanged += new System.EventHandler(textEditServerPort_TextChanged);
            // 
            // label2
            // 
            label2.Appearance.BackColor = System.Drawing.Color.Transparent;
            label2.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            label2.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            label2.Appearance.Options.UseBackColor = true;
            label2.Appearance.Options.UseFont = true;
            label2.Appearance.Options.UseForeColor = true;
            myNormalTablePanel4.SetColumn(label2, 0);
            label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label2.IsGrayed = false;
            label2.Location = new System.Drawing.Point(0, 6);
            label2.Name = "label2";
            myNormalTablePanel4.SetRow(label2, 0);
            label2.Size = new System.Drawing.Size(59, 17);
            label2.TabIndex = 1;
            label2.Text = "Anschluss:";
            // 
            // labelControl10
            // 
            labelControl10.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            labelControl10.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            labelControl10.Appearance.Options.UseFont = true;
            labelControl10.Appearance.Options.UseForeColor = true;
            myNormalTablePanel4.SetColumn(labelControl10, 2);
            labelControl10.Dock = System.Windows.Forms.DockStyle.Left;
            labelControl10.Enabled = false;
            labelControl10.IsGrayed = true;
            labelControl10.Location = new System.Drawing.Point(123, 0);
            labelControl10.Margin = new System.Windows.Forms.Padding(0, 0, 0, 7);
            labelControl10.Name = "labelControl10";
            myNormalTablePanel4.SetRow(labelControl10, 0);
            labelControl10.Size = new System.Drawing.Size(92, 30);
            labelControl10.TabIndex = 3;
            labelControl10.Text = "(22 = Standard)";
            // 
            // buttonTestFtpConnection
            // 
            buttonTestFtpConnection.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            buttonTestFtpConnection.Appearance.Options.UseFont = true;
            buttonTestFtpConnection.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            buttonTestFtpConnection.AppearanceDisabled.Options.UseForeColor = true;
            myNormalTablePanel4.SetColumn(buttonTestFtpConnection, 3);
            buttonTestFtpConnection.Dock = System.Windows.Forms.DockStyle.Top;
            buttonTestFtpConnection.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonTestFtpConnection.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            buttonTestFtpConnection.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            buttonTestFtpConnection.InternalImageOffset = new System.Drawing.Point(0, 0);
            buttonTestFtpConnection.Location = new System.Drawing.Point(308, 0);
            buttonTestFtpConnection.Margin = new System.Windows.Forms.Padding(0);
            buttonTestFtpConnection.Name = "buttonTestFtpConnection";
            myNormalTablePanel4.SetRow(buttonTestFtpConnection, 0);
            buttonTestFtpConnection.Size = new System.Drawing.Size(93, 26);
            buttonTestFtpConnection.TabIndex = 4;
            buttonTestFtpConnection.Text = "&TEST";
            buttonTestFtpConnection.WantDrawFocusRectangle = true;
            buttonTestFtpConnection.Click += new System.EventHandler(buttonTestFtpConnection_Click);
            // 
            // textEditCertKeyFilePassphrase
            // 
            myNormalTablePanel2.SetColumn(textEditCertKeyFilePassphrase, 1);
            textEditCertKeyFilePassphrase.Dock = System.Windows.Forms.DockStyle.Top;
            textEditCertKeyFilePassphrase.Enabled = false;
            textEditCertKeyFilePassphrase.Location = new System.Drawing.Point(113, 37);
            textEditCertKeyFilePassphrase.Margin = new System.Windows.Forms.Padding(0, 0, 5, 7);
            textEditCertKeyFilePassphrase.Name = "textEditCertKeyFilePassphrase";
            textEditCertKeyFilePassphrase.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            textEditCertKeyFilePassphrase.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            textEditCertKeyFilePassphrase.Properties.Appearance.Options.UseFont = true;
            textEditCertKeyFilePassphrase.Properties.Appearance.Options.UseForeColor = true;
            textEditCertKeyFilePassphrase.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            textEditCertKeyFilePassphrase.Properties.AppearanceDisabled.Options.UseForeColor = true;
            textEditCertKeyFilePassphrase.Properties.AutoHeight = false;
            textEditCertKeyFilePassphrase.Properties.NullValuePrompt = null;
            textEditCertKeyFilePassphrase.Properties.PasswordChar = '●';
            textEditCertKeyFilePassphrase.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly | DevExpress.XtraEditors.ShowNullValuePromptOptions.NoPrompt;
            myNormalTablePanel2.SetRow(textEditCertKeyFilePassphrase, 1);
            textEditCertKeyFilePassphrase.Size = new System.Drawing.Size(257, 30);
            textEditCertKeyFilePassphrase.TabIndex = 11;
            // 
            // labelControl7
            // 
            labelControl7.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            labelControl7.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            labelControl7.Appearance.Options.UseFont = true;
            labelControl7.Appearance.Options.UseForeColor = true;
            myNormalTablePanel2.SetColumn(labelControl7, 0);
            labelControl7.IsGrayed = false;
            labelControl7.Location = new System.Drawing.Point(21, 43);
            labelControl7.Margin = new System.Windows.Forms.Padding(21, 3, 8, 3);
            labelControl7.Name = "labelControl7";
            myNormalTablePanel2.SetRow(labelControl7, 1);
            labelControl7.Size = new System.Drawing.Size(55, 17);
            labelControl7.TabIndex = 10;
            labelControl7.Text = "Kennsatz:";
            // 
            // checkEditUseCertificate
            // 
            myNormalTablePanel1.SetColumn(checkEditUseCertificate, 0);
            checkEditUseCertificate.Dock = System.Windows.Forms.DockStyle.Top;
            checkEditUseCertificate.Location = new System.Drawing.Point(0, 81);
            checkEditUseCertificate.Margin = new System.Windows.Forms.Padding(0, 7, 0, 7);
            checkEditUseCertificate.Name = "checkEditUseCertificate";
            checkEditUseCertificate.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            checkEditUseCertificate.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            checkEditUseCertificate.Properties.Appearance.Options.UseFont = true;
            checkEditUseCertificate.Properties.Appearance.Options.UseForeColor = true;
            checkEditUseCertificate.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            checkEditUseCertificate.Properties.AppearanceDisabled.Options.UseForeColor = true;
            checkEditUseCertificate.Properties.AutoWidth = true;
            checkEditUseCertificate.Properties.Caption = "Privater Schlüssel statt Kennwort";
            myNormalTablePanel1.SetRow(checkEditUseCertificate, 2);
            checkEditUseCertificate.Size = new System.Drawing.Size(401, 17);
            checkEditUseCertificate.TabIndex = 6;
            checkEditUseCertificate.CheckedChanged += new System.EventHandler(checkEditUseCertificate_CheckedChanged);
            // 
            // labelControl6
            // 
            labelControl6.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            labelControl6.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            labelControl6.Appearance.Options.UseFont = true;
            labelControl6.Appearance.Options.UseForeColor = true;
            myNormalTablePanel2.SetColumn(labelControl6, 0);
            labelControl6.IsGrayed = false;
            labelControl6.Location = new System.Drawing.Point(21, 6);
            labelControl6.Margin = new System.Windows.Forms.Padding(21, 3, 8, 3);
            labelControl6.Name = "labelControl6";
            myNormalTablePanel2.SetRow(labelControl6, 0);
            labelControl6.Size = new System.Drawing.Size(84, 17);
            labelControl6.TabIndex = 7;
            labelControl6.Text = "Schlüsseldatei:";
            // 
            // buttonOpenCertKeyFile
            // 
            buttonOpenCertKeyFile.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            buttonOpenCertKeyFile.Appearance.Options.UseFont = true;
            buttonOpenCertKeyFile.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            buttonOpenCertKeyFile.AppearanceDisabled.Options.UseForeColor = true;
            myNormalTablePanel2.SetColumn(buttonOpenCertKeyFile, 2);
            buttonOpenCertKeyFile.Dock = System.Windows.Forms.DockStyle.Top;
            buttonOpenCertKeyFile.Enabled = false;
            buttonOpenCertKeyFile.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonOpenCertKeyFile.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            buttonOpenCertKeyFile.InternalImageOffset = new System.Drawing.Point(0, 0);
            buttonOpenCertKeyFile.Location = new System.Drawing.Point(375, 0);
            buttonOpenCertKeyFile.Margin = new System.Windows.Forms.Padding(0);
            buttonOpenCertKeyFile.Name = "buttonOpenCertKeyFile";
            myNormalTablePanel2.SetRow(buttonOpenCertKeyFile, 0);
            buttonOpenCertKeyFile.Size = new System.Drawing.Size(26, 26);
            buttonOpenCertKeyFile.TabIndex = 9;
            buttonOpenCertKeyFile.Text = "...";
            buttonOpenCertKeyFile.WantDrawFocusRectangle = true;
            buttonOpenCertKeyFile.Click += new System.EventHandler(buttonOpenCertKeyFile_Click);
            // 
            // textEditCertKeyFilePath
            // 
            myNormalTablePanel2.SetColumn(textEditCertKeyFilePath, 1);
            textEditCertKeyFilePath.Dock = System.Windows.Forms.DockStyle.Top;
            textEditCertKeyFilePath.Enabled = false;
            textEditCertKeyFilePath.Location = new System.Drawing.Point(113, 0);
            textEditCertKeyFilePath.Margin = new System.Windows.Forms.Padding(0, 0, 5, 7);
            textEditCertKeyFilePath.Name = "textEditCertKeyFilePath";
            textEditCertKeyFilePath.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            textEditCertKeyFilePath.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            textEditCertKeyFilePath.Properties.Appearance.Options.UseFont = true;
            textEditCertKeyFilePath.Properties.Appearance.Options.UseForeColor = true;
            textEditCertKeyFilePath.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            textEditCertKeyFilePath.Properties.AppearanceDisabled.Options.UseForeColor = true;
            textEditCertKeyFilePath.Properties.AutoHeight = false;
            textEditCertKeyFilePath.Properties.NullValuePrompt = null;
            textEditCertKeyFilePath.Properties.ReadOnly = true;
            textEditCertKeyFilePath.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly | DevExpress.XtraEditors.ShowNullValuePromptOptions.NoPrompt;
            myNormalTablePanel2.SetRow(textEditCertKeyFilePath, 0);
            textEditCertKeyFilePath.Size = new System.Drawing.Size(257, 30);
            textEditCertKeyFilePath.TabIndex = 8;
            textEditCertKeyFilePath.TextChanged += new System.EventHandler(textEditCertKeyFilePath_TextChanged);
            // 
            // panel2
            // 
            panel2.Controls.Add(myNormalTablePanel1);
            panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            panel2.Location = new System.Drawing.Point(0, 0);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(401, 336);
            panel2.TabIndex = 45;
            // 
            // myNormalTablePanel1
            // 
            myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            myNormalTablePanel1.Controls.Add(myNormalTablePanel4);
            myNormalTablePanel1.Controls.Add(myNormalTablePanel5);
            myNormalTablePanel1.Controls.Add(myNormalTablePanel3);
            myNormalTablePanel1.Controls.Add(checkEditUseCertificate);
            myNormalTablePanel1.Controls.Add(myNormalTablePanel2);
            myNormalTablePanel1.Controls.Add(checkEditUseProxyServer);
            myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            myNormalTablePanel1.Name = "myNormalTablePanel1";
            myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            myNormalTablePanel1.Size = new System.Drawing.Size(401, 336);
            myNormalTablePanel1.TabIndex = 21;
            // 
            // myNormalTablePanel4
            // 
            myNormalTablePanel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            myNormalTablePanel1.SetColumn(myNormalTablePanel4, 0);
            myNormalTablePanel4.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F)});
            myNormalTablePanel4.Controls.Add(buttonTestFtpConnection);
            myNormalTablePanel4.Controls.Add(label2);
            myNormalTablePanel4.Controls.Add(textEditServerPort);
            myNormalTablePanel4.Controls.Add(labelControl10);
            myNormalTablePanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            myNormalTablePanel4.Location = new System.Drawing.Point(0, 0);
            myNormalTablePanel4.Name = "myNormalTablePanel4";
            myNormalTablePanel1.SetRow(myNormalTablePanel4, 0);
            myNormalTablePanel4.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            myNormalTablePanel4.Size = new System.Drawing.Size(401, 37);
            myNormalTablePanel4.TabIndex = 21;
            // 
            // myNormalTablePanel5
            // 
            myNormalTablePanel5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            myNormalTablePanel1.SetColumn(myNormalTablePanel5, 0);
            myNormalTablePanel5.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            myNormalTablePanel5.Controls.Add(labelControl2);
            myNormalTablePanel5.Controls.Add(comboBoxDefaultHostKeyAlgorithm);
            myNormalTablePanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            myNormalTablePanel5.Location = new System.Drawing.Point(0, 37);
            myNormalTablePanel5.Name = "myNormalTablePanel5";
            myNormalTablePanel1.SetRow(myNormalTablePanel5, 1);
            myNormalTablePanel5.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            myNormalTablePanel5.Size = new System.Drawing.Size(401, 37);
            myNormalTablePanel5.TabIndex = 21;
            // 
            // labelControl2
            // 
            labelControl2.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            labelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            labelControl2.Appearance.Options.UseFont = true;
            labelControl2.Appearance.Options.UseForeColor = true;
            myNormalTablePanel5.SetColumn(labelControl2, 0);
            labelControl2.IsGrayed = false;
            labelControl2.Location = new System.Drawing.Point(0, 6);
            labelControl2.Name = "labelControl2";
            myNormalTablePanel5.SetRow(labelControl2, 0);
            labelControl2.Size = new System.Drawing.Size(119, 17);
            labelControl2.TabIndex = 5;
            labelControl2.Text = "Bevorz. Algorithmus:";
            // 
            // comboBoxDefaultHostKeyAlgorithm
            // 
            myNormalTablePanel5.SetColumn(comboBoxDefaultHostKeyAlgorithm, 1);
            comboBoxDefaultHostKeyAlgorithm.DisplayMember = null;
            comboBoxDefaultHostKeyAlgorithm.Dock = System.Windows.Forms.DockStyle.Left;
            comboBoxDefaultHostKeyAlgorithm.Location = new System.Drawing.Point(127, 0);
            comboBoxDefaultHostKeyAlgorithm.MaxWidth = 0;
            comboBoxDefaultHostKeyAlgorithm.MinWidth = 0;
            comboBoxDefaultHostKeyAlgorithm.Name = "comboBoxDefaultHostKeyAlgorithm";
            comboBoxDefaultHostKeyAlgorithm.Properties.AllowFocused = false;
            comboBoxDefaultHostKeyAlgorithm.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            comboBoxDefaultHostKeyAlgorithm.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            comboBoxDefaultHostKeyAlgorithm.Properties.Appearance.Options.UseFont = true;
            comboBoxDefaultHostKeyAlgorithm.Properties.Appearance.Options.UseForeColor = true;
            comboBoxDefaultHostKeyAlgorithm.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            comboBoxDefaultHostKeyAlgorithm.Properties.AppearanceDisabled.Options.UseForeColor = true;
            comboBoxDefaultHostKeyAlgorithm.Properties.AutoHeight = false;
            comboBoxDefaultHostKeyAlgorithm.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            comboBoxDefaultHostKeyAlgorithm.Properties.NullValuePrompt = null;
            comboBoxDefaultHostKeyAlgorithm.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly | DevExpress.XtraEditors.ShowNullValuePromptOptions.NoPrompt;
            comboBoxDefaultHostKeyAlgorithm.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            myNormalTablePanel5.SetRow(comboBoxDefaultHostKeyAlgorithm, 0);
            comboBoxDefaultHostKeyAlgorithm.Size = new System.Drawing.Size(127, 30);
            comboBoxDefaultHostKeyAlgorithm.TabIndex = 6;
            // 
            // myNormalTablePanel3
            // 
            myNormalTablePanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            myNormalTablePanel1.SetColumn(myNormalTablePanel3, 0);
            myNormalTablePanel3.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F)});
            myNormalTablePanel3.Controls.Add(label3);
            myNormalTablePanel3.Controls.Add(comboBoxProxyServerType);
            myNormalTablePanel3.Controls.Add(label8);
            myNormalTablePanel3.Controls.Add(textEditProxyServerName);
            myNormalTablePanel3.Controls.Add(label1);
            myNormalTablePanel3.Controls.Add(textEditProxyServerPort);
            myNormalTablePanel3.Controls.Add(buttonConfigureProxyServer);
            myNormalTablePanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            myNormalTablePanel3.Location = new System.Drawing.Point(0, 210);
            myNormalTablePanel3.Name = "myNormalTablePanel3";
            myNormalTablePanel1.SetRow(myNormalTablePanel3, 5);
            myNormalTablePanel3.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            myNormalTablePanel3.Size = new System.Drawing.Size(401, 104);
            myNormalTablePanel3.TabIndex = 23;
            // 
            // myNormalTablePanel2
            // 
            myNormalTablePanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            myNormalTablePanel1.SetColumn(myNormalTablePanel2, 0);
            myNormalTablePanel2.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F)});
            myNormalTablePanel2.Controls.Add(labelControl6);
            myNormalTablePanel2.Controls.Add(labelControl7);
            myNormalTablePanel2.Controls.Add(textEditCertKeyFilePath);
            myNormalTablePanel2.Controls.Add(buttonOpenCertKeyFile);
            myNormalTablePanel2.Controls.Add(textEditCertKeyFilePassphrase);
            myNormalTablePanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            myNormalTablePanel2.Location = new System.Drawing.Point(0, 105);
            myNormalTablePanel2.Name = "myNormalTablePanel2";
            myNormalTablePanel1.SetRow(myNormalTablePanel2, 3);
            myNormalTablePanel2.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            myNormalTablePanel2.Size = new System.Drawing.Size(401, 74);
            myNormalTablePanel2.TabIndex = 22;
            // 
            // WSPConnectionDetailsAdvancedSFTPPage1
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(panel2);
            this.Name = "WSPConnectionDetailsAdvancedSFTPPage1";
            this.Size = new System.Drawing.Size(401, 336);
            this.VisibleChanged += new System.EventHandler(WSPConnectionDetailsAdvancedFTPPage1_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)textEditProxyServerName.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditProxyServerName).EndInit();
            ((System.ComponentModel.ISupportInitialize)comboBoxProxyServerType.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditProxyServerPort.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditProxyServerPort).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditUseProxyServer.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditServerPort.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditServerPort).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditCertKeyFilePassphrase.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditCertKeyFilePassphrase).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditUseCertificate.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditCertKeyFilePath.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditCertKeyFilePath).EndInit();
            panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).EndInit();
            myNormalTablePanel1.ResumeLayout(false);
            myNormalTablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel4).EndInit();
            myNormalTablePanel4.ResumeLayout(false);
            myNormalTablePanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel5).EndInit();
            myNormalTablePanel5.ResumeLayout(false);
            myNormalTablePanel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)comboBoxDefaultHostKeyAlgorithm.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel3).EndInit();
            myNormalTablePanel3.ResumeLayout(false);
            myNormalTablePanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel2).EndInit();
            myNormalTablePanel2.ResumeLayout(false);
            myNormalTablePanel2.PerformLayout();
            this.ResumeLayout(false);
            }
        }
    }
