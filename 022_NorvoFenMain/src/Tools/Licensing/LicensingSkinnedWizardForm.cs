/*
 * Runs a modal wizard that takes a license key, lets the user pick online or manual activation,
 * and shows the result on a finish page. A temporary LicenseManager checks what the user types,
 * and the key or activation code is copied into the shared live LicenseManager.Instance only when
 * the user presses Next on a valid entry. Online activation runs on a BackgroundWorker that passes
 * this form as the ILicensingCallback, and its completion handler fills the finish page. Almost
 * every handler ends in PerformUpdateUI, so DoUpdateUI is the one place that sets the buttons for
 * the selected page. Cancelling or closing early goes through checkTerminate, which can store a
 * freeware license and end the process.
 */
#pragma warning disable CS0114, CS0108
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraTab;
using NorvoFen.BackendRuntime.Helper;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade;
using NorvoFen.LicensingV17;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.App;
using NorvoFen.Main.Shell.MainWindow;
using NorvoFen.Main.Properties;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeGui.MiscControls;
using Zeta.VoyagerLibrary.Core.Logging;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using LicenseManager = NorvoFen.LicensingV17.LicenseManager;

namespace NorvoFen.Main.Tools.Licensing
{
    public class LicensingSkinnedWizardForm : DevExpressXtraFormBase, ILicensingCallback
    {
        #region Fields
        /// <summary>
        /// Chooses the first page: Licensing opens on the key entry page, Activation opens on the
        /// activation type chooser.
        /// </summary>
        private enum EntryPointType
        {
            Licensing,
            Activation
        }

        /// <summary>
        /// Taken in the constructor before any change; checkTerminate forces an exit only when the
        /// license became freeware during the wizard and was not freeware before.
        /// </summary>
        private readonly bool _freewareBefore;

        /// <summary>
        /// Set by the worker thread in DoWork when an attempt fails and cleared only when the live
        /// key is activated; read on the UI thread after completion for the finish text, the dialog
        /// result and the chooser options.
        /// </summary>
        private bool _activationError;
        private string _activationErrorText;
        private EntryPointType _entryPoint = EntryPointType.Licensing;
        /// <summary>
        /// Set by Initialize; when true, checkTerminate does nothing as long as the live key is
        /// both activated and valid, and the chooser page labels Cancel as Quit.
        /// </summary>
        private bool _exitControlAtParent;
        /// <summary>
        /// Key from Initialize that the Shown handler writes into the entry field over the live key
        /// shown by Load.
        /// </summary>
        private string _useLicenseKey;
        /// <summary>
        /// When true, DoUpdateUI clicks Next or Close itself as soon as the page allows it, so the
        /// wizard can move on without input.
        /// </summary>
        private bool _automatic;
        /// <summary>
        /// DoWork sets this to UnknownProblem before each attempt, and the catch block replaces it
        /// with the classified code. checkTerminate and the chooser page treat every other value as
        /// a failure that needs action.
        /// </summary>
        private LicenseActivationFailedException.LicenseActivationFailedErrorCode _lastErrorCode;
        /// <summary>
        /// Separate manager that checks typed keys and activation codes so that invalid input never
        /// reaches the live license. It is created in Initialize, or in DoUpdateUI if it is still
        /// null.
        /// </summary>
        private LicenseManager _temporaryLicenseManager;
        /// <summary>
        /// Version type at construction, with Freeware used when no version exists; checkClearCache
        /// compares it on close.
        /// </summary>
        private readonly VersionTypes _licenseBefore;
        /// <summary>
        /// Stays null until an attempt fails; it is then true only when the exception's exact type
        /// is MustHaveInternetConnectionException, and it is passed to the chooser page.
        /// </summary>
        private bool? _wantEMailRadioButton;

        private IContainer components;
        private MyWizardTabControl wizardControl;
        private MyWizardTabPage welcomeWizardPage;
        private MyWizardTabPage wizardPageFinish;
        private MyWizardTabPage wizardPageActivationTypeChooser;
        private MyWizardTabPage wizardPageActivation;
        private MyWizardTabPage wizardPageActivationManual;
        private MyWizardFooterPanelControl myWizardFooterPanelControl1;
        private MyWizardTopHeaderPanelControl wizardTopPanel;
        private WizardProgressUserControlSimple wizardProgressUserControlEx;
        private MyLabelControl lblSuccessText;
        private BackgroundWorker backgroundWorkerActivation;
        private DevExpress.Utils.ImageCollection imageCollection;
        private FormTopHorizontalLine formTopHorizontalLine;
        private LicensingSkinnedWizardWelcomeContentControl welcomeContent;
        private LicensingSkinnedWizardActivationTypeContentControl activationTypeContent;
        private LicensingSkinnedWizardManualActivationContentControl manualActivationContent;
        #endregion

        #region Events
        /// <summary>
        /// Static hook for callers once the dialog has closed. It posts a refreshPalettes message
        /// to the main form's inner frame on the UI thread without blocking, and returns quietly
        /// when no main form exists yet.
        /// </summary>
        public static void NotifyOnOK(DialogResult dr)
        {
            var mf = MainHost.Instance.ApplicationContext?.MainForm;
            if (mf == null)
            {
                return;
            }

            // The result of the post is discarded, so this call never waits for the frame to
            // answer.
            mf.InvokeNonBlockingOnUiThread(() => _ = mf.PostMessageToInnerIFrame("refreshPalettes", new { from = "LicensingForm" }));
        }

        /// <summary>
        /// initializeWithEntryPoint runs before the first await, so the start page is selected and
        /// filled with the live key before the list filling gives up the UI thread.
        /// </summary>
        private async void LicensingWizardForm_Load(object sender, EventArgs e)
        {
            CenterToParent();
            initializeWithEntryPoint(_entryPoint);
            await InitiallyFillLists();
            await FillItemToControls();

            PerformUpdateUI();
        }

