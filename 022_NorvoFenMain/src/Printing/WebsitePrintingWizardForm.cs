/*
 * Runs a wizard that turns the current web project into a PDF: a welcome page collects the
 * settings, a progress page shows a BackgroundWorker running the print module, and the wizard then
 * switches to an error or a success page. The Next button calls process, which fills a
 * WebsitePrintingInformation from the welcome content and starts the worker. DoWork configures the
 * shared preview web server's URL rewrites and runs WebsitePrintingController, storing the outcome
 * in _result for RunWorkerCompleted to read on the UI thread. DoUpdateUI recomputes the button
 * states for whichever page is selected, and closing the form waits for any running worker.
 */
using DevExpress.XtraTab;
using System;
using System.ComponentModel;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Backup;
using NorvoFen.Main.DynamicModules;
using NorvoFen.Main.Main.RightPreviewing;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Tools;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeBase.Caching;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Gui;
using NorvoFen.RuntimeBusinessLogic.Persistance;
using NorvoFen.RuntimeBusinessLogic.Preview;
using NorvoFen.RuntimeBusinessLogic.Rendering.Engine;
using NorvoFen.RuntimeBusinessLogic.Rendering.Supplemental;
using NorvoFen.RuntimeBusinessLogic.Rendering.Supplemental.FreewareVersionNotices;
using NorvoFen.RuntimeBusinessLogic.Webbing.Printing;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade;
using NorvoFen.RuntimeGui.MiscControls;
using NorvoFen.ExtendedControls.Core;
using Zeta.VoyagerLibrary.Core.Common.IO;
using ZetaShortPaths;
using System.Configuration;
using Zeta.VoyagerLibrary.Core.Logging;
using Zeta.VoyagerLibrary.Core.Tools.Miscellaneous;

namespace NorvoFen.Main.Printing
{
    public partial class WebsitePrintingWizardForm : DevExpressXtraFormBase
    {
        /// <summary>
        /// Written by DoWork on the worker thread and read only in RunWorkerCompleted, after the
        /// worker has finished; it stays null if Print never returned.
        /// </summary>
        private WebsitePrintingResult _result;

        public WebsitePrintingWizardForm()
        {
            InitializeComponent();
        }

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (!information.CanDoUpdateUI(UuiController))
                return;

            base.DoUpdateUI(information);

            // Buttons are reset first so each branch below only has to apply its page's changes to
            // a clean state.
            wizardControl.ResetButtons();
            // The progress and success pages carry the "hideheader" tag from the designer, which
            // is what decides whether the top panel is shown here.
            wizardTopPanel.Visible = wizardControl.SelectedTabPage.WantShowTopWizardPanel();

            if (wizardControl.SelectedTabPage == welcomeWizardPage)
            {
                wizardControl.PreviousButton.Visible = false;
                wizardControl.NextButton.Enabled = true;
                welcomeContent.PerformUpdateUI();
                wizardControl.NextButton.Text = Resources.Str_UIHelper_ButtonStartStopTextStart;
            }
            else if (wizardControl.SelectedTabPage == progressWizardPage)
            {
                wizardControl.PreviousButton.Visible = false;
                wizardControl.NextButton.Visible = false;
            }
            else if (wizardControl.SelectedTabPage == errorOccurredWizardPage)
            {
                wizardControl.NextButton.Enabled = false;
            }
            else if (wizardControl.SelectedTabPage == successWizardPage)
            {
                wizardControl.PreviousButton.Visible = false;
                wizardControl.NextButton.Visible = false;
                wizardControl.CancelButton.Text = Resources.Close;
            }
            else
            {
                // Every page needs its own branch; adding a wizard page without one makes each UI
                // update throw.
                throw new ArgumentException();
            }
        }

        protected override async Task InitiallyFillLists()
        {
            await base.InitiallyFillLists();

            welcomeContent.InitiallyFillLists();
        }

