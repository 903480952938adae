using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBase.Configuration;

namespace NorvoFen.Main.Shop.UI.Dashboard;

public static partial class ShopDashboardShower
{
    /// <summary>
    /// Opens the shop's online dashboard (or its stock management) from a WinForms window: signs in
    /// to the shop's server and opens the address in the browser. A failed sign-in tells that the
    /// dashboard is there only after publishing; a cancelled one or one without a token does nothing.
    /// </summary>
    public static void ShowDashboard(Mode mode, IWin32Window? owner)
    {
        ShopDashboardAuthenticationResult authenticationResult;
        using (new WaitCursor())
        {
            authenticationResult = Authenticate();
        }

        if (authenticationResult.WasCancelled || (authenticationResult.Token is null && authenticationResult.Exception is null))
        {
            return;
        }

        if (authenticationResult.Exception is not null)
        {
            MainHost.Instance.MessageBoxShow(new MyMessageBoxInformation
            {
                Owner = owner,
                Text = GetUnavailableText(mode),
                Caption = RuntimeBaseConfiguration.ApplicationTitle,
                Buttons = MessageBoxButtons.OK,
                Icon = MessageBoxIcon.Information,
            });
            return;
        }

        string url = GetUrl(mode, authenticationResult.Token);
        if (!string.IsNullOrWhiteSpace(url))
        {
            MainHost.Instance.ShellExecute(url);
        }
    }
}
