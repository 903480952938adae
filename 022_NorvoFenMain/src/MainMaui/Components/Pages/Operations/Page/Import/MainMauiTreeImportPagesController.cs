/*
 * Runs the wizard that imports pages from another web project and then refreshes the page tree.
 * The project feature limit is checked first. An edit access check on the first project folder is
 * then held while the modal wizard is open. Only an OK result queues a full tree fill on the idle
 * queue, and the fill is skipped when no tree was given.
 */
#nullable disable

using NorvoFen.LicensingV17;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.Main.Project.Import;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

using Zeta.VoyagerLibrary.Core.WinForms.Common;

namespace NorvoFen.Main.MainMaui.Components.Pages.Operations.Page.Import
{
    internal sealed class MainMauiTreeImportPagesController
    {
        public MainMauiTreeImportPagesController(MainFormContext owner, PageTree pageTree)
        {
            context = owner;
            tree = pageTree;
        }

        public async Task ImportPagesFromWebProject()
        {
            // Runs before the access check and before the wizard is shown.
            LicenseManager.Instance.CheckFeatureLimit(FeatureTypes.Project);

            var project = MainHost.Instance.Project;
            var firstProjectFolder = project.PageManager.GetFirstProjectFolder(
                default(PageActiveMode), PageVisibleMode.All);

            using (MainHost.Instance.Project.AccessControlCentral.Check(
                AccessOperation.Edit, firstProjectFolder))
            {
                using (var form = new ImportWebProjectSkinnedWizardForm())
                {
                    if (form.ShowDialog(context.MainForm) == DialogResult.OK)
                    {
                        MainHost.Instance.IdleQueueProcessor.AddAsync(
                            "Baum nach Import von in externem Projekt als neuen Projektordner vollständig aktualisieren.",
                            async () =>
                            {
                                if (tree != null)
                                {
                                    // The tree is refilled as a whole rather than updated node by
                                    // node, because the import can add pages anywhere.
                                    await tree.CheckFill();
                                }
                            });
                    }
                }
            }
            // The method awaits nothing else, so this completes the async Task.
            await Task.CompletedTask.ConfigureAwait(false);
        }

        private MainFormContext context;
        private PageTree tree;
    }
}