        /// <summary>
        /// async void, because this is an event handler; the lists must be filled before
        /// FillItemToControls, and the UI update comes last so the buttons reflect the loaded
        /// values.
        /// </summary>
        private async void WebsitePrintingWizardForm_Load(object sender, EventArgs e)
        {
            if (!DesignModeHelper.IsDesignMode)
            {
                CenterToParent();
                await InitiallyFillLists();
                await FillItemToControls();
                PerformUpdateUI();
            }
        }

        /// <summary>
        /// The user is asked only when a print is running and the close came from the user or an
        /// unknown reason; for other reasons, such as a system shutdown, the form closes without
        /// asking but still waits for the worker.
        /// </summary>
        private void WebsitePrintingWizardForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (printBackgroundWorker.IsBusy && (e.CloseReason == CloseReason.None || e.CloseReason == CloseReason.UserClosing))
            {
                if (!checkQueryCancel())
                {
                    e.Cancel = true;
                    return;
                }
            }

            // When the user confirmed, checkQueryCancel has already requested cancellation, so
            // this loop ends once DoWork notices it.
            waitUntilprintBackgroundWorkerFinished();
            autoClosingTimer.Stop();

            // Persist runs on every completed close, so the welcome page's settings are kept even
            // after a cancel.
            welcomeContent.Persist();

            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Blocks the UI thread in one-second steps; Application.DoEvents keeps the message loop
        /// running so the worker's events, which are raised on the UI thread, can still be
        /// processed while waiting.
        /// </summary>
        private void waitUntilprintBackgroundWorkerFinished()
        {
            while (printBackgroundWorker.IsBusy)
            {
#pragma warning disable RCS1035 // Remove call to 'Thread.Sleep'.
                System.Threading.Thread.Sleep(0);
                System.Threading.Thread.Sleep(1000);
                Application.DoEvents();
#pragma warning restore RCS1035 // Remove call to 'Thread.Sleep'.
            }
        }

