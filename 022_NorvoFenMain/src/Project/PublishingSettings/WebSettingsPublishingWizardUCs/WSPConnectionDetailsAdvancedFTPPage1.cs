using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Publishing.Testing;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using NorvoFen.RuntimeGui.MiscTools;
using SyvaZa.Runtime.Protocols.Base;
using SyvaZa.Runtime.Proxy;

namespace NorvoFen.Main.Project.PublishingSettings.WebSettingsPublishingWizardUCs
{
    /// <summary>
    /// The first page of the advanced FTP settings of the publishing wizard: the server's port, the transfer
    /// mode (passive/active), compression and the highest transfer rate, and the proxy server. The TLS settings
    /// follow on <see cref="WSPConnectionDetailsAdvancedFTPPage2"/>, which tests with the values set here.
    /// </summary>
    public class WSPConnectionDetailsAdvancedFTPPage1 : DevExpressXtraUserControlBase, IWspWizardPageContent
    {
        private WebPublishingServer _currentPublishingServer;
        private bool _testPerformed;

        private readonly MyTextEdit textEditServerPort = new MyTextEdit();
        private readonly MyComboBoxEdit comboBoxPassiveMode = new MyComboBoxEdit();
        private readonly MyCheckEdit checkEditUseCompression = new MyCheckEdit();
        private readonly MyTextEdit textEditMaxTransferRate = new MyTextEdit();
        private readonly MyCheckEdit checkEditUseProxyServer = new MyCheckEdit();
        private readonly MyComboBoxEdit comboBoxProxyServerType = new MyComboBoxEdit();
        private readonly MyTextEdit textEditProxyServerName = new MyTextEdit();
        private readonly MyTextEdit textEditProxyServerPort = new MyTextEdit();
        private readonly MySimpleButton buttonConfigureProxyServer = new MySimpleButton();
        private readonly MySimpleButton buttonTestFtpConnection = new MySimpleButton();

        public WSPConnectionDetailsAdvancedFTPPage1()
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

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WebPublishingServer PublishingServer
        {
            get => _currentPublishingServer;
            set => _currentPublishingServer = value;
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        IWwwAddressHolder IWspWizardPageContent.WwwAddressHolder { get; set; }

        /// <summary>The lists are filled before the values are loaded, so the saved selections find their items.</summary>
        public void Initialize()
        {
            InitiallyFillLists();
            FillItemToControls();
            PerformUpdateUI(null);
            textEditServerPort.Focus();
        }

        /// <summary>Validation runs through <see cref="ValidateContent"/>; moving on is not blocked here.</summary>
        public bool OnWantNext() => true;

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(UuiController) == true)
            {
                base.DoUpdateUI(information);
                buttonTestFtpConnection.Enabled = textEditServerPort.Text.Trim().Length > 0;
                comboBoxProxyServerType.Enabled = checkEditUseProxyServer.Checked;
                textEditProxyServerName.Enabled = checkEditUseProxyServer.Checked;
                textEditProxyServerPort.Enabled = checkEditUseProxyServer.Checked;
                buttonConfigureProxyServer.Enabled = checkEditUseProxyServer.Checked;
            }
        }

        public override void InitiallyFillLists()
        {
            base.InitiallyFillLists();

            comboBoxPassiveMode.Properties.Items.Clear();
            foreach (PassiveMode mode in Enum.GetValues(typeof(PassiveMode)).Cast<PassiveMode>().Where(m => m != PassiveMode.Unknown))
            {
                comboBoxPassiveMode.Properties.Items.Add(new DescriptionEnabledEnumInComboBox(mode));
            }

            comboBoxPassiveMode.SelectedIndex = 0;

            comboBoxProxyServerType.Properties.Items.Clear();
            foreach (ProxyType proxyTypeThis in Enum.GetValues(typeof(ProxyType)).Cast<ProxyType>().Distinct())
            {
                comboBoxProxyServerType.Properties.Items.Add(new DescriptionEnabledEnumInComboBox(proxyTypeThis));
            }

            comboBoxProxyServerType.SelectedIndex = 0;
        }

        /// <summary>Skipped in design mode, where there is no publishing server to read from.</summary>
        public override void FillItemToControls()
        {
            if (DesignModeHelper.IsDesignMode == false)
            {
                base.FillItemToControls();
                textEditServerPort.Text = ConvertHelper.ToString(_currentPublishingServer.Port);
                comboBoxPassiveMode.SelectedItem = new DescriptionEnabledEnumInComboBox(
                    _currentPublishingServer.PassiveMode == PassiveMode.Unknown ? PassiveMode.Passive : _currentPublishingServer.PassiveMode);
                checkEditUseCompression.Checked = _currentPublishingServer.UseCompression;
                textEditMaxTransferRate.Text = ConvertHelper.ToString(_currentPublishingServer.MaxTransferRate);
                checkEditUseProxyServer.Checked = _currentPublishingServer.UseProxy;
                comboBoxProxyServerType.SelectedItem = new DescriptionEnabledEnumInComboBox(_currentPublishingServer.ProxyType);
                textEditProxyServerName.Text = _currentPublishingServer.ProxyName;
                textEditProxyServerPort.Text = ConvertHelper.ToString(_currentPublishingServer.ProxyPort);
            }
        }

        public override void FillControlsToItem()
        {
            base.FillControlsToItem();
            storeToPublishingServerObject(_currentPublishingServer);
        }

