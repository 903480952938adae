/*
 * Wizard page control for entering a web address, a server name, a user name, a password and a
 * target folder, and for copying these values to and from a WebPublishingServer and an
 * IWwwAddressHolder. Each edit of either address box restarts a one-shot timer set to the mouse
 * hover time. When the timer ticks, or the box loses focus, a DoCheck method checks the syntax and
 * starts a BackgroundWorker that resolves the host through a DNS result cache shared under a lock.
 * The completion handlers set the red or green indicator only if the box still holds the text that
 * was looked up. FillItemToControls loads values under ignore flags, and FillControlsToItem or
 * prepare write the edits back.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButtonEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomToolTip;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.ColumnView.Implementation;
using NorvoFen.Main.Pages.Counting;
using NorvoFen.Main.Tools;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Publishing.Testing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using SyvaZa.Runtime.Protocols.SftpProtocol;
using ZetaShortPaths;

namespace NorvoFen.Main.Project.PublishingSettings.WebSettingsPublishingWizardUCs
{
    public class WSPConnectionDetailsFtpPage
        : DevExpressXtraUserControlBase, IWspWizardPageContent
    {
        #region Vars

        #region Dns

        /// <summary>
        /// Maps the exact string given to doDnsQuery to whether it resolved. Both worker threads
        /// use it, so every access locks the dictionary itself. Entries are never removed, so a
        /// host that failed once stays false for the life of the control.
        /// </summary>
        readonly Dictionary<string, bool> _dnsResultCache = new Dictionary<string, bool>();

        #endregion
        /// <summary>
        /// Raised by FillItemToControls while it writes loaded values; while it is true,
        /// ftpAddressTextBoxDoCheck returns without checking.
        /// </summary>
        private bool _ignoreFtpServerTextChanged;

        /// <summary>
        /// The web-address counterpart of the flag above, honoured by wwwAddressTextBoxDoCheck.
        /// </summary>
        private bool _ignoreWwwServerTextChanged;
        /// <summary>
        /// Trimmed, lower-cased server name last handed to the FTP worker; the completion handler
        /// compares the current text against it to drop stale results.
        /// </summary>
        private string _initialFtpServer = string.Empty;
        /// <summary>
        /// Same role as _initialFtpServer for the web address; it stays null until the first lookup
        /// starts.
        /// </summary>
        private string _initialWwwServer;

        /// <summary>
        /// Lets VisibleChanged hook FormClosing and run the first checks only once.
        /// </summary>
        private bool _isFirstTime = true;
        /// <summary>
        /// Trimmed web address from before the latest edit. It tells whether the FTP box still
        /// holds the value derived from it and may be overwritten. Null at first, which
        /// deduceFtpAddress maps to "ftp.".
        /// </summary>
        private string _prevWwwAddressTextBoxValue;

        #endregion
        /// <summary>
        /// Read once in the constructor and stays false in design mode. It gates starting lookups
        /// and the red-indicator test in ValidateContent, while isOffline is asked anew on each
        /// read.
        /// </summary>
        private readonly bool _hasInternet;
        /// <summary>
        /// Suppresses textBoxServerFolder_TextChanged while a saved folder is loaded, so that
        /// loading does not count as the user choosing a folder.
        /// </summary>
        private bool _ignoreTextBoxServerFolderChanged;
        private System.ComponentModel.IContainer components;
        private MyTextEdit textBoxPassword;
        private MyLabelControl labelPassword;
        private MyLabelControl label4;
        private MyTextEdit textBoxUserName;
        private MyLabelControl label5;
        private MyButtonEdit ftpAddressTextBox;
        private MyLabelControl label2;
        private Panel panel2;
        private MyButtonEdit wwwAddressTextBox;
        private MyLabelControl labelControl1;
        private MyHyperLinkEdit myHyperLinkEdit2;
        private BackgroundWorker dnsLookupFtpServerBackgroundWorker;
        private MyButtonEdit textBoxServerFolder;
        private MyColoredHyperLinkEdit buttonAdvancedSettings;
        private BackgroundWorker dnsLookupWwwServerBackgroundWorker;
        private RedGreenLabelControl wwwAddressStateIndicator;
        private RedGreenLabelControl ftpAddressStateIndicator;
        private System.Windows.Forms.Timer ftpTimer;
        private System.Windows.Forms.Timer wwwTimer;
        private MyToolTipController toolTipController;
        private MyColoredHyperLinkEdit proxyLink;
        private MyLabelControl labelNoPassword;
        private MyNormalTablePanel myNormalTablePanel1;
        private MyLabelControl myLabelControl1;
        private MyNormalTablePanel myNormalTablePanel4;

        public WSPConnectionDetailsFtpPage()
        {
            InitializeComponent();

            // In the designer the indicator reset, timer intervals, skin colours and the
            // connectivity check are all skipped.
            if (!DesignModeHelper.IsDesignMode)
            {
                wwwAddressStateIndicator.SetState(wwwAddressTextBox, RedGreenLabelControl.RedGreenState.None);
                ftpAddressStateIndicator.SetState(ftpAddressTextBox, RedGreenLabelControl.RedGreenState.None);
                // Both timers are restarted on every edit, so a check runs only after typing
                // pauses for the system hover delay.
                ftpTimer.Interval = SystemInformation.MouseHoverTime;
                wwwTimer.Interval = SystemInformation.MouseHoverTime;

                buttonAdvancedSettings.ForeColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos
                    .DialogElementTextColor;
                proxyLink.ForeColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos
                    .DisabledTextColor;
                proxyLink.HoverColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos
                    .DialogElementTextColor;

                // Evaluated only here, so a connection that comes or goes later does not change
                // whether lookups are started.
                _hasInternet = InternetConnectionChecker.IsConnectedToInternet();
            }
        }

        /// <summary>
        /// Indicates whether the advanced settings are to be configured (true)
        /// or not (false).
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ConfigureAdvancedOptions { get; set; }

        /// <summary>
        /// Indicates whether the connection test was performed.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool WasTestPerformed { get; private set; }

        /// <summary>
        /// Copied from TestConnectionForm after a manual test in ftpAddressTextBox_ButtonClick.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool TestFailed { get; set; }

        #region IWspWizardPageContent Members

        /// <summary>
        /// Loads the stored values, refreshes visibility of the buttons and links, then focuses the
        /// server name box.
        /// </summary>
        public void Initialize()
        {
            FillItemToControls();
            PerformUpdateUI();
            ftpAddressTextBox.Focus();
        }

        /// <summary>
        /// Always lets the wizard advance. Unless advanced options were requested, it may open the
        /// folder chooser, and it writes the controls back only when that dialog was confirmed.
        /// </summary>
        public bool OnWantNext()
        {
            // Now check if we need to open the FTP folder chooser
            if (!ConfigureAdvancedOptions && CheckShowFtpFolderChooser())
            {
                FillControlsToItem();
            }

            return true;
        }

        /// <summary>
        /// The project's dynamic settings hold one flag per server name. While that flag does not
        /// convert to true, the chooser is offered. OK stores true and returns true; cancelling
        /// leaves the flag unset, so the chooser is offered again next time.
        /// </summary>
        public bool CheckShowFtpFolderChooser()
        {
            // Already opened once?
            if (!ConvertHelper.ToBoolean(
                    MainHost.Instance.Project.SettingsDynamic[ftpFolderChangeKey]))
            {
                // No. Check for first-time override
                if (ShowFtpFolderChooser() == DialogResult.OK)
                {
                    MainHost.Instance.Project.SettingsDynamic[ftpFolderChangeKey] = true;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Keyed by the trimmed server name, e.g. "ftp.example.com" gives
        /// "everChangedFtpFolder-ftp.example.com", so changing the server name makes the chooser
        /// eligible again.
        /// </summary>
        private string ftpFolderChangeKey
        {
            get { return "everChangedFtpFolder-" + ftpAddressTextBox.Text.Trim(); }
        }

        /// <summary>
        /// The dialog gets a separate server object built by prepare from the current box contents,
        /// so unsaved edits are visible to it. If FindForm returns a form that does not implement
        /// IWwwAddressHolder, the cast throws InvalidCastException.
        /// </summary>
        private DialogResult ShowFtpFolderChooser()
        {
            using (var frm = new LookupFtpFolderForm())
            {
                frm.Initialize(prepare(), (IWwwAddressHolder)FindForm());
                var result = DialogResult.None;

                result = frm.ShowDialog(this);

                if (result == DialogResult.OK)
                {
                    // Setting the text raises textBoxServerFolder_TextChanged, which also marks
                    // the folder as changed for the current server name.
                    textBoxServerFolder.Text = frm.SelectedFolder;
                    textBoxServerFolder.PutCaretToEnd();

                    // Update is needed because OK-state for
                    // the dialog would be false otherwise.
                    PerformUpdateUI();
                }

                return result;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WebPublishingServer PublishingServer { get; set; }

        #endregion

        /// <summary>
        /// Explicit implementation, so code in this class reaches it through a cast.
        /// FillItemToControls tolerates null here; FillControlsToItem and prepare dereference it
        /// directly.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        IWwwAddressHolder IWspWizardPageContent.WwwAddressHolder { get; set; }

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);

                // Set visibility to false before resizing
                textBoxServerFolder.Properties.Buttons[0].Visible = buttonAdvancedSettings.Visible = canAdvancedButtonBeVisible;

                // Here the address buttons are only hidden for blank text; they become visible
                // only in the lookup completion handlers.
                if (string.IsNullOrWhiteSpace(wwwAddressTextBox.Text))
                {
                    wwwAddressTextBox.Properties.Buttons[0].Visible = false;
                }

                if (string.IsNullOrWhiteSpace(ftpAddressTextBox.Text))
                {
                    ftpAddressTextBox.Properties.Buttons[0].Visible = false;
                }
            }
        }

        /// <summary>
        /// True when the FTP indicator is green or the machine is offline right now, and the user
        /// name is not blank. A resolved server with a user name of only spaces still gives false.
        /// </summary>
        private bool canAdvancedButtonBeVisible
        {
            get
            {
                return (ftpAddressStateIndicator.GetState() == RedGreenLabelControl.RedGreenState.Green || isOffline) &&
                       textBoxUserName.Text.Trim().Length > 0;
            }
        }

        /// <summary>
        /// Queries connectivity on every read, which means on every UI update that evaluates
        /// canAdvancedButtonBeVisible.
        /// </summary>
        private bool isOffline
        {
            get { return !InternetConnectionChecker.IsConnectedToInternet(); }
        }

        /// <summary>
        /// Copies PublishingServer and the address holder into the boxes. Each source may be null,
        /// which leaves the box text null.
        /// </summary>
        public override void FillItemToControls()
        {
            if (!DesignModeHelper.IsDesignMode)
            {
                base.FillItemToControls();

                // Both flags are cleared in the finally block, even if a setter throws.
                _ignoreFtpServerTextChanged = true;
                _ignoreWwwServerTextChanged = true;

                try
                {
                    wwwAddressTextBox.Text = WwwHelper.MakeDisplayableWwwAddress(((IWspWizardPageContent)this).WwwAddressHolder?.WwwAddress);
                    ftpAddressTextBox.Text = PublishingServer?.ServerName;
                    // The folder flag is saved and restored rather than cleared, so a value set by
                    // a caller survives.
                    bool temp = _ignoreTextBoxServerFolderChanged;
                    _ignoreTextBoxServerFolderChanged = true;
                    textBoxServerFolder.Text = PublishingServer?.ServerFolder;
                    _ignoreTextBoxServerFolderChanged = temp;
                    textBoxUserName.Text = PublishingServer?.UserName;
                    textBoxPassword.Text = PublishingServer?.Password;

                    // True only when PublishingServer is non-null and UseCertificate returns true;
                    // a null server therefore shows the password row.
                    NotifySftpChanged(PublishingServer?.SftpSshSettings.UseCertificate() == true);
                }
                finally
                {
                    _ignoreFtpServerTextChanged = false;
                    _ignoreWwwServerTextChanged = false;
                }
            }
        }

        /// <summary>
        /// Writes the web address, converted by MakeRealWwwAddress, to the holder and the box
        /// values into PublishingServer itself.
        /// </summary>
        public override void FillControlsToItem()
        {
            base.FillControlsToItem();

            ((IWspWizardPageContent)this).WwwAddressHolder.WwwAddress = WwwHelper.MakeRealWwwAddress(wwwAddressTextBox.Text.Trim());
            storeToPublishingServerObject(PublishingServer);
        }

        /// <summary>
        /// Checks in order and stops at the first failure, showing a warning and focusing the
        /// offending box.
        /// </summary>
        public bool ValidateContent()
        {
            if (!WwwHelper.IsValidEnteredWwwAddress(wwwAddressTextBox.Text.Trim()))
            {
                notifyAboutValidationError(NorvoFen.Main.Properties.Resources.Str_WebSettingsForm_EnsureHttp);
                wwwAddressTextBox.Focus();
                return false;
            }

            if (!WwwHelper.IsValidEnteredFtpAddress(ftpAddressTextBox.Text.Trim()))
            {
                notifyAboutValidationError(NorvoFen.Main.Properties.Resources.SR_WSPConnectionDetailsFtpPage_PleaseEnterServername);
                ftpAddressTextBox.Focus();
                return false;
            }

            // A red FTP indicator blocks only if the constructor saw a connection. Offline, the
            // syntax check alone decides. A lookup still pending leaves the state at None and does
            // not block.
            if (_hasInternet && ftpAddressStateIndicator.GetState() == RedGreenLabelControl.RedGreenState.Red)
            {
                notifyAboutValidationError(NorvoFen.Main.Properties.Resources.SR_WSPConnectionDetailsFtpPage_PleaseEnterServername);
                ftpAddressTextBox.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds a fresh server for the current project, copies PublishingServer, gives it its own
        /// ID, then overlays the box values. As a side effect the holder's web address is updated
        /// too.
        /// </summary>
        WebPublishingServer prepare()
        {
            var result = new WebPublishingServer(MainHost.Instance.Project);
            result.CopyFrom(PublishingServer);
            result.AutoGenerateID();

            ((IWspWizardPageContent)this).WwwAddressHolder.WwwAddress = WwwHelper.MakeRealWwwAddress(wwwAddressTextBox.Text.Trim());
            storeToPublishingServerObject(result);

            return result;
        }

        /// <summary>
        /// Only refreshes the UI; scheduling of the lookup happens in
        /// ftpAddressTextBox_EditValueChanged.
        /// </summary>
        private void ftpAddressTextBox_TextChanged(object sender, EventArgs e)
        {
            if (!DesignModeHelper.IsDesignMode)
            {
                PerformUpdateUI();
            }
        }

        /// <summary>
        /// Runs on every show and hide and focuses the server box each time. The first time it also
        /// hooks FormClosing and runs both checks at once instead of waiting for the timers.
        /// </summary>
        private void WSPConnectionDetailsPage_VisibleChanged(object sender, EventArgs e)
        {
            if (!DesignModeHelper.IsDesignMode)
            {
                ftpAddressTextBox.Focus();

                if (_isFirstTime)
                {
                    _isFirstTime = false;
                    // Initialize
                    var parent = FindForm();

                    // If the control has no form yet, the hook is never attached, because
                    // _isFirstTime is already cleared.
                    if (parent != null)
                    {
                        // wait until background worker thread is done
                        parent.FormClosing += form_FormClosing;

                    }

                    // Check www-address
                    wwwAddressTextBoxDoCheck();

                    // Check ftp-address
                    ftpAddressTextBoxDoCheck();
                }
            }
        }

        /// <summary>
        /// CancelAsync only sets a request flag that the DoWork handlers here never read, so the
        /// loop waits for any running lookup to return. IsBusy turns false only after the
        /// completion event is dispatched on this UI thread. Application.DoEvents is what lets that
        /// happen; without it the loop would never end.
        /// </summary>
        private void form_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (dnsLookupFtpServerBackgroundWorker.IsBusy || dnsLookupWwwServerBackgroundWorker.IsBusy)
            {
                dnsLookupFtpServerBackgroundWorker.CancelAsync();
                dnsLookupWwwServerBackgroundWorker.CancelAsync();

                while (dnsLookupFtpServerBackgroundWorker.IsBusy || dnsLookupWwwServerBackgroundWorker.IsBusy)
                {
                    System.Threading.Thread.Sleep(500);
                    System.Threading.Thread.Sleep(0);
                    Application.DoEvents();
                }
            }
        }

        /// <summary>
        /// The protocol is always taken from PublishingServer, even when the target is a copy. All
        /// text is trimmed, so leading or trailing spaces in a password are dropped.
        /// </summary>
        private void storeToPublishingServerObject(WebPublishingServer publishingServer)
        {
            publishingServer.UploadBlockStyle = WebPublishingProtocolUploadBlockStyle.NoneBlock;
            publishingServer.WebPublishingProtocol = PublishingServer.WebPublishingProtocol;
            publishingServer.ServerName = ftpAddressTextBox.Text.Trim();
            publishingServer.ServerFolder = textBoxServerFolder.Text.Trim();
            publishingServer.UserName = textBoxUserName.Text.Trim();
            publishingServer.Password = textBoxPassword.Text.Trim();
        }

        /// <summary>
        /// Modal warning owned by this control, with the application title as caption.
        /// </summary>
        private void notifyAboutValidationError(string message)
        {
            MainHost.Instance.MessageBoxShow(
                this,
                message,
                RuntimeBaseConfiguration.ApplicationTitle,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
        }

        #region wwwAddressTextBox

        /// <summary>
        /// Stops the pending check and resets the indicator. It may overwrite the FTP box with an
        /// address derived from the new web address, then restarts the timer.
        /// </summary>
        private void wwwAddressTextBox_EditValueChanged(object sender, EventArgs e)
        {
            // Stop running check
            wwwTimer.Stop();

            if (string.IsNullOrWhiteSpace(wwwAddressTextBox.Text))
            {
                // Empty
                wwwAddressStateIndicator.SetState(wwwAddressTextBox, RedGreenLabelControl.RedGreenState.None);
                wwwAddressTextBox.Properties.Buttons[0].Visible = false;
            }

            // reset check
            wwwAddressStateIndicator.SetState(wwwAddressTextBox, RedGreenLabelControl.RedGreenState.None);
            wwwAddressTextBox.Properties.Buttons[0].Visible = false;

            var isValid = WwwHelper.IsValidEnteredWwwAddress(wwwAddressTextBox.Text.Trim());
            PerformUpdateUI();

            if (isValid)
            {
                //  set default values
                string defaultFtpAddress = deduceFtpAddress(_prevWwwAddressTextBoxValue);
                if (string.IsNullOrEmpty(ftpAddressTextBox.Text.Trim()) || string.Equals(ftpAddressTextBox.Text.Trim(),
                  defaultFtpAddress, StringComparison.InvariantCultureIgnoreCase))
                {
                    string defaultSetValue = deduceFtpAddress(wwwAddressTextBox.Text.Trim());

                    // This assignment raises the FTP box's own change handler, which resets its
                    // indicator and restarts ftpTimer.
                    ftpAddressTextBox.Text = defaultSetValue;
                }
            }

            // Recorded after the comparison, so the next edit compares against this value.
            _prevWwwAddressTextBoxValue = wwwAddressTextBox.Text.Trim();

            // Try again
            wwwTimer.Start();
        }

        private static string deduceFtpAddress(string wwwAddress)
        {
            if (string.IsNullOrEmpty(wwwAddress))
            {
                return @"ftp.";
            }

            string result;

            if (wwwAddress.StartsWithNoCase("http://www."))
            {
                result = "ftp." + wwwAddress.Substring("http://www.".Length, wwwAddress.Length - "http://www.".Length);
            }
            else if (wwwAddress.StartsWithNoCase("https://www."))
            {
                result = "ftp." + wwwAddress.Substring("https://www.".Length, wwwAddress.Length - "https://www.".Length);
            }
            else if (wwwAddress.StartsWithNoCase("http://"))
            {
                result = "ftp." + wwwAddress.Substring("http://".Length, wwwAddress.Length - "http://".Length);
            }
            else if (wwwAddress.StartsWithNoCase("https://"))
            {
                result = "ftp." + wwwAddress.Substring("https://".Length, wwwAddress.Length - "https://".Length);
            }
            else if (wwwAddress.StartsWithNoCase("www."))
            {
                result = "ftp." + wwwAddress.Substring("www.".Length, wwwAddress.Length - "www.".Length);
            }
            else
            {
                result = @"ftp." + wwwAddress;
            }

            // Remove everything after first slash
            int pos = result.IndexOf('/');
            if (pos < 0)
            {
                return result;
            }

            return result.Substring(0, pos);
        }

        /// <summary>
        /// Setting Handled stops the link's default navigation. The online command receives the
        /// trimmed web address under the key "www".
        /// </summary>
        private void myHyperLinkEdit2_OpenLink(object sender, OpenLinkEventArgs e)
        {
            e.Handled = true;

            var parameters = new Dictionary<string, string>();
            parameters.Add("www", wwwAddressTextBox.Text.Trim());

            MainHost.Instance.ExecuteOnlineCommand("AssistFillingOutFtpBasics", parameters);
        }

        #endregion

        #region dnsLookupFtpServerBackgroundWorker

        /// <summary>
        /// Runs on a pool thread, so the culture is applied there too. The argument is the trimmed,
        /// lower-cased server name, passed unchanged to doDnsQuery.
        /// </summary>
        private void dnsLookupFtpServerBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            MainHost.Instance.ApplyCulture();
            string servername = e.Argument as string;
            e.Result = doDnsQuery(servername);
        }

        /// <summary>
        /// Runs on the UI thread. Results that were cancelled or failed are ignored. A result also
        /// counts only if the handle exists and the current text, trimmed and lower-cased, still
        /// equals _initialFtpServer. A discarded result still sits in the cache, so the next check
        /// is quick.
        /// </summary>
        private void dnsLookupFtpServerBackgroundWorker_RunWorkerCompleted(object sender,
            RunWorkerCompletedEventArgs e)
        {
            if (e != null && !e.Cancelled && e.Error == null)
            {
                if (e.Result is bool)
                {
                    // Retrieve test result
                    var isGood = (bool)e.Result;

                    // Check if still in bounds
                    if (IsHandleCreated && ftpAddressTextBox.Text.Trim().ToLowerInvariant() == _initialFtpServer)
                    {
                        // Test is still current. Set indicator
                        ftpAddressStateIndicator.SetState(ftpAddressTextBox,
                            isGood ? RedGreenLabelControl.RedGreenState.Green : RedGreenLabelControl.RedGreenState.Red,
                            isGood ? string.Empty : "Der Servername ist ungültig");

                        // Show link back if checks were successful
                        ftpAddressTextBox.Properties.Buttons[0].Visible = isGood;
                        PerformUpdateUI();
                    }
                }
            }
        }

        #endregion

        #region dnsLookupWwwServerBackgroundWorker

        /// <summary>
        /// Unlike the FTP worker, this one first reduces the URL to its host part.
        /// </summary>
        private void dnsLookupWwwServerBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            MainHost.Instance.ApplyCulture();
            string servername = e.Argument as string;
            string domain = getDomainFromUrl(servername);
            e.Result = doDnsQuery(domain);
        }

        private static string getDomainFromUrl(string potDomain)
        {
            if (string.IsNullOrEmpty(potDomain))
            {
                return potDomain;
            }

            if (potDomain.StartsWith("www."))
            {
                potDomain = "http://" + potDomain;
            }
            else if (!potDomain.StartsWith("https://") && !potDomain.StartsWith("http://"))
            {
                potDomain = "http://" + potDomain;
            }

            var uri = new Uri(potDomain, UriKind.RelativeOrAbsolute);
            return uri.GetLeftPart(UriPartial.Authority).RemoveProtocol();
        }

        /// <summary>
        /// Same staleness rules as the FTP handler, compared against _initialWwwServer.
        /// </summary>
        private void dnsLookupWwwServerBackgroundWorker_RunWorkerCompleted(object sender,
            RunWorkerCompletedEventArgs e)
        {
            if (e != null && !e.Cancelled && e.Error == null)
            {
                if (e.Result is bool)
                {
                    // Retrieve test result
                    var isGood = (bool)e.Result;

                    // Check if still in bounds
                    if (IsHandleCreated && wwwAddressTextBox.Text.Trim().ToLowerInvariant() == _initialWwwServer)
                    {
                        // Test is still current. Set indicator
                        wwwAddressStateIndicator.SetState(wwwAddressTextBox,
                            isGood ? RedGreenLabelControl.RedGreenState.Green : RedGreenLabelControl.RedGreenState.Red,
                            isGood ? string.Empty : "Die Web-Adresse ist ungültig");

                        // Show link back if checks were successful
                        wwwAddressTextBox.Properties.Buttons[0].Visible = isGood;
                        PerformUpdateUI();
                    }
                }
            }
        }

        /// <summary>
        /// Performs a DNS query on a hostname.
        /// </summary>
        /// <param name="domain">Name of the domain to check.</param>
        /// <returns>True if the test succeeded, false otherwise.</returns>
        private bool doDnsQuery(string domain)
        {
            // Empty input fails without touching the cache.
            if (string.IsNullOrEmpty(domain))
            {
                return false;
            }

            // Search cache first
            bool result;
            // The lock is held only for the cache read, so the network lookup below does not block
            // the other worker.
            lock (_dnsResultCache)
            {
                if (_dnsResultCache.TryGetValue(domain, out result))
                {
                    return result;
                }
            }

            // Check if it's an IP address already
            if (IPAddress.TryParse(domain, out IPAddress address))
            {
                // Just check if we can parse an computer IP address. This
                // is enough because we do not support something like Novell
                var family = address.AddressFamily;
                // A literal IP address never reaches DNS; any IPv4 or IPv6 address is accepted.
                // IPAddress.TryParse also accepts short forms, e.g. "1" parses as 0.0.0.1.
                result = family == AddressFamily.InterNetwork || family == AddressFamily.InterNetworkV6;

                // Windows may pass 0.0.0.0 as a DNS server.
                // Check that the address is not 0.0.0.0, which is not a valid
                // "real" DNS server.
                if (result)
                {
                    result = !address.Equals(IPAddress.Any) && !address.Equals(IPAddress.IPv6None);
                }

                // Still valid? Do NOT call DNS check
                lock (_dnsResultCache) _dnsResultCache[domain] = result;
                return result;
            }

            // Otherwise query the name server
            try
            {
                // Speed-up the test. If we encounter some TLD schema that causes problems with
                // a particular operating system (a TLD of 126 or more characters, normally no TLD will be that long),
                // exit immediately and assume that this is an error! This is caused by the fact that IdnMapping internally
                // reduces a hostname to the top level domain. This will lead to an infinite loop that defies some hosts.
                if (string.IsNullOrEmpty(domain) || domain.Length > 126)
                {
                    // Any host longer than 126 characters is cached as false without a lookup.
                    lock (_dnsResultCache) _dnsResultCache[domain] = false;
                    return false;
                }

                // Convert the domain to ASCII if neccessary
                string hostName = new IdnMapping().GetAscii(domain);
                // The name is first converted to ASCII by IdnMapping. The returned entry is
                // discarded; reaching the next line without an exception is what counts as
                // success.
                Dns.GetHostEntry(hostName);

                // If no exception was thrown, the DNS lookup was OK
                lock (_dnsResultCache) _dnsResultCache[domain] = true;
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including an invalid international name from GetAscii or an
                // unknown host, is logged at info level and cached below as a failed lookup.
                LogAndTraceHelper.LogInfo(ex, "Error while looking up DNS for domain „" + domain + "“.");
            }

            lock (_dnsResultCache) _dnsResultCache[domain] = false;
            return false;
        }

        #endregion

        #region ftpAddressTextBox

        /// <summary>
        /// Mirrors the web-address handler without the auto-fill: stop, refresh, reset the
        /// indicator and hide the test button, then restart.
        /// </summary>
        private void ftpAddressTextBox_EditValueChanged(object sender, EventArgs e)
        {
            ftpTimer.Stop();
            PerformUpdateUI();

            if (string.IsNullOrWhiteSpace(ftpAddressTextBox.Text))
            {
                // Empty
                ftpAddressStateIndicator.SetState(ftpAddressTextBox, RedGreenLabelControl.RedGreenState.None);
                ftpAddressTextBox.Properties.Buttons[0].Visible = false;
            }

            // reset check
            ftpAddressStateIndicator.SetState(ftpAddressTextBox, RedGreenLabelControl.RedGreenState.None);
            ftpAddressTextBox.Properties.Buttons[0].Visible = false;

            // Restarting here means the check runs one hover interval after the last keystroke.
            ftpTimer.Start();
        }

        /// <summary>
        /// Shared by the timer tick, the Leave handler and the first display.
        /// </summary>
        private void ftpAddressTextBoxDoCheck()
        {
            if (!_ignoreFtpServerTextChanged)
            {
                // Has it anything to check at all?
                if (string.IsNullOrWhiteSpace(ftpAddressTextBox.Text))
                {
                    // No, return
                    ftpAddressStateIndicator.SetState(ftpAddressTextBox, RedGreenLabelControl.RedGreenState.None);
                    return;
                }

                // Validate input
                if (WwwHelper.IsValidEnteredFtpAddress(ftpAddressTextBox.Text.Trim()))
                {
                    // Abort running check in case we're using it already
                    if (dnsLookupFtpServerBackgroundWorker.IsBusy)
                    {
                        // CancelAsync does not stop the worker at once, so IsBusy is normally
                        // still true at the next test and the timer branch below retries later.
                        dnsLookupFtpServerBackgroundWorker.CancelAsync();
                    }

                    // Try again
                    if (!dnsLookupFtpServerBackgroundWorker.IsBusy && _hasInternet)
                    {
                        // Set current http-address for later comparison
                        _initialFtpServer = ftpAddressTextBox.Text.Trim().ToLowerInvariant();

                        // Run check in background thread
                        dnsLookupFtpServerBackgroundWorker.RunWorkerAsync(_initialFtpServer);
                    }
                    else if (dnsLookupFtpServerBackgroundWorker.IsBusy)
                    {
                        ftpTimer.Start();
                    }
                }
                else
                {
                    // A syntax failure turns red at once, without a lookup.
                    ftpAddressStateIndicator.SetState(ftpAddressTextBox, RedGreenLabelControl.RedGreenState.Red, "Der Servername ist ungültig");
                }
            }
        }

        /// <summary>
        /// Same flow as ftpAddressTextBoxDoCheck; it also hides the open button when the box is
        /// blank.
        /// </summary>
        private void wwwAddressTextBoxDoCheck()
        {
            if (!_ignoreWwwServerTextChanged)
            {
                // Has it anything to check at all?
                if (string.IsNullOrWhiteSpace(wwwAddressTextBox.Text))
                {
                    // No, return
                    wwwAddressStateIndicator.SetState(wwwAddressTextBox, RedGreenLabelControl.RedGreenState.None);
                    wwwAddressTextBox.Properties.Buttons[0].Visible = false;
                    return;
                }

                // Validate input
                if (WwwHelper.IsValidEnteredWwwAddress(wwwAddressTextBox.Text.Trim()))
                {
                    // Abort running check in case we're using it already
                    if (dnsLookupWwwServerBackgroundWorker.IsBusy)
                    {
                        dnsLookupWwwServerBackgroundWorker.CancelAsync();
                    }

                    // Try again
                    if (!dnsLookupWwwServerBackgroundWorker.IsBusy && _hasInternet)
                    {
                        // Set current http-address for later comparison
                        _initialWwwServer = wwwAddressTextBox.Text.Trim().ToLowerInvariant();

                        // Run check in background thread
                        dnsLookupWwwServerBackgroundWorker.RunWorkerAsync(_initialWwwServer);
                    }
                    else if (dnsLookupWwwServerBackgroundWorker.IsBusy)
                    {
                        wwwTimer.Start();
                    }
                }
                else
                {
                    wwwAddressStateIndicator.SetState(wwwAddressTextBox, RedGreenLabelControl.RedGreenState.Red, "Die Web-Adresse ist ungültig");
                }
            }
        }

        #endregion

        /// <summary>
        /// ConfigureAdvancedOptions is true only for the simulated Next click, so OnWantNext skips
        /// the folder chooser on that path. Without a MyWizardTabControl ancestor, nothing is
        /// clicked.
        /// </summary>
        private void buttonAdvancedSettings_OpenLink(object sender, OpenLinkEventArgs e)
        {
            e.Handled = true;
            ConfigureAdvancedOptions = true;
            PerformUpdateUI();

            var parentForm = (MyWizardTabControl)findParent(typeof(MyWizardTabControl));
            parentForm?.NextButton.PerformClick();
            ConfigureAdvancedOptions = false;
        }

        /// <summary>
        /// Walks up the parents and matches the exact runtime type only; a subclass of the
        /// requested type is not found.
        /// </summary>
        private Control findParent(Type type)
        {
            var parent = Parent;
            while (parent != null)
            {
                if (parent.GetType() == type)
                {
                    return parent;
                }

                parent = parent.Parent;
            }

            return null;
        }

        /// <summary>
        /// Outside loading, any change to the folder text marks the folder as chosen for the
        /// current server name, so CheckShowFtpFolderChooser stops offering the chooser for it.
        /// </summary>
        private void textBoxServerFolder_TextChanged(object sender, EventArgs e)
        {
            if (!_ignoreTextBoxServerFolderChanged)
            {
                MainHost.Instance.Project.SettingsDynamic[ftpFolderChangeKey] = true;
                PerformUpdateUI();
            }
        }

        /// <summary>
        /// The dialog result is ignored here; on OK the dialog method updates the box itself.
        /// </summary>
        private void textBoxServerFolder_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            ShowFtpFolderChooser();
        }

        private void textBoxUserName_EditValueChanged(object sender, EventArgs e)
        {
            PerformUpdateUI();
        }

        private void textBoxPassword_EditValueChanged(object sender, EventArgs e)
        {
            PerformUpdateUI();
        }

        /// <summary>
        /// Selects this control, then puts focus and caret at the end of the web address box.
        /// </summary>
        public void FocusFirstField()
        {
            Select();
            Focus();
            wwwAddressTextBox.Focus();
            wwwAddressTextBox.PutCaretToEnd();
        }

        /// <summary>
        /// The test runs on a copy from prepare. TestFailed takes the dialog's outcome, and
        /// WasTestPerformed becomes true however the dialog ended.
        /// </summary>
        private void ftpAddressTextBox_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Initialize
            using (var parentForm = new TestConnectionForm())
            {
                parentForm.Initialize(prepare(), (IWwwAddressHolder)FindForm());

                // Try to use current strings, but do not display the dialog in
                // OnWantNext (not needed). Instead, display it here.
                parentForm.ShowDialog(this);
                TestFailed = parentForm.TestFailed;
            }

            WasTestPerformed = true;
        }

        /// <summary>
        /// Opens the web address in its converted form through the shell.
        /// </summary>
        private void wwwAddressTextBox_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            MainHost.Instance.ShellExecute(
                WwwHelper.MakeRealWwwAddress(wwwAddressTextBox.Text.Trim()));
        }

        /// <summary>
        /// The tick stops its own timer, so each edit leads to at most one check.
        /// </summary>
        private void ftpTimer_Tick(object sender, EventArgs e)
        {
            ftpTimer.Stop();
            ftpAddressTextBoxDoCheck();
        }

        private void wwwTimer_Tick(object sender, EventArgs e)
        {
            wwwTimer.Stop();
            wwwAddressTextBoxDoCheck();
        }

        /// <summary>
        /// Leaving the box runs the check at once and also stops any pending timer.
        /// </summary>
        private void wwwAddressTextBox_Leave(object sender, EventArgs e)
        {
            wwwTimer_Tick(null, new EventArgs());
        }

        private void ftpAddressTextBox_Leave(object sender, EventArgs e)
        {
            ftpTimer_Tick(null, new EventArgs());
        }

        /// <summary>
        /// The dialog receives PublishingServer itself rather than a copy from prepare; on OK the
        /// UI is refreshed.
        /// </summary>
        private void proxyLink_OpenLink(object sender, OpenLinkEventArgs e)
        {
            e.Handled = true;

            using (var dlg = new WebSettingsPublishingProxyServerAdvancedForm())
            {
                dlg.PublishingServer = PublishingServer;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    PerformUpdateUI();
                }
            }
        }

        /// <summary>
        /// Shows either the password row or the certificate note row, never both;
        /// FillItemToControls calls it with the loaded setting.
        /// </summary>
        public void NotifySftpChanged(bool useCertificate)
        {
            textBoxPassword.SetParentTablePanelRowVisibility(!useCertificate);
            labelNoPassword.SetParentTablePanelRowVisibility(useCertificate);
        }
        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which holds the two timers and the tooltip
            // controller.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions3 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject6 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject7 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject8 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WSPConnectionDetailsFtpPage));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject11 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject12 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject13 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject14 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions2 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            this.textBoxPassword = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            this.labelPassword = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.label4 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.textBoxUserName = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            this.label5 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.ftpAddressTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomButtonEdit.MyButtonEdit();
            this.label2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.panel2 = new System.Windows.Forms.Panel();
            this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            this.myNormalTablePanel4 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            this.proxyLink = new NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit.MyColoredHyperLinkEdit();
            this.buttonAdvancedSettings = new NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit.MyColoredHyperLinkEdit();
            this.textBoxServerFolder = new NorvoFen.ExtendedControls.Core.Skinning.CustomButtonEdit.MyButtonEdit();
            this.wwwAddressTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomButtonEdit.MyButtonEdit();
            this.labelControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.ftpAddressStateIndicator = new NorvoFen.Main.Pages.Counting.RedGreenLabelControl();
            this.labelNoPassword = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.wwwAddressStateIndicator = new NorvoFen.Main.Pages.Counting.RedGreenLabelControl();
            this.myHyperLinkEdit2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit.MyHyperLinkEdit();
            this.myLabelControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.dnsLookupFtpServerBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.dnsLookupWwwServerBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.ftpTimer = new System.Windows.Forms.Timer(this.components);
            this.wwwTimer = new System.Windows.Forms.Timer(this.components);
            this.toolTipController = new NorvoFen.ExtendedControls.Core.Skinning.CustomToolTip.MyToolTipController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.textBoxPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxUserName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxUserName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ftpAddressTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ftpAddressTextBox)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel4)).BeginInit();
            this.myNormalTablePanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.proxyLink.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonAdvancedSettings.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxServerFolder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxServerFolder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wwwAddressTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wwwAddressTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ftpAddressStateIndicator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wwwAddressStateIndicator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myHyperLinkEdit2.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // textBoxPassword
            // 
            this.myNormalTablePanel1.SetColumn(this.textBoxPassword, 1);
            this.textBoxPassword.Dock = System.Windows.Forms.DockStyle.Top;
            this.textBoxPassword.Location = new System.Drawing.Point(93, 154);
            this.textBoxPassword.Margin = new System.Windows.Forms.Padding(0, 0, 5, 14);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.textBoxPassword.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.textBoxPassword.Properties.Appearance.Options.UseFont = true;
            this.textBoxPassword.Properties.Appearance.Options.UseForeColor = true;
            this.textBoxPassword.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.textBoxPassword.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.textBoxPassword.Properties.AutoHeight = false;
            this.textBoxPassword.Properties.NullValuePrompt = null;
            this.textBoxPassword.Properties.PasswordChar = '●';
            this.textBoxPassword.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)((DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused)));
            this.myNormalTablePanel1.SetRow(this.textBoxPassword, 4);
            this.textBoxPassword.Size = new System.Drawing.Size(278, 30);
            this.textBoxPassword.TabIndex = 8;
            this.textBoxPassword.EditValueChanged += new System.EventHandler(this.textBoxPassword_EditValueChanged);
            // 
            // labelPassword
            // 
            this.labelPassword.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.labelPassword.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.labelPassword.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.labelPassword.Appearance.Options.UseBackColor = true;
            this.labelPassword.Appearance.Options.UseFont = true;
            this.labelPassword.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.labelPassword, 0);
            this.labelPassword.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelPassword.IsGrayed = false;
            this.labelPassword.Location = new System.Drawing.Point(0, 160);
            this.labelPassword.Name = "labelPassword";
            this.myNormalTablePanel1.SetRow(this.labelPassword, 4);
            this.labelPassword.Size = new System.Drawing.Size(58, 17);
            this.labelPassword.TabIndex = 7;
            this.labelPassword.Text = "&Kennwort:";
            // 
            // label4
            // 
            this.label4.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.label4.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.label4.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.label4.Appearance.Options.UseBackColor = true;
            this.label4.Appearance.Options.UseFont = true;
            this.label4.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.label4, 0);
            this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label4.IsGrayed = false;
            this.label4.Location = new System.Drawing.Point(0, 235);
            this.label4.Name = "label4";
            this.myNormalTablePanel1.SetRow(this.label4, 6);
            this.label4.Size = new System.Drawing.Size(63, 17);
            this.label4.TabIndex = 9;
            this.label4.Text = "&Zielordner:";
            // 
            // textBoxUserName
            // 
            this.myNormalTablePanel1.SetColumn(this.textBoxUserName, 1);
            this.textBoxUserName.Dock = System.Windows.Forms.DockStyle.Top;
            this.textBoxUserName.Location = new System.Drawing.Point(93, 117);
            this.textBoxUserName.Margin = new System.Windows.Forms.Padding(0, 0, 5, 7);
            this.textBoxUserName.Name = "textBoxUserName";
            this.textBoxUserName.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.textBoxUserName.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.textBoxUserName.Properties.Appearance.Options.UseFont = true;
            this.textBoxUserName.Properties.Appearance.Options.UseForeColor = true;
            this.textBoxUserName.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.textBoxUserName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.textBoxUserName.Properties.AutoHeight = false;
            this.textBoxUserName.Properties.NullValuePrompt = null;
            this.textBoxUserName.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)((DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused)));
            this.myNormalTablePanel1.SetRow(this.textBoxUserName, 3);
            this.textBoxUserName.Size = new System.Drawing.Size(278, 30);
            this.textBoxUserName.TabIndex = 6;
            this.textBoxUserName.EditValueChanged += new System.EventHandler(this.textBoxUserName_EditValueChanged);
            // 
            // label5
            // 
            this.label5.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.label5.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.label5.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.label5.Appearance.Options.UseBackColor = true;
            this.label5.Appearance.Options.UseFont = true;
            this.label5.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.label5, 0);
            this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label5.IsGrayed = false;
            this.label5.Location = new System.Drawing.Point(0, 123);
            this.label5.Name = "label5";
            this.myNormalTablePanel1.SetRow(this.label5, 3);
            this.label5.Size = new System.Drawing.Size(85, 17);
            this.label5.TabIndex = 5;
            this.label5.Text = "&Benutzername:";
            // 
            // ftpAddressTextBox
            // 
            this.myNormalTablePanel1.SetColumn(this.ftpAddressTextBox, 1);
            this.ftpAddressTextBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.ftpAddressTextBox.EditValue = "ftp.meine-website.de";
            this.ftpAddressTextBox.Location = new System.Drawing.Point(93, 37);
            this.ftpAddressTextBox.Margin = new System.Windows.Forms.Padding(0, 0, 5, 14);
            this.ftpAddressTextBox.Name = "ftpAddressTextBox";
            this.ftpAddressTextBox.Properties.AllowFocused = false;
            this.ftpAddressTextBox.Properties.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.ftpAddressTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.ftpAddressTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.ftpAddressTextBox.Properties.Appearance.Options.UseFont = true;
            this.ftpAddressTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.ftpAddressTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.ftpAddressTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.ftpAddressTextBox.Properties.AutoHeight = false;
            editorButtonImageOptions3.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("editorButtonImageOptions3.SvgImage")));
            serializableAppearanceObject5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            serializableAppearanceObject5.Options.UseForeColor = true;
            serializableAppearanceObject5.Options.UseTextOptions = true;
            serializableAppearanceObject6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            serializableAppearanceObject6.Options.UseForeColor = true;
            serializableAppearanceObject6.Options.UseTextOptions = true;
            serializableAppearanceObject7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            serializableAppearanceObject7.Options.UseForeColor = true;
            serializableAppearanceObject7.Options.UseTextOptions = true;
            serializableAppearanceObject8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            serializableAppearanceObject8.Options.UseForeColor = true;
            serializableAppearanceObject8.Options.UseTextOptions = true;
            this.ftpAddressTextBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions3, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, serializableAppearanceObject6, serializableAppearanceObject7, serializableAppearanceObject8, "Testen", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            this.ftpAddressTextBox.Properties.ContextImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.ftpAddressTextBox.Properties.NullValuePrompt = "ftp.mywebsite.com";
            this.ftpAddressTextBox.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)((DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused)));
            this.myNormalTablePanel1.SetRow(this.ftpAddressTextBox, 1);
            this.ftpAddressTextBox.Size = new System.Drawing.Size(278, 30);
            this.ftpAddressTextBox.TabIndex = 3;
            this.ftpAddressTextBox.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.ftpAddressTextBox_ButtonClick);
            this.ftpAddressTextBox.EditValueChanged += new System.EventHandler(this.ftpAddressTextBox_EditValueChanged);
            this.ftpAddressTextBox.TextChanged += new System.EventHandler(this.ftpAddressTextBox_TextChanged);
            this.ftpAddressTextBox.Leave += new System.EventHandler(this.ftpAddressTextBox_Leave);
            // 
            // label2
            // 
            this.label2.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.label2.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.label2.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.label2.Appearance.Options.UseBackColor = true;
            this.label2.Appearance.Options.UseFont = true;
            this.label2.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.label2, 0);
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.IsGrayed = false;
            this.label2.Location = new System.Drawing.Point(0, 43);
            this.label2.Name = "label2";
            this.myNormalTablePanel1.SetRow(this.label2, 1);
            this.label2.Size = new System.Drawing.Size(72, 17);
            this.label2.TabIndex = 2;
            this.label2.Text = "&Servername:";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.myNormalTablePanel1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(397, 303);
            this.panel2.TabIndex = 0;
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F)});
            this.myNormalTablePanel1.Controls.Add(this.myNormalTablePanel4);
            this.myNormalTablePanel1.Controls.Add(this.textBoxServerFolder);
            this.myNormalTablePanel1.Controls.Add(this.textBoxPassword);
            this.myNormalTablePanel1.Controls.Add(this.wwwAddressTextBox);
            this.myNormalTablePanel1.Controls.Add(this.labelControl1);
            this.myNormalTablePanel1.Controls.Add(this.ftpAddressTextBox);
            this.myNormalTablePanel1.Controls.Add(this.ftpAddressStateIndicator);
            this.myNormalTablePanel1.Controls.Add(this.labelNoPassword);
            this.myNormalTablePanel1.Controls.Add(this.label2);
            this.myNormalTablePanel1.Controls.Add(this.wwwAddressStateIndicator);
            this.myNormalTablePanel1.Controls.Add(this.myHyperLinkEdit2);
            this.myNormalTablePanel1.Controls.Add(this.label5);
            this.myNormalTablePanel1.Controls.Add(this.labelPassword);
            this.myNormalTablePanel1.Controls.Add(this.label4);
            this.myNormalTablePanel1.Controls.Add(this.textBoxUserName);
            this.myNormalTablePanel1.Controls.Add(this.myLabelControl1);
            this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Size = new System.Drawing.Size(397, 303);
            this.myNormalTablePanel1.TabIndex = 0;
            // 
            // myNormalTablePanel4
            // 
            this.myNormalTablePanel4.AutoSize = false;
            this.myNormalTablePanel1.SetColumn(this.myNormalTablePanel4, 1);
            this.myNormalTablePanel4.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F)});
            this.myNormalTablePanel4.Controls.Add(this.buttonAdvancedSettings);
            this.myNormalTablePanel4.Controls.Add(this.proxyLink);
            this.myNormalTablePanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel4.Location = new System.Drawing.Point(93, 266);
            this.myNormalTablePanel4.Name = "myNormalTablePanel4";
            this.myNormalTablePanel1.SetRow(this.myNormalTablePanel4, 7);
            this.myNormalTablePanel4.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel4.Size = new System.Drawing.Size(283, 42);
            this.myNormalTablePanel4.TabIndex = 11;
            // 
            // proxyLink
            // 
            this.proxyLink.AllowAutoWidth = true;
            this.proxyLink.CausesValidation = false;
            this.myNormalTablePanel4.SetColumn(this.proxyLink, 1);
            this.proxyLink.Dock = System.Windows.Forms.DockStyle.Top;
            this.proxyLink.EditValue = "Proxy";
            this.proxyLink.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.proxyLink.Location = new System.Drawing.Point(142, 0);
            this.proxyLink.Margin = new System.Windows.Forms.Padding(0);
            this.proxyLink.Name = "proxyLink";
            this.proxyLink.Properties.AllowFocused = false;
            this.proxyLink.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.proxyLink.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.proxyLink.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(175)))), ((int)(((byte)(175)))));
            this.proxyLink.Properties.Appearance.Options.UseBackColor = true;
            this.proxyLink.Properties.Appearance.Options.UseFont = true;
            this.proxyLink.Properties.Appearance.Options.UseForeColor = true;
            this.proxyLink.Properties.Appearance.Options.UseTextOptions = true;
            this.proxyLink.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.proxyLink.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.proxyLink.Properties.ReadOnly = true;
            this.myNormalTablePanel4.SetRow(this.proxyLink, 0);
            this.proxyLink.Size = new System.Drawing.Size(142, 22);
            this.proxyLink.TabIndex = 13;
            this.proxyLink.TabStop = false;
            this.proxyLink.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.proxyLink_OpenLink);
            // 
            // buttonAdvancedSettings
            // 
            this.buttonAdvancedSettings.AllowAutoWidth = true;
            this.buttonAdvancedSettings.CausesValidation = false;
            this.myNormalTablePanel4.SetColumn(this.buttonAdvancedSettings, 0);
            this.buttonAdvancedSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonAdvancedSettings.EditValue = "Mehr";
            this.buttonAdvancedSettings.HoverColor = System.Drawing.Color.Empty;
            this.buttonAdvancedSettings.Location = new System.Drawing.Point(0, 0);
            this.buttonAdvancedSettings.Margin = new System.Windows.Forms.Padding(0);
            this.buttonAdvancedSettings.Name = "buttonAdvancedSettings";
            this.buttonAdvancedSettings.Properties.AllowFocused = false;
            this.buttonAdvancedSettings.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.buttonAdvancedSettings.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.buttonAdvancedSettings.Properties.Appearance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonAdvancedSettings.Properties.Appearance.Options.UseBackColor = true;
            this.buttonAdvancedSettings.Properties.Appearance.Options.UseFont = true;
            this.buttonAdvancedSettings.Properties.Appearance.Options.UseForeColor = true;
            this.buttonAdvancedSettings.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.buttonAdvancedSettings.Properties.ReadOnly = true;
            this.myNormalTablePanel4.SetRow(this.buttonAdvancedSettings, 0);
            this.buttonAdvancedSettings.Size = new System.Drawing.Size(142, 22);
            this.buttonAdvancedSettings.TabIndex = 12;
            this.buttonAdvancedSettings.TabStop = false;
            this.buttonAdvancedSettings.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.buttonAdvancedSettings_OpenLink);
            // 
            // textBoxServerFolder
            // 
            this.myNormalTablePanel1.SetColumn(this.textBoxServerFolder, 1);
            this.textBoxServerFolder.Dock = System.Windows.Forms.DockStyle.Top;
            this.textBoxServerFolder.EditValue = "/";
            this.textBoxServerFolder.Location = new System.Drawing.Point(93, 229);
            this.textBoxServerFolder.Margin = new System.Windows.Forms.Padding(0, 0, 5, 7);
            this.textBoxServerFolder.Name = "textBoxServerFolder";
            this.textBoxServerFolder.Properties.AllowFocused = false;
            this.textBoxServerFolder.Properties.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.textBoxServerFolder.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.textBoxServerFolder.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.textBoxServerFolder.Properties.Appearance.Options.UseFont = true;
            this.textBoxServerFolder.Properties.Appearance.Options.UseForeColor = true;
            this.textBoxServerFolder.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.textBoxServerFolder.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.textBoxServerFolder.Properties.AutoHeight = false;
            editorButtonImageOptions1.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("editorButtonImageOptions1.SvgImage")));
            serializableAppearanceObject11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            serializableAppearanceObject11.Options.UseForeColor = true;
            serializableAppearanceObject11.Options.UseTextOptions = true;
            serializableAppearanceObject12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            serializableAppearanceObject12.Options.UseForeColor = true;
            serializableAppearanceObject12.Options.UseTextOptions = true;
            serializableAppearanceObject13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            serializableAppearanceObject13.Options.UseForeColor = true;
            serializableAppearanceObject13.Options.UseTextOptions = true;
            serializableAppearanceObject14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            serializableAppearanceObject14.Options.UseForeColor = true;
            serializableAppearanceObject14.Options.UseTextOptions = true;
            this.textBoxServerFolder.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject11, serializableAppearanceObject12, serializableAppearanceObject13, serializableAppearanceObject14, "Auswählen", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            this.textBoxServerFolder.Properties.ContextImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.textBoxServerFolder.Properties.NullValuePrompt = null;
            this.textBoxServerFolder.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)((DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused)));
            this.myNormalTablePanel1.SetRow(this.textBoxServerFolder, 6);
            this.textBoxServerFolder.Size = new System.Drawing.Size(278, 30);
            this.textBoxServerFolder.TabIndex = 10;
            this.textBoxServerFolder.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.textBoxServerFolder_ButtonClick);
            this.textBoxServerFolder.TextChanged += new System.EventHandler(this.textBoxServerFolder_TextChanged);
            // 
            // wwwAddressTextBox
            // 
            this.myNormalTablePanel1.SetColumn(this.wwwAddressTextBox, 1);
            this.wwwAddressTextBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.wwwAddressTextBox.Location = new System.Drawing.Point(93, 0);
            this.wwwAddressTextBox.Margin = new System.Windows.Forms.Padding(0, 0, 5, 7);
            this.wwwAddressTextBox.Name = "wwwAddressTextBox";
            this.wwwAddressTextBox.Properties.AllowFocused = false;
            this.wwwAddressTextBox.Properties.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.wwwAddressTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.wwwAddressTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.wwwAddressTextBox.Properties.Appearance.Options.UseFont = true;
            this.wwwAddressTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.wwwAddressTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.wwwAddressTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.wwwAddressTextBox.Properties.AutoHeight = false;
            editorButtonImageOptions2.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("editorButtonImageOptions2.SvgImage")));
            serializableAppearanceObject1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            serializableAppearanceObject1.Options.UseForeColor = true;
            serializableAppearanceObject1.Options.UseTextOptions = true;
            serializableAppearanceObject2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            serializableAppearanceObject2.Options.UseForeColor = true;
            serializableAppearanceObject2.Options.UseTextOptions = true;
            serializableAppearanceObject3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            serializableAppearanceObject3.Options.UseForeColor = true;
            serializableAppearanceObject3.Options.UseTextOptions = true;
            serializableAppearanceObject4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            serializableAppearanceObject4.Options.UseForeColor = true;
            serializableAppearanceObject4.Options.UseTextOptions = true;
            this.wwwAddressTextBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions2, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "Öffnen", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            this.wwwAddressTextBox.Properties.ContextImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.wwwAddressTextBox.Properties.NullValuePrompt = "www.mywebsite.com";
            this.wwwAddressTextBox.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)((DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused)));
            this.myNormalTablePanel1.SetRow(this.wwwAddressTextBox, 0);
            this.wwwAddressTextBox.Size = new System.Drawing.Size(278, 30);
            this.wwwAddressTextBox.TabIndex = 1;
            this.wwwAddressTextBox.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.wwwAddressTextBox_ButtonClick);
            this.wwwAddressTextBox.EditValueChanged += new System.EventHandler(this.wwwAddressTextBox_EditValueChanged);
            this.wwwAddressTextBox.Leave += new System.EventHandler(this.wwwAddressTextBox_Leave);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.labelControl1, 0);
            this.labelControl1.IsGrayed = false;
            this.labelControl1.Location = new System.Drawing.Point(0, 6);
            this.labelControl1.Name = "labelControl1";
            this.myNormalTablePanel1.SetRow(this.labelControl1, 0);
            this.labelControl1.Size = new System.Drawing.Size(82, 17);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Web-Adresse:";
            // 
            // ftpAddressStateIndicator
            // 
            this.ftpAddressStateIndicator.BackColor = System.Drawing.Color.Transparent;
            this.myNormalTablePanel1.SetColumn(this.ftpAddressStateIndicator, 2);
            this.ftpAddressStateIndicator.Dock = System.Windows.Forms.DockStyle.Top;
            this.ftpAddressStateIndicator.Image = ((System.Drawing.Image)(resources.GetObject("ftpAddressStateIndicator.Image")));
            this.ftpAddressStateIndicator.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ftpAddressStateIndicator.Location = new System.Drawing.Point(376, 41);
            this.ftpAddressStateIndicator.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.ftpAddressStateIndicator.Name = "ftpAddressStateIndicator";
            this.myNormalTablePanel1.SetRow(this.ftpAddressStateIndicator, 1);
            this.ftpAddressStateIndicator.Size = new System.Drawing.Size(21, 17);
            this.ftpAddressStateIndicator.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.ftpAddressStateIndicator.TabIndex = 12;
            this.ftpAddressStateIndicator.TabStop = false;
            // 
            // labelNoPassword
            // 
            this.labelNoPassword.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.labelNoPassword.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.labelNoPassword.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.labelNoPassword.Appearance.Options.UseBackColor = true;
            this.labelNoPassword.Appearance.Options.UseFont = true;
            this.labelNoPassword.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.labelNoPassword, 1);
            this.myNormalTablePanel1.SetColumnSpan(this.labelNoPassword, 2);
            this.labelNoPassword.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelNoPassword.IsGrayed = true;
            this.labelNoPassword.Location = new System.Drawing.Point(93, 198);
            this.labelNoPassword.Margin = new System.Windows.Forms.Padding(0, 0, 8, 14);
            this.labelNoPassword.Name = "labelNoPassword";
            this.myNormalTablePanel1.SetRow(this.labelNoPassword, 5);
            this.labelNoPassword.Size = new System.Drawing.Size(220, 17);
            this.labelNoPassword.TabIndex = 7;
            this.labelNoPassword.Text = "(deaktiviert, weil Zertifikat ausgewählt)";
            this.labelNoPassword.Visible = false;
            // 
            // wwwAddressStateIndicator
            // 
            this.wwwAddressStateIndicator.BackColor = System.Drawing.Color.Transparent;
            this.myNormalTablePanel1.SetColumn(this.wwwAddressStateIndicator, 2);
            this.wwwAddressStateIndicator.Dock = System.Windows.Forms.DockStyle.Top;
            this.wwwAddressStateIndicator.Image = ((System.Drawing.Image)(resources.GetObject("wwwAddressStateIndicator.Image")));
            this.wwwAddressStateIndicator.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.wwwAddressStateIndicator.Location = new System.Drawing.Point(376, 4);
            this.wwwAddressStateIndicator.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.wwwAddressStateIndicator.Name = "wwwAddressStateIndicator";
            this.myNormalTablePanel1.SetRow(this.wwwAddressStateIndicator, 0);
            this.wwwAddressStateIndicator.Size = new System.Drawing.Size(21, 17);
            this.wwwAddressStateIndicator.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.wwwAddressStateIndicator.TabIndex = 12;
            this.wwwAddressStateIndicator.TabStop = false;
            // 
            // myHyperLinkEdit2
            // 
            this.myHyperLinkEdit2.AllowAutoWidth = true;
            this.myHyperLinkEdit2.CausesValidation = false;
            this.myNormalTablePanel1.SetColumn(this.myHyperLinkEdit2, 1);
            this.myHyperLinkEdit2.EditValue = "Möchten Sie Unterstützung beim Ausfüllen?";
            this.myHyperLinkEdit2.HoverColor = System.Drawing.Color.Empty;
            this.myHyperLinkEdit2.Location = new System.Drawing.Point(93, 81);
            this.myHyperLinkEdit2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 14);
            this.myHyperLinkEdit2.Name = "myHyperLinkEdit2";
            this.myHyperLinkEdit2.Properties.AllowFocused = false;
            this.myHyperLinkEdit2.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.myHyperLinkEdit2.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.myHyperLinkEdit2.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(98)))), ((int)(((byte)(163)))));
            this.myHyperLinkEdit2.Properties.Appearance.Options.UseBackColor = true;
            this.myHyperLinkEdit2.Properties.Appearance.Options.UseFont = true;
            this.myHyperLinkEdit2.Properties.Appearance.Options.UseForeColor = true;
            this.myHyperLinkEdit2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.myHyperLinkEdit2.Properties.ReadOnly = true;
            this.myNormalTablePanel1.SetRow(this.myHyperLinkEdit2, 2);
            this.myHyperLinkEdit2.Size = new System.Drawing.Size(283, 22);
            this.myHyperLinkEdit2.TabIndex = 4;
            this.myHyperLinkEdit2.TabStop = false;
            this.myHyperLinkEdit2.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.myHyperLinkEdit2_OpenLink);
            // 
            // myLabelControl1
            // 
            this.myLabelControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.myLabelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.myLabelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.myLabelControl1.Appearance.Options.UseBackColor = true;
            this.myLabelControl1.Appearance.Options.UseFont = true;
            this.myLabelControl1.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.myLabelControl1, 0);
            this.myLabelControl1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.myLabelControl1.IsGrayed = false;
            this.myLabelControl1.Location = new System.Drawing.Point(0, 198);
            this.myLabelControl1.Margin = new System.Windows.Forms.Padding(0, 0, 8, 14);
            this.myLabelControl1.Name = "myLabelControl1";
            this.myNormalTablePanel1.SetRow(this.myLabelControl1, 5);
            this.myLabelControl1.Size = new System.Drawing.Size(58, 17);
            this.myLabelControl1.TabIndex = 7;
            this.myLabelControl1.Text = "&Kennwort:";
            // 
            // dnsLookupFtpServerBackgroundWorker
            // 
            this.dnsLookupFtpServerBackgroundWorker.WorkerSupportsCancellation = true;
            this.dnsLookupFtpServerBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.dnsLookupFtpServerBackgroundWorker_DoWork);
            this.dnsLookupFtpServerBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.dnsLookupFtpServerBackgroundWorker_RunWorkerCompleted);
            // 
            // dnsLookupWwwServerBackgroundWorker
            // 
            this.dnsLookupWwwServerBackgroundWorker.WorkerSupportsCancellation = true;
            this.dnsLookupWwwServerBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.dnsLookupWwwServerBackgroundWorker_DoWork);
            this.dnsLookupWwwServerBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.dnsLookupWwwServerBackgroundWorker_RunWorkerCompleted);
            // 
            // ftpTimer
            // 
            this.ftpTimer.Tick += new System.EventHandler(this.ftpTimer_Tick);
            // 
            // wwwTimer
            // 
            this.wwwTimer.Tick += new System.EventHandler(this.wwwTimer_Tick);
            // 
            // toolTipController
            // 
            this.toolTipController.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.toolTipController.Appearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(186)))), ((int)(((byte)(186)))));
            this.toolTipController.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.toolTipController.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.toolTipController.Appearance.Options.UseBackColor = true;
            this.toolTipController.Appearance.Options.UseBorderColor = true;
            this.toolTipController.Appearance.Options.UseFont = true;
            this.toolTipController.Appearance.Options.UseForeColor = true;
            this.toolTipController.Appearance.Options.UseTextOptions = true;
            this.toolTipController.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.toolTipController.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.toolTipController.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.toolTipController.RoundRadius = 3;
            this.toolTipController.ShowBeak = true;
            // 
            // WSPConnectionDetailsFtpPage
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Name = "WSPConnectionDetailsFtpPage";
            this.Size = new System.Drawing.Size(397, 303);
            this.VisibleChanged += new System.EventHandler(this.WSPConnectionDetailsPage_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.textBoxPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxUserName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxUserName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ftpAddressTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ftpAddressTextBox)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.myNormalTablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel4)).EndInit();
            this.myNormalTablePanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.proxyLink.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonAdvancedSettings.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxServerFolder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxServerFolder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wwwAddressTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wwwAddressTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ftpAddressStateIndicator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wwwAddressStateIndicator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myHyperLinkEdit2.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
