/*
 * Lets the user import pages from an external web project as a new project folder through a modal
 * wizard, then refreshes the page tree. Before the wizard opens, the license feature check on the
 * number of project folders runs, unless UI test mode carries a true ignore flag. An edit access
 * ticket is then taken on the first visible project folder. After the wizard closes, a confirmed
 * result whose data asks for a refresh queues an idle task. That task either refills the tree held
 * here or, when no tree was given, raises the owner's reload event.
 */
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using System.Threading.Tasks;
using NorvoFen.LicensingV17;
using Blazored.Modal.Services;
using NorvoFen.Main.UI.Helper;
using NorvoFen.RuntimeBase.App;
using NorvoFen.CommonInterfaces;

namespace NorvoFen.Main.Pages.UI.Operations.Page.Import;

internal sealed class MainTreeImportPagesController
{
    private readonly MainFormContext owner;
    /// <summary>
    /// May be null; the refresh task then falls back to the owner's reload-page-tree event.
    /// </summary>
    private readonly PageTree pageTree;
    private readonly IModalService modal;

    public MainTreeImportPagesController(MainFormContext owner, PageTree pageTree, IModalService modal)
    {
        this.owner = owner;
        this.pageTree = pageTree;
        this.modal = modal;
    }

    public async Task ImportPagesFromWebProject()
    {
        if (!wantsUiTestIgnoreProjectFolderLicenseLimit())
        {
            LicenseManager.Instance.CheckFeatureLimit(FeatureTypes.NumberOfProjectFolders);
        }

        WebPage projectFolder = MainHost.Instance.Project.PageManager.GetFirstProjectFolder(PageActiveMode.DontCare, PageVisibleMode.Visible);
        // The using declaration keeps the ticket alive across the awaited wizard, so it is
        // released only when the method ends.
        using var ticket = MainHost.Instance.Project.AccessControlCentral.Check(AccessOperation.Edit, projectFolder);

        ModalResult result = await WebProjectImportWizardComponentHelper.ShowWebProjectImportWizardComponent(modal);
        WebProjectImportWizardComponentResult data = BlazoredModalExtensions.GetData<WebProjectImportWizardComponentResult>(result);
        // Because data is read through ?., a result without data simply skips the refresh.
        if (result.Confirmed == true && data?.WantRefreshPageTree == true)
        {
            // Queued rather than awaited, so the tree reload runs later on the idle queue instead
            // of inside this call.
            MainHost.Instance.IdleQueueProcessor.AddAsync("Baum nach Import von in externem Projekt als neuen Projektordner vollständig aktualisieren.", async () =>
            {
                if (pageTree != null)
                {
                    await pageTree.CheckFill(true);
                }
                else
                {
                    owner.Communication.OnNeedReloadPageTree.Raise(this, System.EventArgs.Empty);
                }
            });
        }

        await Task.CompletedTask;
    }

    /// <summary>
    /// True only in UI test mode when a command-line value parses as boolean true, e.g. "True"
    /// gives true while "yes" or a missing value gives false; the first key wins whenever it is
    /// present, even if blank.
    /// </summary>
    private static bool wantsUiTestIgnoreProjectFolderLicenseLimit()
    {
        if (!ProducerCommandLineInfo.Current.WantUiTestMode)
        {
            return false;
        }

        string rawValue = ProducerCommandLineInfo.Current.GetValue("uitest-ignore-project-folder-license-limit") ?? ProducerCommandLineInfo.Current.GetValue("uitest-ignore-limit-project-folders");
        return !string.IsNullOrWhiteSpace(rawValue) && bool.TryParse(rawValue, out bool result) && result;
    }
}
