/*
 * Runs a branch content export chosen in a dialog as a background job with a progress window, then
 * shows the result in the shell. The dialog supplies the export information that the worker
 * closure captures, and the same object later gives the destination path to open.
 */
using DevExpress.XtraEditors;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.Branches;
using NorvoFen.RuntimeGui.Progress;

namespace NorvoFen.Main.Project.Import;

internal static class ExportContentController
{
    #region Public Methods

    public static void Export(Control owner)
    {
        using ExportContentForm form = new();
        // Any result other than OK, such as Cancel or closing the window, ends here and nothing is
        // exported.
        if (form.ShowDialog(owner) != DialogResult.OK)
            return;

        BranchContentExportInformation exportInformation = form.GetExportInformation();

        BackgroundWorkerLongProgressGuiParameters parameters = new();
        parameters.CancellationMode = BackgroundWorkerLongProgressCancellationMode.CheckCancellationPendingAndCurrentBlockingAction;
        parameters.OwnerForm = owner;
        parameters.Worker = (_, _) =>
        {
            // The culture is applied inside the worker delegate, so the export uses the
            // application's culture on whatever thread runs it.
            MainHost.Instance.ApplyCulture();
            BranchContentExportController.Export(exportInformation);
            return Task.CompletedTask;
        };

        using (BackgroundWorkerLongProgressGui backgroundGui = new(parameters))
        {
        }

        // A single file is selected in Explorer; otherwise its parent folder is opened, or an
        // empty string is passed when there is no parent directory.
        if (exportInformation.ExportAsSingleFile)
            ShellExecuteHelper.OpenExplorerAndSelectFile(exportInformation.GetDestinationFilePathIntelligent());
        else
            MainHost.Instance.ShellExecute(exportInformation.GetDestinationFilePathIntelligent().Directory?.FullName ?? string.Empty);
    }

    #endregion
}
