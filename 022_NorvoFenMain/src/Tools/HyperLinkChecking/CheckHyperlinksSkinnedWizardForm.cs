/*
 * Runs the hyperlink-check wizard: the welcome page gathers scan options, the progress page shows
 * status while scanningBackgroundWorker runs the scan, and completion moves to an error, success
 * or invalid-links page. The form is its own ILinkCheckerEnvironment, so the checker reports
 * status text through the worker and appends result rows to resultsContent. Those rows, plus a
 * cache persisted in the project folder, are the state that decides which page follows a scan and
 * whether Load jumps straight to the results. After every navigation or child-control change,
 * DoUpdateUI recomputes the button visibility, text and enabled state for the current page.
 */
using DevExpress.XtraTab;
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade;
using NorvoFen.Main;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Webbing.LinkChecking;
using NorvoFen.RuntimeBusinessLogic.Webbing.LinkChecking.Persisting;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeGui.MiscControls;
using Zeta.VoyagerLibrary.Core.Common.IO;
using NorvoFen.CommonInterfaces;

namespace NorvoFen.Main.Tools.HyperLinkChecking
{
    public partial class CheckHyperlinksSkinnedWizardForm : DevExpressXtraFormBase, ILinkCheckerEnvironment
    {
        /// <summary>
        /// Filled from the welcome page by FillInfos and passed as the worker argument to
        /// RunWorkerAsync.
        /// </summary>
        internal sealed class ScanInfo
        {
            public bool CheckInternalHyperLinks { get; set; }
            public bool CheckExternalHyperLinks { get; set; }
        }

        /// <summary>
        /// Set once the user has confirmed cancelling and a cancellation was requested. From then
        /// on the progress page disables Cancel, and RunWorkerCompleted closes the form with Cancel
        /// whatever the scan's outcome.
        /// </summary>
        private bool _closeOnCancel;
        /// <summary>
        /// When non-null, RunWorkerCompleted stores the unwound exception of a failed scan here.
        /// </summary>
        private LinkCheckingProcessResult _result;    

        public CheckHyperlinksSkinnedWizardForm()
        {
            InitializeComponent();

            // Event wiring and Init run only at runtime, not when the designer creates the form.
            if (!DesignModeHelper.IsDesignMode)
            {
                // A child raising NeedUpdateUI makes the whole form recompute its buttons, so, for
                // example, Next on the welcome page follows welcomeContent.CanNext().
                this.welcomeContent.NeedUpdateUI += (a, b) => { this.PerformUpdateUI(null); };
                this.resultsContent.NeedUpdateUI += (a, b) => { this.PerformUpdateUI(null); };

                welcomeContent.Init();
                resultsContent.Init();
            }
        }

        /// <summary>
        /// Both IDs come from the results control's current goto item, and each falls back to 0
        /// when there is none.
        /// </summary>
        public int PageID => resultsContent.GetGotoItem()?.PageID ?? 0;

        public int ArticleID => resultsContent.GetGotoItem()?.ArticleID ?? 0;

        /// <summary>
        /// ResetButtons restores the defaults first, so each page branch only hides or relabels
        /// what differs. A selected page outside the five known pages throws.
        /// </summary>
        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);

                this.wizardControl.ResetButtons();

                this.wizardTopPanel.Visible = wizardControl.SelectedTabPage.WantShowTopWizardPanel();

