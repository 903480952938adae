/*
 * Runs a multi-page export wizard for article groups. Three content controls receive the same
 * page, each fills its lists the first time its tab is shown, and when the export starts all three
 * write into one export information object, which a background worker hands to the exporter.
 * DoUpdateUI sets the buttons for whichever tab is selected. When the worker finishes, the wizard
 * moves to the error tab or the success tab, or closes if the export was canceled. Closing while
 * the worker runs asks the user to confirm and then waits for the worker to end.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraTab;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.ErrorHandling;
using NorvoFen.Main.PageContent.Articles.Styles.Overview;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping.ExportImport;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeGui.MiscControls;
using ZetaShortPaths;

namespace NorvoFen.Main.PageContent.Articles.Grouping;

public partial class ExportArticleGroupWizardForm : DevExpressXtraFormBase
{
    /// <summary>
    /// Tabs whose initial fill has already run. Because a tab is added here after its first fill,
    /// going back to it later does not fill it again.
    /// </summary>
    private readonly List<Control> _initializedTabs = new List<Control>();

    /// <summary>
    /// Written on the worker thread in DoWork and read on the UI thread in RunWorkerCompleted. It
    /// stays unassigned by a run that is canceled or throws.
    /// </summary>
    private ArticleGroupExportResult? _result;

    public ExportArticleGroupWizardForm()
    {
        InitializeComponent();

        // Skipped in the designer. Any content control that reports a change triggers a full UI
        // refresh, so Next enablement follows the user's input.
        if (!DesignModeHelper.IsDesignMode)
        {
            welcomeWizardContent.NeedUpdateUI += (sender, args) => { PerformUpdateUI(null); };
            attributesWizardContent.NeedUpdateUI += (sender, args) => { PerformUpdateUI(null); };
            saveWizardContent.NeedUpdateUI += (sender, args) => { PerformUpdateUI(null); };
        }
    }

    /// <summary>
    /// The same page object goes to all three controls. The ! only silences the nullable warning,
    /// so an unknown ID passes null on to them.
    /// </summary>
    public void Initialize(int pageID)
    {
        WebPage page = MainHost.Instance.Project.PageManager.GetPageByID(pageID)!;
        welcomeWizardContent.Initialize(page);
        attributesWizardContent.Initialize(page);
        saveWizardContent.Initialize(page);
    }

    /// <summary>
    /// ResetButtons restores the defaults first, so each branch only sets what differs; the
    /// attributes tab keeps the defaults unchanged. An unknown tab throws, so a new tab also needs
    /// a branch here and in InitiallyFillLists.
    /// </summary>
    public override void DoUpdateUI(UpdateUIInformation information)
    {
        if (information.CanDoUpdateUI(UuiController))
        {
            base.DoUpdateUI(information);
            wizardControl.ResetButtons();

            wizardTopPanel.Visible = wizardControl.SelectedTabPage.WantShowTopWizardPanel();

            if (wizardControl.SelectedTabPage == welcomeWizardPage)
            {
                wizardControl.PreviousButton.Visible = false;
                wizardControl.NextButton.Enabled = welcomeWizardContent.CanNext();
            }
            else if (wizardControl.SelectedTabPage == selectPageAttributesWizardPage)
            {
            }
            else if (wizardControl.SelectedTabPage == saveWizardPage)
            {
                // On the options tab, Next becomes the start button; clicking it starts the export
                // in NextButtonClick.
                wizardControl.NextButton.Text = Resources.Str_UIHelper_ButtonStartStopTextStart;

                wizardControl.NextButton.Enabled = saveWizardContent.CanNext();
            }
            else if (wizardControl.SelectedTabPage == progressWizardPage)
            {
                wizardControl.PreviousButton.Visible = false;
                wizardControl.NextButton.Visible = false;
            }
            else if (wizardControl.SelectedTabPage == errorOccurredWizardPage)
            {
                // Previous stays visible so the user can return to the options (see
                // PreviousButtonClick).
                wizardControl.NextButton.Enabled = false;
            }
            else if (wizardControl.SelectedTabPage == successWizardPage)
            {
                wizardControl.PreviousButton.Visible = false;
                wizardControl.NextButton.Visible = false;

                // Only the cancel button remains; it is relabeled as close, and clicking it ends
                // the dialog with OK.
                wizardControl.CancelButton.Text = Resources.Close;
            }
            else
            {
                throw new ArgumentException();
            }
        }
    }

    /// <summary>
    /// Fills only the currently selected tab and then records it as done; the base fill always runs
    /// first.
    /// </summary>
    protected override async Task InitiallyFillLists()
    {
        await base.InitiallyFillLists();

        if (_initializedTabs.Contains(wizardControl.SelectedTabPage!))
        {
            return;
        }

        if (wizardControl.SelectedTabPage == welcomeWizardPage)
        {
            welcomeWizardContent.InitiallyFillLists();
        }
        else if (wizardControl.SelectedTabPage == selectPageAttributesWizardPage)
        {
            attributesWizardContent.InitiallyFillLists();
        }
        else if (wizardControl.SelectedTabPage == saveWizardPage)
        {
            saveWizardContent.InitiallyFillLists();
        }
        else if (wizardControl.SelectedTabPage == progressWizardPage ||
                 wizardControl.SelectedTabPage == errorOccurredWizardPage ||
                 wizardControl.SelectedTabPage == successWizardPage)
        {
        }
        else
        {
            throw new ArgumentException();
        }

        // Progress, error and success tabs are recorded too, even though nothing is filled for
        // them.
        _initializedTabs.Add(wizardControl.SelectedTabPage!);
    }

    #region Event Handler

    /// <summary>
    /// async void, so exceptions are caught and reported here instead of escaping to the message
    /// loop. The order is: fill the first tab's lists, then fill the controls, then refresh the
    /// buttons.
    /// </summary>
    private async void ExportArticleGroupWizardForm_Load(object sender, EventArgs e)
    {
        try
        {
            if (!DesignModeHelper.IsDesignMode)
            {
                CenterToParent();

                await InitiallyFillLists();
                await FillItemToControls();

                PerformUpdateUI(null);
            }
        }
        catch (Exception ex)
        {
            MainHost.Instance.NotifyAboutException(ex);
        }
    }

    private void ExportArticleGroupWizardForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        // Only a user close or an unspecified close reason prompts. Any other reason skips the
        // prompt but still waits for the worker below.
        if (exportBackgroundWorker.IsBusy &&
            e.CloseReason is CloseReason.None or CloseReason.UserClosing)
        {
            if (!checkQueryCancel())
            {
                e.Cancel = true;
                return;
            }
        }

        // Also reached after a confirmed cancel: CancelAsync only requests the stop, so the form
        // waits for the worker to actually finish.
        waitUntilExportBackgroundWorkerFinished();
        autoClosingTimer.Stop();
        // Only the success tab's close button sets OK before closing. Every other path, including
        // the auto-close timer, ends as Cancel.
        if (DialogResult != DialogResult.OK)
        {
            DialogResult = DialogResult.Cancel;
        }
    }

    /// <summary>
    /// IsBusy clears only once the worker's completion is posted back to this UI thread. Without
    /// DoEvents this loop would not end; each pass waits about one second.
    /// </summary>
    private void waitUntilExportBackgroundWorkerFinished()
    {
        while (exportBackgroundWorker.IsBusy)
        {
            System.Threading.Thread.Sleep(0);
            System.Threading.Thread.Sleep(1000);
            Application.DoEvents();
        }
    }

    /// <summary>
    /// Defaults to No. Yes only requests cancellation of a running worker and returns true without
    /// waiting for it.
    /// </summary>
    private bool checkQueryCancel()
    {
        if (MainHost.Instance.MessageBoxShow(this,
                Resources.ConfirmCancel, NorvoFen.RuntimeBase.Configuration.RuntimeBaseConfiguration.ApplicationTitle,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
        {
            checkStopBackgroundWorker();
            return true;
        }
        else
        {
            return false;
        }
    }

    private void checkStopBackgroundWorker()
    {
        if (exportBackgroundWorker.IsBusy)
        {
            exportBackgroundWorker.CancelAsync();
        }
    }

    /// <summary>
    /// The welcome, attributes and options controls write their parts into the object in that
    /// order. The worker then receives it as its argument.
    /// </summary>
    private void process()
    {
        progressControl.ShowProgressBar();

        var infos = new ArticleGroupExportInformation
        {
        };

        welcomeWizardContent.FillInfos(infos);
        attributesWizardContent.FillInfos(infos);
        saveWizardContent.FillInfos(infos);

        exportBackgroundWorker.RunWorkerAsync(infos);

        PerformUpdateUI(null);
    }

    private static WebProject webProject => MainHost.Instance.Project;

    /// <summary>
    /// Runs on the worker thread. The culture is applied before any export work starts.
    /// </summary>
    private void exportBackgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
    {
        MainHost.Instance.ApplyCulture();

        try
        {
            var infos = (ArticleGroupExportInformation)e.Argument!;

            // Passing the worker's cancelable lets CancelAsync reach the exporter. Cancellation
            // exceptions, whether caught directly or recognized by CancelHelper, set e.Cancel, so
            // completion sees Cancelled rather than Error; any other exception is rethrown and
            // arrives as e.Error.
            infos.Cancelable = exportBackgroundWorker.GetCancelable();
            infos.Project = webProject!;

            _result = ArticleGroupExporter.Export(infos);

            // The style caches are cleared only after a successful export.
            ArticleStylesForm.ClearCaches(true);
        }
        catch (OperationCanceledException)
        {
            e.Cancel = true;
        }
        catch (Exception ex)
        {
            if (CommonInterfaces.CancelHelper.IsOperationCanceledException(ex))
            {
                e.Cancel = true;
            }
            else
            {
                throw;
            }
        }
        finally
        {
            // Runs on success, cancellation and failure alike.
            MainHost.Instance.PreviewWebServer.ClearUrlRewrites();
        }
    }

    private void exportBackgroundWorker_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
    {
    }

    /// <summary>
    /// Checked in order: a cancelled run or a cancellation error closes with Cancel; any other
    /// error shows the error tab; otherwise the success tab is shown.
    /// </summary>
    private void exportBackgroundWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
    {
        if (e.Cancelled)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        else if (CommonInterfaces.CancelHelper.IsOperationCanceledException(e.Error))
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        else if (e.Error != null)
        {
            errorOccurredInsideWizardUserControl1.SetError(e.Error);

            wizardControl.SelectedTabPage = errorOccurredWizardPage;
            PerformUpdateUI(null);
        }
        else
        {
            // A null result or null message list counts as no warnings. With three messages, the
            // text is the header line, a blank line, then one line per message.
            if (_result?.Messages?.Length > 0)
            {
                string message =
                    $"Mit Warnungen exportiert:{Environment.NewLine}{Environment.NewLine}" + string.Join(Environment.NewLine, _result.Messages);

                WizardSuccessUserControlSimple.PutInto(successWizardPage, message);
            }
            else
            {
                WizardSuccessUserControlSimple.PutInto(successWizardPage, "Erfolgreich exportiert");
            }

            wizardControl.SelectedTabPage = successWizardPage;
            PerformUpdateUI(null);

            // Bei Erfolg Ordner im Dateimanager öffnen
            if (_result?.SavedAsFolderPath != null && ZspSafeFileOperations.SafeDirectoryExists(_result.SavedAsFolderPath))
            {
                // Opens the folder and starts the 1000 ms timer, which closes the form after about
                // a second.
                MainHost.Instance.ShellExecute(_result.SavedAsFolderPath);
                autoClosingTimer.Start();
            }
        }
    }

    /// <summary>
    /// On the progress tab, this closes only while the worker is busy and the user confirms. On the
    /// success tab it closes with OK; other tabs do nothing here.
    /// </summary>
    private void wizardControl_CancelButtonClick(object? sender, EventArgs e)
    {
        if (wizardControl.SelectedTabPage == progressWizardPage)
        {
            if (exportBackgroundWorker.IsBusy)
            {
                if (checkQueryCancel())
                {
                    DialogResult = DialogResult.Cancel;
                    Close();
                }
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
        PerformUpdateUI(null);
    }

    /// <summary>
    /// Refreshes the buttons before filling the lists. The options control is notified every time
    /// its tab is selected, not just the first time.
    /// </summary>
    private async void wizardControl_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
    {
        try
        {
            PerformUpdateUI(null);
            await InitiallyFillLists();

            if (wizardControl.SelectedTabPage != welcomeWizardPage)
            {
                if (wizardControl.SelectedTabPage == selectPageAttributesWizardPage)
                {
                }
                else if (wizardControl.SelectedTabPage == saveWizardPage)
                {
                    saveWizardContent.NotifySelectedPageChanged();
                }
            }
        }
        catch (Exception ex)
        {
            MainHost.Instance.NotifyAboutException(ex);
        }
    }

    private void wizardControl_PreviousButtonClick(object? sender, EventArgs e)
    {
        // Going back from the error tab skips the progress tab and returns straight to the
        // options.
        if (wizardControl.SelectedTabPage == errorOccurredWizardPage)
        {
            wizardControl.SelectedTabPage = saveWizardPage;
        }
    }

    private void wizardControl_NextButtonClick(object? sender, EventArgs e)
    {
        // Switches to the progress tab before starting, so the refresh hides Next and the export
        // cannot be started twice.
        if (wizardControl.SelectedTabPage == saveWizardPage)
        {
            wizardControl.SelectedTabPage = progressWizardPage;
            process();
        }

        PerformUpdateUI(null);
    }

    private void autoClosingTimer_Tick(object sender, EventArgs e)
    {
        // Stopped first so the timer fires only once.
        autoClosingTimer.Stop();
        Close();
    }

    #endregion
}