        private bool checkQueryCancel()
        {
            // Defaults to No; if there is no MainHost instance the comparison is false, so nothing
            // is cancelled.
            bool reallyCancel = MainHost.Instance?.MessageBoxShow(this, Resources.ConfirmCancel, RuntimeBaseConfiguration.ApplicationTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes;
            if (reallyCancel)
            {
                checkStopBackgroundWorker();
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// CancelAsync only sets the pending flag; the actual stop happens when a Cancelable
        /// callback in DoWork calls CheckThrowCancel.
        /// </summary>
        private void checkStopBackgroundWorker()
        {
            if (printBackgroundWorker.IsBusy)
            {
                printBackgroundWorker.CancelAsync();
            }
        }

        /// <summary>
        /// The Next button is hidden on the progress page, which keeps RunWorkerAsync from being
        /// called while the worker is already busy.
        /// </summary>
        private void process()
        {
            progressControl.ShowProgressBar();

            var printingInformation = new WebsitePrintingInformation();
            welcomeContent.FillInfos(printingInformation);

            printBackgroundWorker.RunWorkerAsync(printingInformation);

            PerformUpdateUI();
        }

        private void printBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Applies the application's culture to the worker thread as well.
            MainHost.Instance?.ApplyCulture();

            try
            {
                // The callback lets a cancel request abort the module download by throwing.
                var EXE_ARCHIVE_FILE = DynamicModulesManager.CheckAndDownloadModule(
                    "print",
                    new Cancelable((object userState) =>
                    {
                        CancelHelper.CheckThrowCancel(printBackgroundWorker);
                        return CancelMode.Continue;
                    }));

                // If this app setting names an existing folder, it replaces the downloaded print
                // module.
                var alternativeFolder = LogCentral.ExpandFilePathMacros(ConfigurationManager.AppSettings["alternativePrintingModuleExecutableFolderPath"]);
                if (ZspSafeFileOperations.SafeDirectoryExists(alternativeFolder))
                {
                    EXE_ARCHIVE_FILE = new DirectoryInfo(alternativeFolder);
                }

                var host = MainHost.Instance;

                // The context has no GUI and no shop validation, so rendering runs headless on
                // this worker thread.
                var engineContxt = new RenderEngineContext()
                {
                    WebProject = host.Project,
                    GlobalFolderEnvironment = host,
                    CachingEnvironment = host,
                    PersistanceEnvironment = host,
                    Gui = null, // no gui
                    GuiServices = null, // no gui
                    LayoutAndVariantLocator = host.LayoutAndVariantLocator,
                    PreviewOutputWebServerEnvironment = host,
                    FreewareVersionNotifyFetcher = host,
                    ShopValidation = null,
                };

                var webPrintingController = new WebsitePrintingController(engineContxt);

                var printingInformation = (WebsitePrintingInformation)e.Argument;
                if (printingInformation == null)
                    throw new ArgumentNullException("printingInformation");

                printingInformation.PrintingEngineExeFolderPath = EXE_ARCHIVE_FILE;

                // Each progress callback first checks for cancellation and then forwards its user
                // state to ProgressChanged with percent 0; only string states are shown.
                printingInformation.Cancelable = new Cancelable((object userState) => {
                    CancelHelper.CheckThrowCancel(printBackgroundWorker);
                    printBackgroundWorker.ReportProgress(0, userState);
                    return CancelMode.Continue;
                });

                printingInformation.BaseUrl = "/preview/";
                printingInformation.UrlMapper = new HelperUrlMapper();

                var webServer = MainHost.Instance.PreviewWebServer;
                // The preview web server belongs to the host, so the URL maps and rewrites left by
                // earlier previews are cleared before printing.
                webServer.ClearUrlMap();
                webServer.ClearUrlRewrites();
                // Print pages stay under /preview/; any other /preview/ URL is sent to
                // /external-preview/, for example "/preview/img/a.png" becomes
                // "/external-preview/img/a.png", while "/preview/print-3.html" stays as it is.
                webServer.AddUrlRewrite(delegate(ref string absolute) 
                {
                    if (absolute.StartsWith("/preview/"))
                    {
                        if (absolute.EndsWith("print.html") || Regex.IsMatch(absolute, @"print-\d+\.html$"))
                        {
                            // ok
                        }
                        else
                        {
                            absolute = "/external-preview/" + absolute.Substring("/preview/".Length, absolute.Length - "/preview/".Length);
                        }
                    }
                });

                _result = webPrintingController.Print(printingInformation);

                printBackgroundWorker.ReportProgress(0, "Fertig");
            }
            catch (OperationCanceledException)
            {
                // A cancel arriving as an exception becomes e.Cancel, so RunWorkerCompleted sees
                // Cancelled instead of an error.
                e.Cancel = true;
            }
            catch (Exception ex)
            {
                // Other exceptions are rethrown and arrive in RunWorkerCompleted as e.Error,
                // unless CancelHelper classifies them as a cancellation.
                if (CancelHelper.IsOperationCanceledException(ex))
                    e.Cancel = true;
                else
                    throw;
            }
            finally
            {
                // The rewrite is removed whether the print succeeded, failed or was cancelled, so
                // it does not affect later previews.
                var webServer = MainHost.Instance.PreviewWebServer;
                webServer.ClearUrlRewrites();
            }
        }

        /// <summary>
        /// Registers each local file with the preview web server and returns the URL the server
        /// assigns to it.
        /// </summary>
        private sealed class HelperUrlMapper : ILocalFilePathToHttpUrlMapper
        {
            string ILocalFilePathToHttpUrlMapper.MapLocalFilePathToHttpUrl(
                string localFilePath,
                string absoluteUrl)
            {
                var webServer = MainHost.Instance.PreviewWebServer;
                var url = webServer.AddUrlMap(localFilePath, absoluteUrl);
                return url;
            }
        }

        private void printBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            var text = e.UserState as string;

            if (text != null && !string.IsNullOrEmpty(text))
            {
                progressControl.StatusText = text;
            }
        }

        /// <summary>
        /// A cancel closes the wizard, an error shows the error page, and a success shows the
        /// success page and opens the PDF.
        /// </summary>
        private void printBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled || CancelHelper.IsOperationCanceledException(e.Error))
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
            else if (e.Error != null)
            {
                errorOccurredInsideWizardUserControl1.SetError(e.Error);
                wizardControl.SelectedTabPage = errorOccurredWizardPage;
                PerformUpdateUI();
            }
            else
            {
                WizardSuccessUserControlSimple.PutInto(
                    successWizardPage,
                    "PDF erfolgreich erstellt");
                wizardControl.SelectedTabPage = successWizardPage;
                PerformUpdateUI();

                var result = _result;
                if (result != null)
                {
                    var filePath = result.PdfFilePath;
                    if (filePath != null && filePath.Exists)
                    {
                        // With a registered PDF handler the file is opened directly; without one,
                        // Explorer is opened with the file selected.
                        if (FileExtensionRegistration.IsFileExtensionRegistered("pdf"))
                        {
                            MainHost.Instance.ShellExecute(_result.PdfFilePath.FullName);
                        }
                        else
                        {
                            MainHost.Instance.OpenExplorerAndSelectFile(_result.PdfFilePath);
                        }

                        // close after a few seconds
                        autoClosingTimer.Start();
                    }
                }
            }
        }

        /// <summary>
        /// On the progress page the form closes only if a print is running and the user confirms;
        /// the success page closes with OK; this handler takes no action on other pages.
        /// </summary>
        private void wizardControl_CancelButtonClick(object sender, EventArgs e)
        {
            if (wizardControl.SelectedTabPage == progressWizardPage)
            {
                if (printBackgroundWorker.IsBusy && checkQueryCancel())
                {
                    DialogResult = DialogResult.Cancel;
                    Close();
                }
            }
            else if (wizardControl.SelectedTabPage == successWizardPage)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void wizardControl_SelectedPageChanging(object sender, TabPageChangingEventArgs e)
        {
            PerformUpdateUI();
        }

        private void wizardControl_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            PerformUpdateUI();

            if (wizardControl.SelectedTabPage == welcomeWizardPage)
            {
                welcomeContent.NotifySelectedPageChanged();
            }
        }

        /// <summary>
        /// Going back from the error page lets the user change the settings and start again; on
        /// other pages this handler does nothing.
        /// </summary>
        private void wizardControl_PreviousButtonClick(object sender, EventArgs e)
        {
            if (wizardControl.SelectedTabPage == errorOccurredWizardPage)
            {
                wizardControl.SelectedTabPage = welcomeWizardPage;
            }
        }

        /// <summary>
        /// The proxy is checked before the progress page appears, because DoWork may have to
        /// download the print module.
        /// </summary>
        private void wizardControl_NextButtonClick(object sender, EventArgs e)
        {
            if (wizardControl.SelectedTabPage == welcomeWizardPage)
            {
                ProxyEnsurer.EnsureProxyConnected("Modul-Download", true);
                wizardControl.SelectedTabPage = progressWizardPage;
                process();
            }

            PerformUpdateUI();
        }

        /// <summary>
        /// The timer interval is 1000 ms, so on the first tick the timer stops itself and the
        /// wizard closes about one second after a successful print.
        /// </summary>
        private void autoClosingTimer_Tick(object sender, EventArgs e)
        {
            autoClosingTimer.Stop();
            Close();
        }

        /// <summary>
        /// Only the welcome page is told about Shown, and only when it is the selected page at that
        /// moment.
        /// </summary>
        private void WebsitePrintingWizardForm_Shown(object sender, EventArgs e)
        {
            if (wizardControl.SelectedTabPage == welcomeWizardPage)
            {
                welcomeContent.NotifyShown();
            }
        }
    }
}
