/*
 * Opens the shop dashboard or the stock management page in the browser after signing in to the
 * shop server. Authentication runs on a background thread while a loading panel is shown. A failed
 * sign-in shows an information message box, and a cancelled or empty result ends silently.
 * Otherwise the URL for the chosen mode is opened through the host's shell. The
 * loadingPanelVisible flag lets the finally block hide the panel when an exception escapes before
 * the normal Hide call.
 */
using Blazored.Modal.Services;
using CurrieTechnologies.Razor.SweetAlert2;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Common.IO;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.UI.MessageBoxes;
using NorvoFen.RuntimeBase.Configuration;

namespace NorvoFen.Main.Shop.UI.Dashboard;

public static class ShopDashboardComponentHelper
{
    public static async Task ShowShopDashboardAsync(
        this IModalService modal,
        IAsyncSweetAlertService swal,
        ShopDashboardShower.Mode mode)
    {
        // Set to true only after Show has completed, so the finally block never hides a panel that
        // was not shown.
        bool loadingPanelVisible = false;

        try
        {
            await Shell.UI.Main.BusinessLogic.LoadingPanelShowHideGuard.Show("Anmelden am Server…");
            loadingPanelVisible = true;

            // Yielding first returns control to the caller before the blocking work starts.
            await Task.Yield();

            // Authenticate is synchronous, so it runs through Task.Run. Exceptions from its try
            // block come back inside the result instead of being thrown here.
            ShopDashboardAuthenticationResult authenticationResult = await Task.Run(() => ShopDashboardShower.Authenticate());
            
            await Shell.UI.Main.BusinessLogic.LoadingPanelShowHideGuard.Hide();
            loadingPanelVisible = false;

            if (authenticationResult.WasCancelled)
            {
                return;
            }

            // No token and no exception means the backend returned no authentication model, so
            // nothing is shown.
            if (authenticationResult.Token is null && authenticationResult.Exception is null)
            {
                return;
            }

            if (authenticationResult.Exception is not null)
            {
                await modal.ShowMessageBox(
                    swal,
                    new MessageBoxComponentInformation
                    {
                        Caption = RuntimeBaseConfiguration.ApplicationTitle,
                        Text = ShopDashboardShower.GetUnavailableText(mode),
                        Buttons = MessageBoxButtons.OK,
                        Icon = MessageBoxIcon.Information,
                        DefaultButton = MessageBoxDefaultButton.Button1,
                    });

                return;
            }

            // GetUrl can yield null when the token carries no URL for this mode, and the
            // whitespace check then skips opening anything.
            string url = ShopDashboardShower.GetUrl(mode, authenticationResult.Token);
            if (!string.IsNullOrWhiteSpace(url))
            {
                MainHost.Instance.ShellExecute(url);
            }
        }
        finally
        {
            if (loadingPanelVisible)
            {
                await Shell.UI.Main.BusinessLogic.LoadingPanelShowHideGuard.Hide();
            }
        }
    }
}