                if (wizardControl.SelectedTabPage == welcomeWizardPage)
                {
                    this.wizardControl.PreviousButton.Visible = false;
                    this.wizardControl.NextButton.Enabled = welcomeContent.CanNext();
                    this.wizardControl.NextButton.Text = Properties.Resources.Start;
                    welcomeContent.PerformUpdateUI(null);
                }
                else if (wizardControl.SelectedTabPage == progressWizardPage)
                {
                    this.wizardControl.PreviousButton.Visible = false;
                    this.wizardControl.NextButton.Visible = false;
                    // Once a cancel is pending, Cancel is disabled so a second confirmation cannot
                    // be requested.
                    if (this._closeOnCancel)
                    {
                        this.wizardControl.CancelButton.Enabled = false;
                    }
                }
                else if (wizardControl.SelectedTabPage == errorOccurredWizardPage)
                {
                    this.wizardControl.NextButton.Enabled = false;
                }
                else if (wizardControl.SelectedTabPage == successWizardPage)
                {
                    this.wizardControl.PreviousButton.Visible = false;
                    this.wizardControl.NextButton.Visible = false;
                    this.wizardControl.CancelButton.Text = Properties.Resources.SR_WebProjectCreateWizardForm_Close;
                }
                else if (wizardControl.SelectedTabPage == invalidHyperlinksWizardPage)
                {
                    this.wizardControl.NextButton.Visible = false;
                    this.wizardControl.CancelButton.Text = Properties.Resources.SR_WebProjectCreateWizardForm_Close;
                    // Next is hidden here, so Previous takes its place and is relabelled; clicking
                    // it returns to the welcome page for a new scan.
                    this.wizardControl.PreviousButton.Location = this.wizardControl.NextButton.Location;
                    this.wizardControl.PreviousButton.Text = Properties.Resources.CheckAgain;

                    this.resultsContent.PerformUpdateUI(null);
                }
                else
                {
                    throw new ZpMainException();
                }

            }
        }

        /// <summary>
        /// Restores persisted link-check data from the project's base folder. Each saved result is
        /// enriched against the current project and handed to the results control together with the
        /// completion flag.
        /// </summary>
        protected async override Task InitiallyFillLists()
        {
            await base.InitiallyFillLists();

            WebProject project = MainHost.Instance.Project;
            LinkCheckingPersistanceManager lcpm = new LinkCheckingPersistanceManager(project.BaseFolderPath);
            LinkCheckingPersistanceData data = lcpm.TryRestore(true);
            // Missing data, a null list or an empty list all leave the results cache untouched.
            if (data?.LastScanResults != null && data.LastScanResults.Any())
            {
                this.resultsContent.SetCacheForLastScanResult(
                    new BindingList<ProgressInfoCalculated>(data.LastScanResults.Select(p =>
                    {
                        return ProgressInfoHelper.FillValues(p, project);
                    }).ToList()),
                    data.IsCompleted);
            }
        }

        protected async override Task FillItemToControls()
        {
            await base.FillItemToControls();

            this.welcomeContent.FillItemToControls();
            this.resultsContent.FillItemToControls();
        }

        /// <summary>
        /// Order matters here: InitiallyFillLists loads the cache before FillItemToControls, and
        /// only then is the cache checked. A valid cache opens the invalid-links page directly;
        /// otherwise it is cleared. Because this is async void, exceptions are reported through
        /// MainHost instead of propagating.
        /// </summary>
        private async void CheckHyperlinksWizardForm_Load(object sender, EventArgs e)
        {
            try
            {
                if (!DesignModeHelper.IsDesignMode)
                {
                    this.CenterToParent();

                    await this.InitiallyFillLists();
                    await this.FillItemToControls();

                    if (this.resultsContent.HasValidCache())
                    {
                        this.wizardControl.SelectedTabPage = invalidHyperlinksWizardPage;
                    }
                    else
                    {
                        this.resultsContent.ClearCache();
                    }
                    this.PerformUpdateUI(null);
                }
            }
            catch (Exception ex)
            {
                MainHost.Instance.NotifyAboutException(ex);
            }
        }

        private async void CheckHyperlinksWizardForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // e.Cancel is set before the first await, so the refusal still takes effect in
                // this async handler. While a scan runs, the user must stop it with the Cancel
                // button instead of closing the window.
                if (e.CloseReason == CloseReason.UserClosing && scanningBackgroundWorker.IsBusy)
                {
                    e.Cancel = true;
                    return;
                }

                // Blocks until any running scan has stopped, then writes the child controls' state
                // back.
                this.checkStopScanningBackgroundWorker(true);
                await FillControlsToItem();
            }
            catch (Exception ex)
            {
                MainHost.Instance.NotifyAboutException(ex);
            }
        }

        protected async override Task FillControlsToItem()
        {
            await base.FillControlsToItem();

            this.welcomeContent.FillControlsToItem();
            this.resultsContent.FillControlsToItem();
        }

        /// <summary>
        /// Text sent by ReportProgressSimple arrives as UserState; anything that is not a string
        /// shows as empty.
        /// </summary>
        private void scanningBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            string text = e.UserState as string;
            this.progressControl.Text = text ?? string.Empty;
        }

        /// <summary>
        /// Cancellation is tested before the error check, so a cancelled scan, or one that failed
        /// with an OperationCanceledException, closes the form instead of showing the error page.
        /// </summary>
        private void scanningBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled || CancelHelper.IsOperationCanceledException(e.Error) || _closeOnCancel)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.Close();
                return;
            }

            if (e.Error != null)
            {
                if (_result != null)
                {
                    _result.Exception = ExceptionHelper.CheckUnwindAutomatially(e.Error);
                }

                errorOccurredInsideWizardUserControl1.SetError(e.Error);
                this.wizardControl.SelectedTabPage = this.errorOccurredWizardPage;
                this.PerformUpdateUI(null);
                return;
            }

            // HasAny reflects the rows appended by ReportProgress during this scan. Any row leads
            // to the invalid-links page, none leads to success.
            this.wizardControl.SelectedTabPage = resultsContent.HasAny() ? invalidHyperlinksWizardPage : successWizardPage;
            // The success content is put into its page on every completed scan, even when the
            // invalid-links page is the one selected.
            WizardSuccessUserControlSimple.PutInto(successWizardPage, "Alle Links sind in Ordnung");

            this.PerformUpdateUI(null);
        }

        /// <summary>
        /// Called after the progress page is selected. The data source and cache are cleared first
        /// so rows from a previous scan don't mix with the new ones. The second PerformUpdateUI
        /// runs once the worker is busy.
        /// </summary>
        private void doCheckHyperlinks()
        {
            ScanInfo scanInfo = new ScanInfo();
            welcomeContent.FillInfos(scanInfo);

            resultsContent.SetDataSource(null);

            this.resultsContent.ClearCache();

            this.PerformUpdateUI(null);
            this.scanningBackgroundWorker.RunWorkerAsync(scanInfo);
            this.PerformUpdateUI(null);
        }

        private void wizardControl_CancelButtonClick(object sender, EventArgs e)
        {
            if (wizardControl.SelectedTabPage == progressWizardPage)
            {
                // Confirmation is skipped once a cancel is pending. DialogResult.None keeps the
                // form open; the actual close happens in RunWorkerCompleted. If the worker has
                // already finished, checkStopScanningBackgroundWorker returns false and
                // _closeOnCancel stays unset.
                if (!_closeOnCancel && DialogResult.Yes == MainHost.Instance.MessageBoxShow(this, Properties.Resources.ConfirmCancel, RuntimeBaseConfiguration.ApplicationTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                {
                    if (checkStopScanningBackgroundWorker(false))
                    {
                        _closeOnCancel = true;
                        this.DialogResult = DialogResult.None;
                    }
                }
                else
                {
                    this.DialogResult = DialogResult.None;
                }
            }
            else if (wizardControl.SelectedTabPage == successWizardPage)
            {
                // On the success page Cancel is labelled Close and ends the dialog with OK rather
                // than Cancel.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }

            this.PerformUpdateUI(null);
        }

        private void wizardControl_NextButtonClick(object sender, EventArgs e)
        {
            // Only the welcome page starts a scan. Next is hidden on the invalid-links and success
            // pages, so their OK branches are reached only if this handler is raised there.
            if (this.wizardControl.SelectedTabPage == welcomeWizardPage)
            {
                this.wizardControl.SelectedTabPage = this.progressWizardPage;
                this.doCheckHyperlinks();
            }
            else if (this.wizardControl.SelectedTabPage == invalidHyperlinksWizardPage)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
            else if (this.wizardControl.SelectedTabPage == successWizardPage)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }

            this.PerformUpdateUI(null);
        }

        /// <summary>
        /// Every result page leads back to the welcome page. Existing results stay until the next
        /// scan clears them.
        /// </summary>
        private void wizardControl_PreviousButtonClick(object sender, EventArgs e)
        {
            if (this.wizardControl.SelectedTabPage == errorOccurredWizardPage)
            {
                this.wizardControl.SelectedTabPage = welcomeWizardPage;
            }
            else if (this.wizardControl.SelectedTabPage == successWizardPage)
            {
                this.wizardControl.SelectedTabPage = welcomeWizardPage;
            }
            else if (this.wizardControl.SelectedTabPage == invalidHyperlinksWizardPage)
            {
                this.wizardControl.SelectedTabPage = welcomeWizardPage;
            }

            this.PerformUpdateUI(null);
        }

        /// <summary>
        /// Returns true only when a cancellation was requested without waiting. With wait set, it
        /// polls every 200 ms and pumps messages so the worker's completion, posted to the UI
        /// thread, can be processed and IsBusy can clear; then it returns false. An idle worker
        /// also yields false.
        /// </summary>
        private bool checkStopScanningBackgroundWorker(bool wait)
        {
            if (scanningBackgroundWorker.IsBusy)
            {
                scanningBackgroundWorker.CancelAsync();

                if (wait)
                {
                    while (scanningBackgroundWorker.IsBusy)
                    {
                        System.Threading.Thread.Sleep(200);
                        Application.DoEvents();
                    }

                    return false;
                }

                return true;
            }

            return false;
        }

        private void wizardControl_SelectedPageChanging(object sender, TabPageChangingEventArgs e)
        {
            // Entering the invalid-links page rebinds the results control to its own data source
            // so the list shows the current rows.
            if (e.Page == invalidHyperlinksWizardPage)
            {
                this.resultsContent.SetDataSource(this.resultsContent.GetDataSource());
                this.PerformUpdateUI(null);
            }
        }

        Cancelable ILinkCheckerEnvironment.Cancelable
        {
            get
            {
                // Lets the checker see cancellation requested through the worker's CancelAsync.
                return this.scanningBackgroundWorker.GetCancelable();
            }
        }

        Task ILinkCheckerEnvironment.DoProxyProtect(Func<System.Net.IWebProxy, Task> methodToProtect)
        {
            // Runs the checker's web call with the current web-service proxy, with ProxyProtect
            // handling it on behalf of this form.
            return ProxyProtect.DoProxyProtectAsync(this, () =>
            {
                return methodToProtect(WebServiceManager.Current.WebProxy);
            });
        }

        void ILinkCheckerEnvironment.ReportProgressSimple(string text)
        {
            // The percentage is always 0; only the text matters, and it reaches ProgressChanged
            // through the worker.
            this.scanningBackgroundWorker.ReportProgress(0, text);
        }

        /// <summary>
        /// Unlike ReportProgressSimple, this does not go through the worker: each item is enriched
        /// against the current project and appended to the results control, which HasAny checks
        /// when the scan completes.
        /// </summary>
        void ILinkCheckerEnvironment.ReportProgress(ProgressInfo progressInfo)
        {
            ProgressInfoCalculated pic = ProgressInfoHelper.FillValues(progressInfo, MainHost.Instance.Project);
            this.resultsContent.AddToDataSource(pic);
        }
    }
}
