using System;
using System.Threading.Tasks;
using Blazored.Modal.Services;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Layout.LayoutDesigner.UI.Workspace;
using NorvoFen.Main.Shell.MainWindow;
using NorvoFen.Main.Shell.MainWindow.WebViewScriptCommunication.Models;
using NorvoFen.Main.Shell.UI.Main;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.Layout.LayoutDesigner.Main.Form;

/// <summary>
/// Configuring a project's layout in the layout designer (the workspace dialog of the main page),
/// and bringing a changed layout's template files into the project.
/// </summary>
public static class LayoutEditingUIController
{
    /// <summary>
    /// Opens the layout designer for the project's layout (with the category of
    /// <paramref name="information"/> selected). The designer stores the chosen layout and variant
    /// in the project; after a save the template files are applied and the current page rebuilt.
    /// </summary>
    public static async Task ConfigureLayoutHybrid(
        IModalService modal,
        WebProject project,
        LayoutConfigurationInformation? information,
        MainShellForm? owner,
        Func<Task>? hideOpeningFeedback = null)
    {
        var result = await modal.ShowLayoutDesignerWorkspaceComponent(new LayoutDesignerWorkspaceComponentParameters
        {
            WebProject = project,
            Layout = project.GetLayout(false),
            InitialCategory = information?.InitialCategory,
            HideOpeningFeedbackAsync = hideOpeningFeedback
        });

        if (result?.WasSaved == true)
        {
            HighLevelApplyTemplateModificationsToWebProject(project, false, "Layout wurde im Layout-Designer gespeichert.");
            owner?.PerformUpdateUI(null);
        }
    }

    /// <summary>The same, started outside the main page (its dialog opens after the current UI work).</summary>
    public static void ConfigureLayout(WebProject project, LayoutConfigurationInformation? information = null)
    {
        MainHost.Instance.IdleQueueProcessor.AddAsync("Layout.", async () =>
        {
            var mainForm = MainHost.Instance.ApplicationContext?.MainForm;
            if (mainForm == null) return;

            await mainForm.Context.Communication.OnAsyncActionMessageFromWinForms.InvokeAsync(
                new AsyncActionMessageFromWinFormsModel
                {
                    Description = "Layout.",
                    Action = async (MainIndex main) => await ConfigureLayoutHybrid(main.Modal, project, information, mainForm)
                });
        });
    }

    /// <summary>
    /// Copies the layout's template files into the project again (all assets too with
    /// <paramref name="allAssetsToo"/>), then rebuilds the current page in the preview.
    /// </summary>
    public static void HighLevelApplyTemplateModificationsToWebProject(WebProject project, bool allAssetsToo, string reason)
    {
        LayoutController.HighLevelForceAllTemplateAssetsCopied(project, true, allAssetsToo, reason);

        UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(
            AppCommandTypes.BuildWebsiteCurrentPage,
            new UICommandArgs()
                .SetValue("outputFlavor", OutputFlavor.Preview)
                .SetValue("withResources", true));
    }
}
