/*
 * Opens the manual updating modal and keeps the start button from running two checks at once. In
 * automatic smoke mode it skips the manual modal and shows the automatic result component with a
 * canned result. Otherwise the modal is shown inside ModalRefCountGuard. The button sets
 * Context.Updating.IsRunning for the whole modal lifetime and clears it in finally.
 */
using System;
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.Program.AutomaticBackgroundUpdating;
using NorvoFen.Main.Program.ManualUpdating.Logic;
using NorvoFen.Main.UI.Modals;

namespace NorvoFen.Main.Program.ManualUpdating;

public static class ManualUpdatingComponentHelper
{
    #region ShowUpdatingComponent
    public static async Task<ModalResult> ShowUpdatingComponent(this IModalService modal)
    {
        if (ProgramUpdateSmokeFixture.Automatic)
        {
            ProgramUpdateSmokeFixture.RecordResourceCheck();
            return await modal.ShowAutomaticUpdatingResultComponent(ProgramUpdateSmokeFixture.CreateResult());
        }

        // The modal's result is awaited inside the guard, so the guarded section lasts until the
        // modal closes.
        return await ModalRefCountGuard.GuardCallAsync(async () =>
        {
            var options = new ModalOptions
            {
                UseCustomLayout = true
            };

            var parameters = new ModalParameters();
            var modalresult = modal.Show<ManualUpdatingComponent>(string.Empty, parameters, options);

            var result = await modalresult.Result;
            return result;
        });
    }
    #endregion ShowUpdatingComponent
}

public partial class ManualUpdatingStartButtonComponent
{
    async Task CheckForUpdates()
    {
        // A second click while a check runs only shows a toast.
        if (this.Context.Updating.IsRunning)
        {
            this.Toast.ShowInfo("Die Update-Prüfung läuft bereits.");
            return;
        }

        LogAndTraceHelper.LogInfo("Starte manuelle Update-Prüfung.");
        this.Context.Updating.IsRunning = true;
        try
        {
        await this.Modal.ShowUpdatingComponent();
        }
        finally
        {
            // Clearing the flag in finally keeps the button usable even if the modal throws.
            this.Context.Updating.IsRunning = false;
            LogAndTraceHelper.LogInfo("Beende manuelle Update-Prüfung.");
        }
    }

}
