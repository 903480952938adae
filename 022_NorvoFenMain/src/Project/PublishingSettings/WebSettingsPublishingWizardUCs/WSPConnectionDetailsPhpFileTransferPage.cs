/*
 * Wizard page where the user enters the web address of a server that receives files through a PHP
 * transfer endpoint, checks that the address resolves in DNS, and builds the server package to
 * upload. Edits to the address restart a timer, and when it fires wwwAddressTextBoxDoCheck starts
 * a background DNS lookup whose result sets the red/green indicator. DoUpdateUI enables package
 * creation only while that indicator is green. Two API keys are generated on demand and, together
 * with the Expect-100-Continue flag, the package flag and the proxy settings, are written into a
 * WebPublishingServer by storeToPublishingServerObject. Hosts call Initialize first, then
 * ValidateContent and FillControlsToItem.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;
using System.Globalization;
using System.IO;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ViewInfo;
using Zeta.VoyagerLibrary.Core.Logging;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Pages.Counting;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.RuntimeApp.AppHost;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Publishing.Testing;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using NorvoFen.Main.Main.RightAreaSection.General;
using NorvoFen.ExtendedControls.Core.Skinning.CustomToolTip;
using NorvoFen.Main.App;
using NorvoFen.Main.Frame;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using NorvoFen.Main.Main;
using NorvoFen.Main.Tools;
using NorvoFen.Main.WebAccess;
using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButtonEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.RuntimeGui.Progress;
using Zeta.VoyagerLibrary.Core.Releasing;
using NorvoFen.Main.AppHost.WizardIntegration;
using NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit;
using ZetaShortPaths;

namespace NorvoFen.Main.Project.PublishingSettings.WebSettingsPublishingWizardUCs
{
    public partial class WSPConnectionDetailsPhpFileTransferPage : DevExpressXtraUserControlBase, IWspWizardPageContent
    {
        /// <summary>
        /// DNS results keyed by domain, both positive and negative, so retyping an address already
        /// checked skips the network query.
        /// </summary>
        private readonly Dictionary<string,bool> _dnsResultCache = new Dictionary<string, bool>();
        /// <summary>
        /// While true, wwwAddressTextBoxDoCheck does nothing; set only while FillItemToControls
        /// loads values into the controls.
        /// </summary>
        private bool _ignoreWwwServerTextChanged;
        /// <summary>
        /// Lower-cased, trimmed address last sent to the DNS worker; the completion handler
        /// compares it with the current text to drop results for text that has since changed.
        /// </summary>
        private string _initialWwwServer;
        bool _isFirstTime = true;
        private string _apiKey1TextEdit;
        private string _apiKey2TextEdit;
        private bool _didCreatePackage;
        /// <summary>
        /// Checked once in the constructor. If false, no DNS lookup is ever started, the indicator
        /// never turns green, and the package button stays disabled.
        /// </summary>
        private readonly bool _hasInternet;

        public WSPConnectionDetailsPhpFileTransferPage()
        {
            InitializeComponent();

            if (!DesignModeHelper.IsDesignMode)
            {
                wwwAddressStateIndicator.SetState(wwwAddressTextBox, RedGreenLabelControl.RedGreenState.None);

                // The timer debounces typing: each edit restarts it, so a lookup only starts after
                // the user pauses for the system mouse-hover delay.
                wwwTimer.Interval = SystemInformation.MouseHoverTime;

                _hasInternet = InternetConnectionChecker.IsConnectedToInternet(false);
            }
        }

        /// <summary>
        /// Loads the lists and stored values, refreshes button states, then puts focus on the
        /// address field.
        /// </summary>
        public void Initialize()
        {
            InitiallyFillLists();
            FillItemToControls();
            PerformUpdateUI(null);

            wwwAddressTextBox.Focus();
        }

        public bool OnWantNext()
        {
            return true;
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WebPublishingServer PublishingServer { get; set; }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        IWwwAddressHolder IWspWizardPageContent.WwwAddressHolder { get; set; }

        /// <summary>
        /// An empty address hides the open button and disables package creation and returns early.
        /// Otherwise the button follows the indicator, so it is enabled only after a successful DNS
        /// lookup for the current text.
        /// </summary>
        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);

                if (string.IsNullOrWhiteSpace(wwwAddressTextBox.Text))
                {
                    wwwAddressTextBox.Properties.Buttons[0].Visible = false;
                    buttonCreateZip.Enabled = false;
                    return;
                }

                buttonCreateZip.Enabled = wwwAddressStateIndicator.GetState() == RedGreenLabelControl.RedGreenState.Green;
            }
        }

        public override void FillItemToControls()
        {
            if (!DesignModeHelper.IsDesignMode)
            {
                base.FillItemToControls();

                // Setting Text below raises EditValueChanged, which restarts the timer; the flag
                // keeps any check from running during the fill, and the finally block clears it
                // even if reading the settings throws.
                _ignoreWwwServerTextChanged = true;
                try
                {
                    wwwAddressTextBox.Text = ((IWspWizardPageContent) this).WwwAddressHolder?.WwwAddress ?? string.Empty;

                    // Keys may be null or blank here when PublishingServer is null or holds no
                    // keys; checkCreateApiKey then generates new ones.
                    _apiKey1TextEdit = PublishingServer?.SatelliteFileTransferSettings.ApiKey1;
                    _apiKey2TextEdit = PublishingServer?.SatelliteFileTransferSettings.ApiKey2;
                    expect100ContinueCheckBox.Checked = PublishingServer?.SatelliteFileTransferSettings.Expect100Continue ?? false;
                    _didCreatePackage = PublishingServer?.SatelliteFileTransferSettings.DidCreateServerPackage ?? false;

                    checkCreateApiKey();
                }
                finally
                {
                    _ignoreWwwServerTextChanged = false;
                }
            }
        }

        /// <summary>
        /// Writes the address in the form MakeRealWwwAddress gives it, then copies keys, flags and
        /// proxy into the page's PublishingServer.
        /// </summary>
        public override void FillControlsToItem()
        {
            base.FillControlsToItem();

            ((IWspWizardPageContent)this).WwwAddressHolder.WwwAddress = WwwHelper.MakeRealWwwAddress(wwwAddressTextBox.Text.Trim());

            storeToPublishingServerObject(PublishingServer);
        }

        /// <summary>
        /// Only the address syntax is checked here. A failed DNS lookup does not block validation;
        /// it only keeps package creation disabled.
        /// </summary>
        public bool ValidateContent()
        {
            if (!WwwHelper.IsValidEnteredWwwAddress(wwwAddressTextBox.Text.Trim()))
            {
                notifyAboutValidationError(Properties.Resources.Str_WebSettingsForm_EnsureHttp);
                wwwAddressTextBox.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Fills the given server object, which is either the page's PublishingServer or a fresh
        /// object for package creation. It uses one-by-one uploads and an empty server folder, and
        /// copies the protocol from the page's PublishingServer. Keys are generated first if
        /// missing, so Trim never runs on a null key.
        /// </summary>
        private void storeToPublishingServerObject(WebPublishingServer publishingServer)
        {
            publishingServer.UploadBlockStyle = WebPublishingProtocolUploadBlockStyle.OneByOnePerFile;
            publishingServer.WebPublishingProtocol = PublishingServer.WebPublishingProtocol;
            publishingServer.ServerFolder = string.Empty;

            checkCreateApiKey();
            publishingServer.SatelliteFileTransferSettings.ApiKey1 = _apiKey1TextEdit.Trim();
            publishingServer.SatelliteFileTransferSettings.ApiKey2 = _apiKey2TextEdit.Trim();

            publishingServer.SatelliteFileTransferSettings.Expect100Continue = expect100ContinueCheckBox.Checked;

            PublishingServer.SatelliteFileTransferSettings.DidCreateServerPackage = _didCreatePackage;

            publishingServer.SatelliteFileTransferSettings.SetProxySettings(WebServiceManager.Current.WebProxy);

            ((IWspWizardPageContent)this).WwwAddressHolder.WwwAddress = WwwHelper.MakeRealWwwAddress(wwwAddressTextBox.Text.Trim());
        }

        private async void WSPConnectionDetailsPage_VisibleChanged(object sender, EventArgs e)
        {
            if (!DesignModeHelper.IsDesignMode)
            {
                // Runs once: the first visibility change hooks the form's closing event and starts
                // the initial check of a preloaded address.
                if (_isFirstTime)
                {
                    _isFirstTime = false;

                    Form myForm = FindForm();
                    if (myForm != null)
                    {
                        myForm.FormClosing += form_FormClosing;
                    }

                    await wwwAddressTextBoxDoCheck();
                }
            }
        }

        /// <summary>
        /// Before the form closes, waits for a running DNS worker to finish. The loop pumps
        /// messages with DoEvents because the worker's completion is posted to the UI thread, and
        /// IsBusy only clears once that posted callback has run.
        /// </summary>
        private void form_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (dnsLookupWwwServerBackgroundWorker.IsBusy)
            {
                dnsLookupWwwServerBackgroundWorker.CancelAsync();
                while (dnsLookupWwwServerBackgroundWorker.IsBusy)
                {
                    Thread.Sleep(500);
                    Thread.Sleep(0);
                    Application.DoEvents();
                }
            }
        }

        private void notifyAboutValidationError(string message)
        {
            MainHost.Instance?.MessageBoxShow(this, message, RuntimeBaseConfiguration.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Any edit resets the indicator to None, hides the open button and disables package
        /// creation until the debounced check sets a new state. The timer is stopped and started
        /// again so the delay counts from the last keystroke.
        /// </summary>
        private async void wwwAddressTextBox_EditValueChanged(object sender, EventArgs e)
        {
            wwwTimer.Stop();

            buttonCreateZip.Enabled = false;

            if (string.IsNullOrWhiteSpace(wwwAddressTextBox.Text))
            {
                wwwAddressStateIndicator.SetState(wwwAddressTextBox, RedGreenLabelControl.RedGreenState.None);
                wwwAddressTextBox.Properties.Buttons[0].Visible = false;
            }

            wwwAddressStateIndicator.SetState(wwwAddressTextBox, RedGreenLabelControl.RedGreenState.None);
            wwwAddressTextBox.Properties.Buttons[0].Visible = false;

            PerformUpdateUI(null);

            buttonCreateZip.Enabled = false;

            wwwTimer.Start();
        }

        /// <summary>
        /// Runs on the worker thread, so culture is applied there first. The argument is the
        /// lower-cased address and the bool result reaches RunWorkerCompleted through e.Result.
        /// </summary>
        private void dnsLookupWwwServerBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            MainHost.Instance?.ApplyCulture();

            string potDomain = e.Argument as string;

            string domain = getDomainFromUrl(potDomain);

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
            else
            {
                if (!potDomain.StartsWith("https://") && !potDomain.StartsWith("http://"))
                {
                    potDomain = "http://" + potDomain;
                }
            }

            Uri uri = new Uri(potDomain, UriKind.RelativeOrAbsolute);

            return uri.GetLeftPart(UriPartial.Authority).RemoveProtocol();
        }

        /// <summary>
        /// Applies the result only when it completed without error, the control still has a handle
        /// and the text still equals the address that was looked up. PerformUpdateUI runs in every
        /// case so the button state is refreshed.
        /// </summary>
        private void dnsLookupWwwServerBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e != null)
            {
                if (!e.Cancelled)
                {
                    if (e.Error == null)
                    {
                        if (e.Result is bool)
                        {
                            bool isValid = (bool) e.Result;

                            if (IsHandleCreated)
                            {
                                // DoWork never sets e.Cancel, so a cancelled lookup still arrives
                                // here; this comparison is what discards results for outdated
                                // text.
                                if (wwwAddressTextBox.Text.Trim().ToLowerInvariant() == _initialWwwServer)
                                {
                                    wwwAddressStateIndicator.SetState(wwwAddressTextBox,
                                        isValid ? RedGreenLabelControl.RedGreenState.Green : RedGreenLabelControl.RedGreenState.Red,
                                        isValid ? string.Empty : "Die Web-Adresse ist ungültig");
                                    wwwAddressTextBox.Properties.Buttons[0].Visible = isValid;
                                }
                            }
                        }
                    }
                }
            }

            PerformUpdateUI(null);
        }

        /// <summary>
        /// Returns false for empty domains and for names over 126 characters without querying.
        /// Otherwise the host is converted to its ASCII (punycode) form and resolved. Any exception
        /// counts as not found and is logged, and every outcome is cached under the original domain
        /// string.
        /// </summary>
        private bool doDnsQuery(string domain)
        {
            if (string.IsNullOrEmpty(domain))
            {
                return false;
            }

            bool result;
            if (_dnsResultCache.TryGetValue(domain, out result))
            {
                return result;
            }

            try
            {
                if (string.IsNullOrEmpty(domain) || domain.Length > 126)
                {
                    _dnsResultCache[domain] = false;
                    return false;
                }

                var idnHostname = new IdnMapping().GetAscii(domain);
                Dns.GetHostEntry(idnHostname);

                _dnsResultCache[domain] = true;
                return true;
            }
            catch (Exception e)
            {
                LogCentral.SafeLogInfo("Error while looking up DNS for domain „" + domain + "“.", e);
                _dnsResultCache[domain] = false;
                return false;
            }
        }

        /// <summary>
        /// Builds a fresh WebPublishingServer from the current controls and creates the server
        /// package on a background worker under a progress dialog. On success it tells the user to
        /// copy the files and opens the folder.
        /// </summary>
        private void buttonCreateZip_Click(object sender, EventArgs e)
        {
            DirectoryInfo createdPackageDir = null;

            // Keys are fixed before the worker starts so the package and the later stored settings
            // use the same key values.
            checkCreateApiKey();

            WebPublishingServer publishingServer = new WebPublishingServer(MainHost.Instance.Project);
            storeToPublishingServerObject(publishingServer);

            SimpleWwwAddressHolder wwwHolder = new SimpleWwwAddressHolder(wwwAddressTextBox.Text.Trim());

            // The worker catches exceptions into this variable so they can be rethrown on the UI
            // thread after the progress dialog has been disposed.
            Exception doWorkException = null;

            BackgroundWorkerLongProgressGuiParameters backgroundWorkerLongProgressGuiParameters =
                new BackgroundWorkerLongProgressGuiParameters
                {
                    OwnerForm = MainHost.GetIntelligentActiveForm(),
                    ShowIfWorksLongerThan = BackgroundWorkerLongProgressGuiParameters.DefaultShowDelay,
                    CancellationMode = BackgroundWorkerLongProgressCancellationMode.OnlyShowLongTime,
                    Worker = (workerSender, workerArgs) =>
                    {
                        MainHost.Instance?.ApplyCulture();

                        try
                        {
                            createdPackageDir = new SatelliteFileTransferPublishPackageCreator(publishingServer, wwwHolder,
                                _apiKey1TextEdit.Trim(), _apiKey2TextEdit.Trim(),
                                MainHost.Instance).Create();

                            // Written only when Create returns, so a failed attempt leaves the
                            // flag as it was; it is saved with the settings on the next store.
                            _didCreatePackage = true;
                        }
                        catch (Exception ex)
                        {
                            doWorkException = ex;
                        }

                        return Task.CompletedTask;
                    },
                };

            using (BackgroundWorkerLongProgressGui backgroundWorkerLongProgressGui =
                new BackgroundWorkerLongProgressGui(backgroundWorkerLongProgressGuiParameters))
            {
            }

            if (doWorkException != null)
            {
                throw doWorkException;
            }

            // createdPackageDir stays null if the worker failed before assigning it, so the
            // missing-folder error also covers that case.
            if (createdPackageDir.SafeExists())
            {
                // The single OK button is relabelled to show the files, and the folder is opened
                // right after the box closes.
                MainHost.Instance.MessageBoxShow(
                    new MyMessageBoxInformation
                    {
                        AllowToolTipOnText = false,
                        Owner = MainHost.GetIntelligentActiveForm(),
                        Text = $"Dateien erfolgreich erstellt.{Environment.NewLine}{Environment.NewLine}<href={RuntimeAppBaseHost.GetOnlineCommandUrl("PhpFileTransferInfoCopyManually")}>Kopieren Sie die Dateien auf Ihren Server, so wie im Handbuch beschrieben</href>.{Environment.NewLine}{Environment.NewLine}" +
                               "Klicken Sie <i>anschließend</i> auf \"Weiter\".",
                        Caption = RuntimeBaseConfiguration.ApplicationTitle,
                        Buttons = MessageBoxButtons.OK,
                        Icon = MessageBoxIcon.Information,
                        DefaultButton = MessageBoxDefaultButton.Button2
                    }.SetButtonText(DialogResult.OK, "Dateien anzeigen"));

                MainHost.Instance.ShellExecute(createdPackageDir?.FullName);
            }
            else
            {
                throw new ZpMainException("Dateien konnten nicht kopiert werden (Ordner „" + createdPackageDir?.FullName + "“ nicht vorhanden).");
            }
        }

        /// <summary>
        /// Fills each missing or blank key with a new GUID in "N" format, 32 hex digits without
        /// hyphens. Keys that already exist are kept, so repeated calls do not change them.
        /// </summary>
        private void checkCreateApiKey()
        {
            if (string.IsNullOrWhiteSpace(_apiKey1TextEdit))
            {
                _apiKey1TextEdit = Guid.NewGuid().ToString("N");
            }

            if (string.IsNullOrWhiteSpace(_apiKey2TextEdit))
            {
                _apiKey2TextEdit = Guid.NewGuid().ToString("N");
            }
        }

        public void FocusFirstField()
        {
            this.Select();
            this.Focus();
            wwwAddressTextBox.Focus();
            wwwAddressTextBox.PutCaretToEnd();
        }

        /// <summary>
        /// When the address is syntactically valid, starts a DNS lookup if the worker is idle.
        /// CancelAsync does not stop the worker at once, so a busy worker usually stays busy, and
        /// the timer is restarted to retry later. Invalid non-empty text turns the indicator red
        /// without a lookup; empty text resets it.
        /// </summary>
        private async Task wwwAddressTextBoxDoCheck()
        {
            if (!_ignoreWwwServerTextChanged)
            {
                if (WwwHelper.IsValidEnteredWwwAddress(wwwAddressTextBox.Text.Trim()))
                {
                    if (dnsLookupWwwServerBackgroundWorker.IsBusy)
                    {
                        dnsLookupWwwServerBackgroundWorker.CancelAsync();
                    }

                    if (!dnsLookupWwwServerBackgroundWorker.IsBusy)
                    {
                        // Without internet the indicator stays unchanged at None, which keeps
                        // package creation disabled.
                        if (_hasInternet)
                        {
                            _initialWwwServer = wwwAddressTextBox.Text.Trim().ToLowerInvariant();
                            dnsLookupWwwServerBackgroundWorker.RunWorkerAsync(_initialWwwServer);
                        }
                    }
                    else
                    {
                        wwwTimer.Start();
                    }
                }
                else
                {
                    if (wwwAddressTextBox.Text.Trim().Length > 0)
                    {
                        wwwAddressStateIndicator.SetState(wwwAddressTextBox, RedGreenLabelControl.RedGreenState.Red,
                            "Die Web-Adresse ist ungültig");
                    }
                    else
                    {
                        wwwAddressStateIndicator.SetState(wwwAddressTextBox, RedGreenLabelControl.RedGreenState.None);
                        wwwAddressTextBox.Properties.Buttons[0].Visible = false;
                    }
                }

                PerformUpdateUI(null);
            }
        }

        /// <summary>
        /// The glyph button is visible only after a successful lookup, and it opens the address in
        /// the form MakeRealWwwAddress gives it.
        /// </summary>
        private void wwwAddressTextBox_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            MainHost.Instance.ShellExecute(WwwHelper.MakeRealWwwAddress(wwwAddressTextBox.Text.Trim()));
        }

        /// <summary>
        /// Stopping first makes the check run once per pause rather than on every interval.
        /// </summary>
        private async void wwwTimer_Tick(object sender, EventArgs e)
        {
            wwwTimer.Stop();

            await wwwAddressTextBoxDoCheck();
        }

        /// <summary>
        /// Leaving the field runs the check at once instead of waiting for the timer to fire.
        /// </summary>
        private void wwwAddressTextBox_Leave(object sender, EventArgs e)
        {
            wwwTimer_Tick(null, EventArgs.Empty);
        }

        private void expect100ContinueCheckBox_EditValueChanged(object sender, EventArgs e)
        {
            if (!DesignModeHelper.IsDesignMode)
            {
                PerformUpdateUI(null);
            }
        }

        /// <summary>
        /// Marking the event handled stops the link from opening. The proxy dialog edits the global
        /// WebServiceManager proxy, which storeToPublishingServerObject later copies into the
        /// server settings.
        /// </summary>
        private void proxyLink_OpenLink(object sender, OpenLinkEventArgs e)
        {
            e.Handled = true;

            using (ConfigureWebServiceProxyServerForm dialog = new ConfigureWebServiceProxyServerForm{ IsStandalone = true })
            {
                dialog.SetProxySettings(WebServiceManager.Current.WebProxy);
                dialog.CanCenterToParent = true;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    WebServiceManager.Current.SetProxySettings(dialog.GetWebProxy());
                }
            }
        }
    }
}
