using System.Threading.Tasks;
using System.Windows.Forms;
using Blazored.Modal.Services;
using NorvoFen.ExtendedControls.Core.Skinning.CustomMisc;
using NorvoFen.Main.NativeDialogs;
using NorvoFen.Main.Websites.UI.Creation;
using NorvoFen.Main.Websites.UI.Importing;
using ZetaShortPaths;

namespace NorvoFen.Main.Shell.UI.Main;

#nullable enable

/// <summary>
/// The website commands of the main page: create a new website, import one, open one from a folder;
/// each ends with the website loaded into the main window.
/// </summary>
public partial class MainIndex
{
    public async Task ShowWebsiteCreateDialog()
    {
        var result = await Modal.ShowWebsiteCreateWizardComponent(loadProjectFromWizard);
        if (!result.Cancelled && result.Data is WebsiteCreateWizardComponentResult { Result: not null } created)
        {
            await LoadProject(Context.MainForm, created.Result.ProjectFileOrFolderPath);
        }
    }

    public async Task DoImportWebsite()
    {
        var result = await Modal.ShowWebsiteImportWizardComponent(loadProjectFromWizard);
        if (result.Data is WebsiteImportWizardComponentResult { WantOpen: true, Result.ProjectFileOrFolderPath: not null } imported)
        {
            await LoadProject(Context.MainForm, imported.Result.ProjectFileOrFolderPath);
        }
    }

    /// <summary>
    /// Asks for the folder of a website project and loads it.
    /// </summary>
    public async Task DoOpenWebsiteWithFileOpenDialog()
    {
        var selector = new FolderSelector(Context.MainForm, null);
        if (selector.ShowDialog() != DialogResult.OK || selector.FolderPath == null) return;

        await LoadProject(Context.MainForm, new ZspFileOrDirectoryInfo(selector.FolderPath.FullName));
    }

    private Task<bool> loadProjectFromWizard(IWin32Window owner, ZspFileOrDirectoryInfo fileOrFolderPath, MyOverlayFormHolder overlayFormHolder) =>
        LoadProject(Context.MainForm, fileOrFolderPath);
}