        /// <summary>Returns false after a warning about the first problem found; nothing is written here.</summary>
        public bool ValidateContent()
        {
            if (ConvertHelper.IsInteger(textEditServerPort.Text.Trim()) == false)
            {
                notifyAboutValidationError(Properties.Resources.PortInvalid);
                return false;
            }

            if (textEditMaxTransferRate.Text.Trim().Length > 0 && ConvertHelper.IsInteger(textEditMaxTransferRate.Text.Trim()) == false)
            {
                notifyAboutValidationError(Properties.Resources.PortInvalid);
                textEditMaxTransferRate.Focus();
                return false;
            }

            if (checkEditUseProxyServer.Checked)
            {
                if (textEditProxyServerName.Text.Trim().Length <= 0)
                {
                    notifyAboutValidationError(Properties.Resources.Str_WebSettingsForm_EnterProxyName);
                    return false;
                }

                if (ConvertHelper.IsInteger(textEditProxyServerPort.Text.Trim()) == false)
                {
                    notifyAboutValidationError(Properties.Resources.PortMissing);
                    return false;
                }
            }

            return true;
        }

        private void storeToPublishingServerObject(WebPublishingServer publishingServer)
        {
            publishingServer.Port = ConvertHelper.ToInt32(textEditServerPort.Text.Trim());
            publishingServer.PassiveMode = (PassiveMode)((DescriptionEnabledEnumInComboBox)comboBoxPassiveMode.SelectedItem).Value;
            publishingServer.UseCompression = checkEditUseCompression.Checked;
            publishingServer.MaxTransferRate = ConvertHelper.ToInt32(textEditMaxTransferRate.Text.Trim());
            publishingServer.ProxyType = (ProxyType)((DescriptionEnabledEnumInComboBox)comboBoxProxyServerType.SelectedItem).Value;
            publishingServer.UseProxy = checkEditUseProxyServer.Checked;
            publishingServer.ProxyName = textEditProxyServerName.Text.Trim();
            publishingServer.ProxyPort = ConvertHelper.ToInt32(textEditProxyServerPort.Text.Trim());
        }

        /// <summary>
        /// The page's values go into the server first, so the advanced dialog shows what was typed; on OK the
        /// possibly changed proxy values are read back into the fields.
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

                if (formThis.ShowDialog(this) == DialogResult.OK)
                {
                    PerformUpdateUI(null);
                    comboBoxProxyServerType.SelectedItem = new DescriptionEnabledEnumInComboBox(_currentPublishingServer.ProxyType);
                    textEditProxyServerName.Text = _currentPublishingServer.ProxyName;
                    textEditProxyServerPort.Text = ConvertHelper.ToString(_currentPublishingServer.ProxyPort);
                }
            }
        }

        /// <summary>The test runs against a copy of the server with this page's values; the wizard's server stays as it is.</summary>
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
                    Password = _currentPublishingServer.Password,
                    TlsSettings = _currentPublishingServer.TlsSettings
                };

                storeToPublishingServerObject(publishingServerThis);

                formThis.Initialize(publishingServerThis, (IWwwAddressHolder)FindForm());
                formThis.ShowDialog(this);
                TestFailed = formThis.TestFailed;
            }

            _testPerformed = true;
        }

        private void anyValue_Changed(object sender, EventArgs e)
        {
            if (DesignModeHelper.IsDesignMode == false)
            {
                PerformUpdateUI(null);
            }
        }

        private void notifyAboutValidationError(string message)
        {
            MainHost.Instance.MessageBoxShow(this, message, RuntimeBaseConfiguration.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void InitializeComponent()
        {
            SuspendLayout();

            checkEditUseCompression.Properties.Caption = "&Komprimierung verwenden";
            checkEditUseProxyServer.Properties.Caption = "&Proxy-Server";
            buttonConfigureProxyServer.Text = "ERWEITERT";
            buttonTestFtpConnection.Text = "&TEST";

            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, RowCount = 9, AutoSize = true };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));

            addRow(table, 0, "Anschluss:", textEditServerPort, new MyLabelControl { Text = "(21 = Standard)" });
            addRow(table, 1, "Übertragung:", comboBoxPassiveMode, null);
            addRow(table, 2, null, checkEditUseCompression, null);
            addRow(table, 3, "Max. Rate (KB/s):", textEditMaxTransferRate, new MyLabelControl { Text = "(0 = unbegrenzt)" });
            addRow(table, 4, null, checkEditUseProxyServer, buttonConfigureProxyServer);
            addRow(table, 5, "&Typ:", comboBoxProxyServerType, null);
            addRow(table, 6, "Adresse:", textEditProxyServerName, null);
            addRow(table, 7, "Anschluss:", textEditProxyServerPort, null);
            addRow(table, 8, null, null, buttonTestFtpConnection);

            textEditServerPort.TextChanged += anyValue_Changed;
            checkEditUseProxyServer.CheckedChanged += anyValue_Changed;
            buttonConfigureProxyServer.Click += buttonConfigureProxyServer_Click;
            buttonTestFtpConnection.Click += buttonTestFtpConnection_Click;

            Controls.Add(table);
            Name = "WSPConnectionDetailsAdvancedFTPPage1";
            Size = new System.Drawing.Size(552, 371);
            ResumeLayout(false);
        }

        private static void addRow(TableLayoutPanel table, int row, string label, Control editor, Control extra)
        {
            if (label != null) table.Controls.Add(new MyLabelControl { Text = label }, 0, row);
            if (editor != null)
            {
                editor.Dock = DockStyle.Top;
                table.Controls.Add(editor, 1, row);
            }

            if (extra != null) table.Controls.Add(extra, 2, row);
        }
    }
}
