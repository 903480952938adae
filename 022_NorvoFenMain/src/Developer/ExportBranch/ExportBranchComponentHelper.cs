/*
 * Extension method that shows ExportBranchComponent as a custom-layout modal for the given project
 * inside ModalRefCountGuard and waits for the modal's result.
 */
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.Developer.ExportBranch;

public static class ExportBranchComponentHelper
{
    public static async Task<ExportBranchComponentResult> ShowExportBranchComponent(this IModalService modal, WebProject webProject)
    {
        ModalResult modalResult = await ModalRefCountGuard.GuardCallAsync(async () =>
        {
            ModalOptions options = new ModalOptions
            {
                UseCustomLayout = true
            };
            ModalParameters parameters = new ModalParameters();
            parameters.Add(nameof(ExportBranchComponent.WebProject), webProject);

            IModalReference modalReference = modal.Show<ExportBranchComponent>(string.Empty, parameters, options);
            ModalResult result = await modalReference.Result;
            return result;
        });

        // Returns the component's result data when it is confirmed, and null when it is cancelled
        // or closed.
        return modalResult.Confirmed ? modalResult.GetData<ExportBranchComponentResult>() : null;
    }
}