        private void LicensingWizardForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only user closes are checked. While activation runs the close is refused, so the
            // live license is never left half activated. Any other user close goes through
            // checkTerminate, which may switch to freeware and exit.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                if (backgroundWorkerActivation.IsBusy)
                {
                    e.Cancel = true;
                    return;
                }
                checkTerminate();
            }

            // This runs for every close reason, so the worker has stopped and the cache has been
            // checked before the form is gone.
            checkStopActivationBackgroundWorker();
            checkClearCache();
        }

        /// <summary>
        /// Refills the widget selection cache only when the license type changed while the wizard
        /// was open. For example, Freeware at construction and a paid type now triggers a refill. A
        /// null current version also differs from the stored value and triggers one.
        /// </summary>
        private void checkClearCache()
        {
            var lVersionNew = LiveLicenseManager.CurrentVersion?.VersionType;
            if (_licenseBefore != lVersionNew)
            {
                MainHost.Instance.Project.WidgetSelectionCacheManager.Refill();
            }
        }

        private void checkStopActivationBackgroundWorker()
        {
            // CancelAsync only sets CancellationPending, which DoWork never reads, so this loop
            // waits until ActivateLicense returns. The completion is posted to the UI thread, so
            // Application.DoEvents is needed between the 200 ms sleeps for IsBusy to clear.
            if (backgroundWorkerActivation.IsBusy)
            {
                backgroundWorkerActivation.CancelAsync();
                while (backgroundWorkerActivation.IsBusy)
                {
                    Thread.Sleep(200);
                    Application.DoEvents();
                }
            }
        }

        /// <summary>
        /// Queues the write of the live license to a pool thread and returns at once; nothing waits
        /// for it or sees its failure.
        /// </summary>
        private static void doStoreLicense()
        {
            ThreadPoolManager.Instance.QueueWorkItem(
                 "Storing license.",
                 a => { LiveLicenseManager.StoreLicenseToPersistentStorage(); });
        }

        /// <summary>
        /// Called on the UI thread from RunWorkerCompleted. It stores the license when activation
        /// succeeded or was not needed, then fills the finish page with either the error text
        /// (empty when null) or the success control.
        /// </summary>
        private void doProcessAfterActivation()
        {
            PerformUpdateUI();
            if (LiveLicenseManager.IsLicenseKeyActivated || !LiveLicenseManager.IsActivationRequired)
            {
                doStoreLicense();
            }
            if (_activationError)
            {
                wizardPageFinish.Text = Resources.ActivationFailed;
                lblSuccessText.Text = _activationErrorText ?? string.Empty;
            }
            else
            {
                WizardSuccessUserControlSimple.PutInto(wizardPageFinish, Resources.ThanksForActivating);
                lblSuccessText.Visible = false;
            }

            PerformUpdateUI();
        }

        private DevExpress.XtraTab.XtraTabPage getAppropriatePreparedPageAfterManualActivation()
        {
            XtraTabPage lSelectedTabPage = null;
            // A null temporary manager counts as not activated. On success the same code is put
            // into the live manager and stored before the finish page is chosen.
            if (_temporaryLicenseManager?.IsLicenseKeyActivated ?? false)
            {
                LiveLicenseManager.SetActivationKey(manualActivationContent.ActivationCode);
                doStoreLicense();

                WizardSuccessUserControlSimple.PutInto(wizardPageFinish, Resources.ThanksForActivating);
                lblSuccessText.Visible = false;
                lSelectedTabPage = wizardPageFinish;
            }

            // Stays null when the code was not accepted; DoUpdateUI keeps Next hidden and disabled
            // in that case.
            return lSelectedTabPage;
        }

        private DevExpress.XtraTab.XtraTabPage getAppropriatePreparedPageAfterActivationTypeChooserPage()
        {
            XtraTabPage lSelectedTabPage = null;
            // Choosing the activation page here starts the online attempt, because
            // wizardControl_SelectedPageChanged calls beginActivationProcess for that page.
            if (activationTypeContent.IsOnline())
            {
                lSelectedTabPage = wizardPageActivation;
            }
            // Checked after the online option, so if both report true the manual page wins; if
            // neither is true the result is null.
            if (activationTypeContent.IsPhone())
            {
                manualActivationContent.UpdateManualActivationPage(_temporaryLicenseManager);
                lSelectedTabPage = wizardPageActivationManual;
            }

            return lSelectedTabPage;
        }

        private DevExpress.XtraTab.XtraTabPage getAppropriatePreparedPageAfterEntryPage()
        {
            // Only a valid typed key changes the live license; an invalid one leaves it untouched.
            if (_temporaryLicenseManager?.IsLicenseKeyValid ?? false)
            {
                // The comparison must come before SetLicenseKey below, or the keys would always
                // match. Entering the key that is already live switches the flow to Activation.
                if (LiveLicenseManager.CurrentKey == welcomeContent.TextEditLicenseKeyValue)
                {
                    _entryPoint = EntryPointType.Activation;
                }
                LiveLicenseManager.SetLicenseKey(_temporaryLicenseManager.CurrentKey);

                doStoreLicense();
            }

            // Both routing tests return the activation page, which starts the online attempt as
            // soon as it is selected.
            if (LiveLicenseManager.IsActivationRequired && (_entryPoint == EntryPointType.Licensing))
            {
                return wizardPageActivation;
            }

            if (_entryPoint == EntryPointType.Activation)
            {
                return wizardPageActivation;
            }

            var liveLicenseManager = LiveLicenseManager;
            // Reached only when no activation page was chosen. The finish page either asks for a
            // later activation or shows success, for example for a key that needs no activation.
            if (liveLicenseManager != null && !liveLicenseManager.IsLicenseKeyActivated && liveLicenseManager.IsActivationRequired)
            {
                wizardPageFinish.Text = Resources.PleaseActivate;
                lblSuccessText.Text = Resources.PleaseActivateInfo;
            }
            else
            {
                WizardSuccessUserControlSimple.PutInto(wizardPageFinish, Resources.ThanksForActivating);
                lblSuccessText.Visible = false;
            }
            return wizardPageFinish;
        }

        private void backgroundWorkerActivation_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a worker thread, so the application's culture is applied here before any
            // messages are built.
            MainHost.Instance?.ApplyCulture();

            try
            {
                // Both checks throw when no connection is possible; the catch below turns that
                // into the finish page text.
                InternetConnectionCheckerHelper.CheckOrThrowIfNotConnected(
                                                                           "Für die Aktivierung Ihrer Lizenz müssen Sie mit dem Internet verbunden sein.",
                                                                           true);
                ProxyEnsurer.EnsureProxyConnected("Für die Aktivierung Ihrer Lizenz müssen Sie mit dem Internet verbunden sein.", false);
                // Reset before each attempt, so a run that throws nothing keeps UnknownProblem,
                // which checkTerminate and the chooser page treat as harmless.
                _lastErrorCode = LicenseActivationFailedException.LicenseActivationFailedErrorCode.UnknownProblem;
                // Passes this form as the callback, so progress, the backend URL, the proxy and
                // the additional values all come from the ILicensingCallback members below during
                // the call.
                LiveLicenseManager.ActivateLicense(this);
                // If ActivateLicense returns without activating and without throwing, the error
                // fields keep their values from the last attempt.
                if (LiveLicenseManager.IsLicenseKeyActivated)
                {
                    _activationError = false;
                    _activationErrorText = string.Empty;
                }
            }
            catch (Exception eA)
            {
                LogCentral.SafeLogError(eA, "Fehler beim Aktivieren.");
                _activationError = true;

                // Sets both the user text and the classified error code through the out parameter.
                _activationErrorText = LicensingExceptionController.GetExceptionText(eA, false, out _lastErrorCode, true);
                _wantEMailRadioButton = eA.GetType() == typeof(MustHaveInternetConnectionException);

                // Without a text for the user, the exception is rethrown, so RunWorkerCompleted
                // sees it in e.Error and reports it.
                if (_activationErrorText == null)
                {
                    throw;
                }
            }
        }

        private void backgroundWorkerActivation_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Rethrown errors are reported first, but the finish page is still prepared and shown,
            // with the error fields as DoWork left them.
            if (e.Error != null)
            {
                MainHost.Instance.NotifyAboutException(e.Error);
            }
            doProcessAfterActivation();

            // The wizard always lands on the finish page, and Cancel gets focus because on that
            // page it acts as Close and sets the dialog result.
            wizardControl.SelectedTabPage = wizardPageFinish;
            wizardControl.CancelButton.Select();
            wizardControl.CancelButton.Focus();
            PerformUpdateUI();
        }

        private void LicensingSkinnedWizardForm_Shown(object sender, EventArgs e)
        {
            // Shown comes after Load, so a key passed to Initialize replaces the live key that
            // Load put in the field. The refresh then checks it and may click Next when _automatic
            // is set.
            if (!string.IsNullOrEmpty(_useLicenseKey))
            {
                welcomeContent.TextEditLicenseKeyValue = _useLicenseKey;
                PerformUpdateUI();
            }
        }

        /// <summary>
        /// On every page before the finish page, Cancel first runs checkTerminate, which may end
        /// the process or close with Cancel itself, and then closes with Cancel.
        /// </summary>
        private void wizardControl_CancelButtonClick(object sender, EventArgs e)
        {
            if (wizardControl.SelectedTabPage == welcomeWizardPage)
            {
                checkTerminate();
                DialogResult = DialogResult.Cancel;
                Close();
            }
            else if (wizardControl.SelectedTabPage == wizardPageActivationTypeChooser)
            {
                checkTerminate();
                DialogResult = DialogResult.Cancel;
                Close();
            }
            else if (wizardControl.SelectedTabPage == wizardPageActivation)
            {
                checkTerminate();
                DialogResult = DialogResult.Cancel;
                Close();
            }
            else if (wizardControl.SelectedTabPage == wizardPageActivationManual)
            {
                checkTerminate();
                DialogResult = DialogResult.Cancel;
                Close();
            }
            else if (wizardControl.SelectedTabPage == wizardPageFinish)
            {
                // Only the finish page can return OK, and only when the last attempt did not fail.
                DialogResult = _activationError ? DialogResult.Cancel : DialogResult.OK;
                Close();
            }
            else
            {
                throw new ZpMainException();
            }
        }

        private void wizardControl_NextButtonClick(object sender, EventArgs e)
        {
            // Each page has a method that prepares and returns the next page. The activation page
            // has no Next action because its Next button is hidden.
            if (wizardControl.SelectedTabPage == welcomeWizardPage)
            {
                wizardControl.SelectedTabPage = getAppropriatePreparedPageAfterEntryPage();
            }
            else if (wizardControl.SelectedTabPage == wizardPageActivationTypeChooser)
            {
                wizardControl.SelectedTabPage = getAppropriatePreparedPageAfterActivationTypeChooserPage();
            }
            else if (wizardControl.SelectedTabPage == wizardPageActivationManual)
            {
                wizardControl.SelectedTabPage = getAppropriatePreparedPageAfterManualActivation();
            }
            else if (wizardControl.SelectedTabPage != wizardPageActivation)
            {
                // Next on the finish page is shown only while activation is still required, and it
                // restarts at the chooser with the Activation entry point.
                if (wizardControl.SelectedTabPage == wizardPageFinish)
                {
                    if (!LiveLicenseManager.IsLicenseKeyActivated)
                    {
                        initializeWithEntryPoint(EntryPointType.Activation);
                    }
                }
                else
                {
                    throw new ZpMainException();
                }
            }
        }

        private void wizardControl_PreviousButtonClick(object sender, EventArgs e)
        {
            // Only checks that the current page is known and refreshes; DoUpdateUI hides Previous
            // on all five pages.
            if (wizardControl.SelectedTabPage != welcomeWizardPage
                && wizardControl.SelectedTabPage != wizardPageActivationTypeChooser
                && wizardControl.SelectedTabPage != wizardPageActivationManual
                && wizardControl.SelectedTabPage != wizardPageActivation
                && wizardControl.SelectedTabPage != wizardPageFinish)
            {
                throw new ZpMainException();
            }
            PerformUpdateUI();
        }

        private void wizardControl_SelectedPageChanging(object sender, TabPageChangingEventArgs e)
        {
            // Refuses any target that is not one of the five wizard pages.
            if (e.Page != welcomeWizardPage
                && e.Page != wizardPageActivationTypeChooser
                && e.Page != wizardPageActivationManual
                && e.Page != wizardPageActivation
                && e.Page != wizardPageFinish)
            {
                throw new ZpMainException();
            }
            PerformUpdateUI();
        }

        private void wizardControl_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            if (e.Page != welcomeWizardPage)
            {
                // The chooser gets the email preference from the last failure, which is null if
                // there was none.
                if (e.Page == wizardPageActivationTypeChooser)
                {
                    activationTypeContent.SetWantEMail(_wantEMailRadioButton);
                }
                else if (e.Page != wizardPageActivationManual)
                {
                    // Selecting the activation page, from Next or from code, is what starts the
                    // worker; there is no other start point.
                    if (e.Page == wizardPageActivation)
                    {
                        beginActivationProcess();
                    }
                    else if (e.Page != wizardPageFinish)
                    {
                        throw new ZpMainException();
                    }
                }
            }
            PerformUpdateUI();
        }

        private void initializeWithEntryPoint(EntryPointType entryPoint)
        {
            // Used by Load with the stored entry point and by the finish page's Next to return to
            // the chooser.
            _entryPoint = entryPoint;

            // Auf der ersten Seite soll eine bereits vorhandene (urspüngliche) Lizenznummer angezeigt werden,
            // damit der Benutzer weiß, dass bereits eine Lizenz erworben worden ist.
            welcomeContent.TextEditLicenseKeyValue = LiveLicenseManager.CurrentKey?.ToUpperInvariant();
            // Unlike the key above, the installation ID is read without a null check, so the live
            // manager must supply one.
            manualActivationContent.TextEditInstallationIDValue = LiveLicenseManager.CurrentInstallationID.ToUpperInvariant();
            // The buy link is shown only while the live license is freeware.
            welcomeContent.SetBuyLinkVisibility(LiveLicenseManager.CurrentVersion?.VersionType == VersionTypes.Freeware);

            switch (_entryPoint)
            {
                case EntryPointType.Licensing:
                    wizardControl.SelectedTabPage = welcomeWizardPage;
                    welcomeContent.SelectControl();
                    break;

                case EntryPointType.Activation:
                    wizardControl.SelectedTabPage = wizardPageActivationTypeChooser;
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }

            PerformUpdateUI();
        }

        private void beginActivationProcess()
        {
            // Both buttons are disabled so that the user cannot leave the page during the attempt;
            // FormClosing also refuses user closes while the worker is busy.
            wizardControl.PreviousButton.Enabled = false;
            wizardControl.CancelButton.Enabled = false;
            // BackgroundWorker throws InvalidOperationException if it is already running, so this
            // relies on the page being entered once per attempt.
            backgroundWorkerActivation.RunWorkerAsync();
            PerformUpdateUI();
        }

        private void checkTerminate()
        {
            // Any classified activation failure first replaces the live license with a stored
            // freeware license.
            if (_lastErrorCode != LicenseActivationFailedException.LicenseActivationFailedErrorCode.UnknownProblem)
            {
                LiveLicenseManager.CreateSetAndStoreFreewareLicense();
            }
            // Nothing happens when the parent controls the exit and the live key is activated and
            // valid; in every other case the wizard closes or the process ends.
            if (!_exitControlAtParent
                || !LiveLicenseManager.IsLicenseKeyActivated
                || !LiveLicenseManager.IsLicenseKeyValid)
            {
                // && binds tighter than ||, so this reads (not freeware before and freeware now)
                // or a classified failure. Example: starting with a paid license, a UserError
                // failure stores freeware and ends the process.
                if (!_freewareBefore && (LiveLicenseManager.IsFreeware)
                    || (_lastErrorCode != LicenseActivationFailedException.LicenseActivationFailedErrorCode.UnknownProblem))
                {
                    LiveLicenseManager.CreateSetAndStoreFreewareLicense();

                    // ReSharper disable LocalizableElement
                    MainHost.Instance.ForcedApplicationExit = true;
                    // ForcedApplicationExit is set first, because Environment.Exit ends the
                    // process without returning here.
                    Environment.Exit(-1241);
                    // ReSharper restore LocalizableElement
                }
                // Reached when no forced exit applies; it closes the dialog with Cancel.
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }
        #endregion

        #region Constructor
        public LicensingSkinnedWizardForm()
        {
            InitializeComponent();

            // Returns before any license access, so the designer can build the form without a live
            // LicenseManager.
            if (DesignModeHelper.IsDesignMode)
            {
                return;
            }

            // Each content control asks for a refresh when its input changes, so typing a key or
            // code checks it again at once.
            this.welcomeContent.NeedUpdateUI += (a, b) => this.PerformUpdateUI();
            this.activationTypeContent.NeedUpdateUI += (a, b) => this.PerformUpdateUI();
            this.manualActivationContent.NeedUpdateUI += (a, b) => this.PerformUpdateUI();

            // Both before-values are taken before Initialize and before any page can change the
            // live license.
            _licenseBefore = LiveLicenseManager.CurrentVersion?.VersionType ?? VersionTypes.Freeware;
            _freewareBefore = LiveLicenseManager.IsFreeware;

            // Default setup without exit control, preset key or automatic mode; callers may call
            // Initialize again before showing the form.
            Initialize(false);
            welcomeContent.Init();
            activationTypeContent.Init();
            manualActivationContent.Init();
            // The title is built from the major build version and replaces the designer title.
            int lMajorVersion = ProducerAssemblyInformation.ApplicationBuildVersion.Major;
            Text = $@"NorvoFen {lMajorVersion} lizenzieren";
        }
        #endregion

        #region Properties
        /// <summary>
        /// Process-wide manager; every read and change of the real license in this form goes
        /// through it.
        /// </summary>
        private static LicenseManager LiveLicenseManager => LicenseManager.Instance;
        #endregion

        #region Public Methods and Operators
        #region ILicensingCallback
        void ILicensingCallback.LicenseActivationProgress(
            LicenseManager sender,
            LicenseActivationProgressEventArgs args)
        {
            // Called on the worker thread during ActivateLicense and passed on as progress with
            // the arguments as user state; WorkerReportsProgress is set in InitializeComponent, so
            // this does not throw.
            backgroundWorkerActivation.ReportProgress(0, args);
        }

        string ILicensingCallback.ReplaceDefaultBackendUrl(string url)
        {
            // A non-empty app setting takes precedence over the default backend URL; a missing or
            // empty entry falls back to the backend helper's URL.
            string replacementUrl = ConfigurationManager.AppSettings["ws.url.licensingAndActivationService"];
            if (!string.IsNullOrEmpty(replacementUrl))
            {
                return replacementUrl;
            }

            return BackendHelper.BackendActivationServiceUrl;
        }

        System.Net.IWebProxy ILicensingCallback.GetProxy()
        {
            return WebServiceManager.Current.WebProxy;
        }

        Dictionary<string, string> ILicensingCallback.GetAdditionalValues()
        {
            return LicensingValuesHelper.GetAdditionalValues(false, MainHost.Instance.Project);
        }
        #endregion

        /// <summary>
        /// Resets the entry point to Licensing each time, so the switch below always creates a new
        /// temporary manager initialized against MainHost.
        /// </summary>
        public void Initialize(bool exitControlAtParent, string useLicenseKey = null, bool automatic = false)
        {
            _entryPoint = EntryPointType.Licensing;
            _exitControlAtParent = exitControlAtParent;
            _useLicenseKey = useLicenseKey;
            _automatic = automatic;

            // Die folgen Instanzen werden immer gebraucht, ansonsten geht die Aktivierung nicht.
            switch (_entryPoint)
            {
                case EntryPointType.Licensing:
                    _temporaryLicenseManager = new LicenseManager();
                    _temporaryLicenseManager.Initialize(MainHost.Instance);
                    break;

                case EntryPointType.Activation:
                    _temporaryLicenseManager = LiveLicenseManager;
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
        #endregion

        #region Methods
        #region IUpdateUI
        /// <summary>
        /// Sets the buttons and content for whichever page is selected; an unknown page throws.
        /// </summary>
        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (!information.CanDoUpdateUI(UuiController))
            {
                return;
            }

            base.DoUpdateUI(information);

            // Covers refreshes that arrive before Initialize has created the temporary manager.
            if (_temporaryLicenseManager == null)
            {
                // Die folgen Instanzen werden immer gebraucht, ansonsten geht die Aktivierung nicht.
                _temporaryLicenseManager = new LicenseManager();
                _temporaryLicenseManager.Initialize(MainHost.Instance);
            }

            // Buttons are reset first, so each branch below sets only what differs from the
            // defaults.
            wizardControl.ResetButtons();

            // The header is shown or hidden per page; the activation and finish pages carry the
            // hideheader tag.
            wizardTopPanel.Visible = wizardControl.SelectedTabPage.WantShowTopWizardPanel();

            if (wizardControl.SelectedTabPage == welcomeWizardPage)
            {
                wizardControl.PreviousButton.Visible = false;
                
                // Each refresh passes the typed key to the temporary manager to check it, leaving
                // the live license unchanged.
                _temporaryLicenseManager.SetLicenseKey(welcomeContent.TextEditLicenseKeyValue);
                welcomeContent.UpdateWelcomePage(_temporaryLicenseManager);

                // Invalid key: Next disabled. Valid new key: Next enabled. Valid live key: Next
                // only if activation is still pending, otherwise Next is hidden and Cancel reads
                // Close.
                if (_temporaryLicenseManager.IsLicenseKeyValid)
                {
                    if (LiveLicenseManager.CurrentKey == welcomeContent.TextEditLicenseKeyValue)
                    {
                        if ((LiveLicenseManager?.IsActivationRequired ?? false) && !(LiveLicenseManager?.IsLicenseKeyActivated ?? false))
                        {
                            wizardControl.NextButton.Visible = true;
                            wizardControl.NextButton.Enabled = true;

                            // PerformClick runs the Next handler inside this refresh, which
                            // changes the page and starts another refresh.
                            if (_automatic)
                            {
                                wizardControl.NextButton.PerformClick();
                            }
                        }
                        else
                        {
                            wizardControl.NextButton.Visible = false;
                            wizardControl.CancelButton.Text = Resources.Close;
                        }
                    }
                    else
                    {
                        wizardControl.NextButton.Visible = true;
                        wizardControl.NextButton.Enabled = true;

                        if (_automatic)
                        {
                            wizardControl.NextButton.PerformClick();
                        }
                    }
                }
                else
                {
                    wizardControl.NextButton.Enabled = false;
                }
            }
            else if (wizardControl.SelectedTabPage == wizardPageActivationTypeChooser)
            {
                // After a failed attempt, the chooser options stay enabled only for
                // UnknownProblem; every listed classified code disables them, and an unlisted code
                // throws.
                wizardControl.PreviousButton.Visible = false;
                if (_activationError)
                {
                    bool lEnabled;
                    switch (_lastErrorCode)
                    {
                        case LicenseActivationFailedException.LicenseActivationFailedErrorCode.UnknownProblem:
                            lEnabled = true;
                            break;

                        case LicenseActivationFailedException.LicenseActivationFailedErrorCode.UserError:
                        case LicenseActivationFailedException.LicenseActivationFailedErrorCode.BackendLicensingServerError:
                        case LicenseActivationFailedException.LicenseActivationFailedErrorCode.UserBackendCommunicationProblem:
                        case LicenseActivationFailedException.LicenseActivationFailedErrorCode.LicensingClientProgramError:
                        case LicenseActivationFailedException.LicenseActivationFailedErrorCode.RuntimeProgramError:
                        case LicenseActivationFailedException.LicenseActivationFailedErrorCode.SoftwareModificationDetected:
                            lEnabled = false;
                            break;

                        default:
                            throw new ArgumentOutOfRangeException();
                    }

                    activationTypeContent.SetEnableDisable(lEnabled);
                }
                if (_exitControlAtParent)
                {
                    wizardControl.CancelButton.Text = Resources.Quit;
                }
            }
            else if (wizardControl.SelectedTabPage == wizardPageActivation)
            {
                // During the attempt only Cancel is made visible; beginActivationProcess disabled
                // it when the page was entered.
                wizardControl.NextButton.Visible = false;
                wizardControl.PreviousButton.Visible = false;
                wizardControl.CancelButton.Visible = true;
                wizardControl.CancelButton.Text = Resources.CancelButton;
            }
            else if (wizardControl.SelectedTabPage == wizardPageActivationManual)
            {
                wizardControl.PreviousButton.Enabled = false;
                wizardControl.PreviousButton.Visible = false;

                // Each refresh passes the entered code to the temporary manager, and Next appears
                // only when that manager reports the key activated.
                _temporaryLicenseManager.SetActivationKey(manualActivationContent.ActivationCode);
                manualActivationContent.UpdateManualActivationPage(_temporaryLicenseManager);
                wizardControl.NextButton.Visible = _temporaryLicenseManager.IsLicenseKeyActivated;
                wizardControl.NextButton.Enabled = _temporaryLicenseManager.IsLicenseKeyActivated;
            }
            else if (wizardControl.SelectedTabPage == wizardPageFinish)
            {
                wizardControl.PreviousButton.Visible = false;
                wizardControl.NextButton.Visible = false;
                wizardControl.CancelButton.Text = Resources.Close;

                // Activated or not required: no Next, and in automatic mode Close is clicked for
                // the user. Otherwise Next offers another activation and Cancel reads Quit.
                if (LiveLicenseManager.IsLicenseKeyActivated || !LiveLicenseManager.IsActivationRequired)
                {
                    wizardControl.NextButton.Visible = false;
                    if (_automatic)
                    {
                        wizardControl.CancelButton.PerformClick();
                    }
                }
                else
                {
                    wizardControl.NextButton.Visible = true;
                    wizardControl.NextButton.Enabled = true;
                    wizardControl.NextButton.Text = Resources.WizardNext;
                    wizardControl.CancelButton.Text = Resources.Quit;
                }
            }
            else
            {
                throw new ZpMainException();
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // The components container also disposes the image collection, which was created with
            // it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the five pages in the order welcome, chooser, activation, manual and finish, and
        /// wires the wizard, worker and form events to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LicensingSkinnedWizardForm));
            this.wizardControl = new MyWizardTabControl();
            this.welcomeWizardPage = new MyWizardTabPage();
            this.welcomeContent = new LicensingSkinnedWizardWelcomeContentControl();
            this.wizardPageActivationTypeChooser = new MyWizardTabPage();
            this.activationTypeContent = new LicensingSkinnedWizardActivationTypeContentControl();
            this.wizardPageActivation = new MyWizardTabPage();
            this.wizardProgressUserControlEx = new WizardProgressUserControlSimple();
            this.wizardPageActivationManual = new MyWizardTabPage();
            this.manualActivationContent = new LicensingSkinnedWizardManualActivationContentControl();
            this.wizardPageFinish = new MyWizardTabPage();
            this.lblSuccessText = new MyLabelControl();
            this.myWizardFooterPanelControl1 = new MyWizardFooterPanelControl();
            this.wizardTopPanel = new MyWizardTopHeaderPanelControl();
            this.backgroundWorkerActivation = new BackgroundWorker();
            this.imageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.formTopHorizontalLine = new FormTopHorizontalLine();
            ((ISupportInitialize)(this.wizardControl)).BeginInit();
            this.wizardControl.SuspendLayout();
            this.welcomeWizardPage.SuspendLayout();
            this.wizardPageActivationTypeChooser.SuspendLayout();
            this.wizardPageActivation.SuspendLayout();
            this.wizardPageActivationManual.SuspendLayout();
            this.wizardPageFinish.SuspendLayout();
            ((ISupportInitialize)(this.imageCollection)).BeginInit();
            this.SuspendLayout();
            // 
            // wizardControl
            // 
            this.wizardControl.Dock = DockStyle.Fill;
            this.wizardControl.Location = new Point(0, 56);
            this.wizardControl.Name = "wizardControl";
            this.wizardControl.SelectedTabPage = this.welcomeWizardPage;
            this.wizardControl.Size = new Size(598, 368);
            this.wizardControl.TabIndex = 6;
            this.wizardControl.TabPages.AddRange(new XtraTabPage[] {
            this.welcomeWizardPage,
            this.wizardPageActivationTypeChooser,
            this.wizardPageActivation,
            this.wizardPageActivationManual,
            this.wizardPageFinish});
            this.wizardControl.CancelButtonClick += new EventHandler(this.wizardControl_CancelButtonClick);
            this.wizardControl.NextButtonClick += new EventHandler(this.wizardControl_NextButtonClick);
            this.wizardControl.PreviousButtonClick += new EventHandler(this.wizardControl_PreviousButtonClick);
            this.wizardControl.SelectedPageChanged += new TabPageChangedEventHandler(this.wizardControl_SelectedPageChanged);
            this.wizardControl.SelectedPageChanging += new TabPageChangingEventHandler(this.wizardControl_SelectedPageChanging);
            // 
            // welcomeWizardPage
            // 
            this.welcomeWizardPage.Appearance.PageClient.BackColor = Color.FromArgb(250, 250, 250);
            this.welcomeWizardPage.Appearance.PageClient.Options.UseBackColor = true;
            this.welcomeWizardPage.Controls.Add(this.welcomeContent);
            this.welcomeWizardPage.Margin = new Padding(0);
            this.welcomeWizardPage.Name = "welcomeWizardPage";
            this.welcomeWizardPage.Size = new Size(598, 368);
            this.welcomeWizardPage.Text = "Gekaufte Lizenznummer eingeben";
            // 
            // welcomeContent
            // 
            this.welcomeContent.Appearance.BackColor = Color.Transparent;
            this.welcomeContent.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.welcomeContent.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.welcomeContent.Appearance.Options.UseBackColor = true;
            this.welcomeContent.Appearance.Options.UseFont = true;
            this.welcomeContent.Appearance.Options.UseForeColor = true;
            this.welcomeContent.AutoScrollPositionX = 0;
            this.welcomeContent.AutoScrollPositionY = 0;
            this.welcomeContent.Dock = DockStyle.Fill;
            this.welcomeContent.Location = new Point(22, 0);
            this.welcomeContent.Name = "welcomeContent";
            this.welcomeContent.Size = new Size(554, 346);
            this.welcomeContent.TabIndex = 26;
            // 
            // wizardPageActivationTypeChooser
            // 
            this.wizardPageActivationTypeChooser.Appearance.PageClient.BackColor = Color.FromArgb(250, 250, 250);
            this.wizardPageActivationTypeChooser.Appearance.PageClient.Options.UseBackColor = true;
            this.wizardPageActivationTypeChooser.Controls.Add(this.activationTypeContent);
            this.wizardPageActivationTypeChooser.Margin = new Padding(0);
            this.wizardPageActivationTypeChooser.Name = "wizardPageActivationTypeChooser";
            this.wizardPageActivationTypeChooser.Size = new Size(492, 256);
            this.wizardPageActivationTypeChooser.Text = "Aktivieren";
            // 
            // activationTypeContent
            // 
            this.activationTypeContent.Appearance.BackColor = Color.Transparent;
            this.activationTypeContent.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.activationTypeContent.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.activationTypeContent.Appearance.Options.UseBackColor = true;
            this.activationTypeContent.Appearance.Options.UseFont = true;
            this.activationTypeContent.Appearance.Options.UseForeColor = true;
            this.activationTypeContent.AutoScrollPositionX = 0;
            this.activationTypeContent.AutoScrollPositionY = 0;
            this.activationTypeContent.Dock = DockStyle.Fill;
            this.activationTypeContent.Location = new Point(22, 0);
            this.activationTypeContent.Margin = new Padding(0);
            this.activationTypeContent.Name = "activationTypeContent";
            this.activationTypeContent.Size = new Size(448, 234);
            this.activationTypeContent.TabIndex = 11;
            // 
            // wizardPageActivation
            // 
            this.wizardPageActivation.Appearance.PageClient.BackColor = Color.FromArgb(250, 250, 250);
            this.wizardPageActivation.Appearance.PageClient.Options.UseBackColor = true;
            this.wizardPageActivation.Controls.Add(this.wizardProgressUserControlEx);
            this.wizardPageActivation.Margin = new Padding(0);
            this.wizardPageActivation.Name = "wizardPageActivation";
            this.wizardPageActivation.Size = new Size(492, 256);
            this.wizardPageActivation.Tag = "hideheader";
            this.wizardPageActivation.Text = "Aktivierung";
            // 
            // wizardProgressUserControlEx
            // 
            this.wizardProgressUserControlEx.Appearance.BackColor = Color.FromArgb(250, 250, 250);
            this.wizardProgressUserControlEx.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.wizardProgressUserControlEx.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            this.wizardProgressUserControlEx.Appearance.Options.UseBackColor = true;
            this.wizardProgressUserControlEx.Appearance.Options.UseFont = true;
            this.wizardProgressUserControlEx.Appearance.Options.UseForeColor = true;
            this.wizardProgressUserControlEx.AutoScrollPositionX = 0;
            this.wizardProgressUserControlEx.AutoScrollPositionY = 0;
            this.wizardProgressUserControlEx.Dock = DockStyle.Fill;
            this.wizardProgressUserControlEx.Location = new Point(22, 0);
            this.wizardProgressUserControlEx.Name = "wizardProgressUserControlEx";
            this.wizardProgressUserControlEx.Size = new Size(448, 234);
            this.wizardProgressUserControlEx.StatusText = "Aktivieren";
            this.wizardProgressUserControlEx.TabIndex = 1;
            // 
            // wizardPageActivationManual
            // 
            this.wizardPageActivationManual.Appearance.PageClient.BackColor = Color.FromArgb(250, 250, 250);
            this.wizardPageActivationManual.Appearance.PageClient.Options.UseBackColor = true;
            this.wizardPageActivationManual.Controls.Add(this.manualActivationContent);
            this.wizardPageActivationManual.Margin = new Padding(0);
            this.wizardPageActivationManual.Name = "wizardPageActivationManual";
            this.wizardPageActivationManual.Size = new Size(492, 256);
            this.wizardPageActivationManual.Text = "Per E-Mail aktivieren";
            // 
            // manualActivationContent
            // 
            this.manualActivationContent.Appearance.BackColor = Color.Transparent;
            this.manualActivationContent.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.manualActivationContent.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.manualActivationContent.Appearance.Options.UseBackColor = true;
            this.manualActivationContent.Appearance.Options.UseFont = true;
            this.manualActivationContent.Appearance.Options.UseForeColor = true;
            this.manualActivationContent.AutoScrollPositionX = 0;
            this.manualActivationContent.AutoScrollPositionY = 0;
            this.manualActivationContent.Dock = DockStyle.Fill;
            this.manualActivationContent.Location = new Point(22, 0);
            this.manualActivationContent.Name = "manualActivationContent";
            this.manualActivationContent.Size = new Size(448, 234);
            this.manualActivationContent.TabIndex = 30;
            // 
            // wizardPageFinish
            // 
            this.wizardPageFinish.Appearance.PageClient.BackColor = Color.FromArgb(250, 250, 250);
            this.wizardPageFinish.Appearance.PageClient.Options.UseBackColor = true;
            this.wizardPageFinish.Controls.Add(this.lblSuccessText);
            this.wizardPageFinish.Margin = new Padding(0);
            this.wizardPageFinish.Name = "wizardPageFinish";
            this.wizardPageFinish.Size = new Size(492, 256);
            this.wizardPageFinish.Tag = "hideheader";
            this.wizardPageFinish.Text = "Fertig";
            // 
            // lblSuccessText
            // 
            this.lblSuccessText.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.lblSuccessText.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.lblSuccessText.Appearance.Options.UseFont = true;
            this.lblSuccessText.Appearance.Options.UseForeColor = true;
            this.lblSuccessText.Appearance.Options.UseTextOptions = true;
            this.lblSuccessText.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblSuccessText.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lblSuccessText.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblSuccessText.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblSuccessText.Dock = DockStyle.Fill;
            this.lblSuccessText.IsGrayed = false;
            this.lblSuccessText.Location = new Point(22, 0);
            this.lblSuccessText.Name = "lblSuccessText";
            this.lblSuccessText.Size = new Size(448, 234);
            this.lblSuccessText.TabIndex = 21;
            this.lblSuccessText.Text = "<Success or error text>";
            // 
            // myWizardFooterPanelControl1
            // 
            this.myWizardFooterPanelControl1.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.myWizardFooterPanelControl1.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            this.myWizardFooterPanelControl1.Appearance.Options.UseFont = true;
            this.myWizardFooterPanelControl1.Appearance.Options.UseForeColor = true;
            this.myWizardFooterPanelControl1.AutoScrollPositionX = 0;
            this.myWizardFooterPanelControl1.AutoScrollPositionY = 0;
            this.myWizardFooterPanelControl1.AutoSize = true;
            this.myWizardFooterPanelControl1.Dock = DockStyle.Bottom;
            this.myWizardFooterPanelControl1.Location = new Point(0, 424);
            this.myWizardFooterPanelControl1.Margin = new Padding(0);
            this.myWizardFooterPanelControl1.Name = "myWizardFooterPanelControl1";
            this.myWizardFooterPanelControl1.Size = new Size(598, 44);
            this.myWizardFooterPanelControl1.TabIndex = 5;
            // 
            // wizardTopPanel
            // 
            this.wizardTopPanel.Dock = DockStyle.Top;
            this.wizardTopPanel.Location = new Point(0, 1);
            this.wizardTopPanel.Name = "wizardTopPanel";
            this.wizardTopPanel.Size = new Size(598, 55);
            this.wizardTopPanel.TabIndex = 4;
            // 
            // backgroundWorkerActivation
            // 
            this.backgroundWorkerActivation.WorkerReportsProgress = true;
            this.backgroundWorkerActivation.DoWork += new DoWorkEventHandler(this.backgroundWorkerActivation_DoWork);
            this.backgroundWorkerActivation.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.backgroundWorkerActivation_RunWorkerCompleted);
            // 
            // imageCollection
            // 
            this.imageCollection.ImageSize = new Size(24, 24);
            this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection.ImageStream")));
            this.imageCollection.Images.SetKeyName(0, "check");
            this.imageCollection.Images.SetKeyName(1, "stop");
            // 
            // formTopHorizontalLine
            // 
            this.formTopHorizontalLine.Dock = DockStyle.Top;
            this.formTopHorizontalLine.Font = new Font("Segoe UI Semibold", 13F, FontStyle.Regular, GraphicsUnit.Point);
            this.formTopHorizontalLine.Location = new Point(0, 0);
            this.formTopHorizontalLine.Name = "formTopHorizontalLine";
            this.formTopHorizontalLine.Size = new Size(598, 1);
            this.formTopHorizontalLine.TabIndex = 7;
            // 
            // LicensingSkinnedWizardForm
            // 
            this.Appearance.BackColor = Color.FromArgb(250, 250, 250);
            this.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(598, 468);
            this.Controls.Add(this.wizardControl);
            this.Controls.Add(this.myWizardFooterPanelControl1);
            this.Controls.Add(this.wizardTopPanel);
            this.Controls.Add(this.formTopHorizontalLine);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LicensingSkinnedWizardForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Lizenzieren";
            this.FormClosing += new FormClosingEventHandler(this.LicensingWizardForm_FormClosing);
            this.Load += new EventHandler(this.LicensingWizardForm_Load);
            this.Shown += new EventHandler(this.LicensingSkinnedWizardForm_Shown);
            ((ISupportInitialize)(this.wizardControl)).EndInit();
            this.wizardControl.ResumeLayout(false);
            this.welcomeWizardPage.ResumeLayout(false);
            this.wizardPageActivationTypeChooser.ResumeLayout(false);
            this.wizardPageActivation.ResumeLayout(false);
            this.wizardPageActivationManual.ResumeLayout(false);
            this.wizardPageFinish.ResumeLayout(false);
            ((ISupportInitialize)(this.imageCollection)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
