using System;
using System.Windows.Forms;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shop.UI.Export;

namespace NorvoFen.Main.Shop;

internal static partial class EditShopController
{
    /// <summary>
    /// Exports all of the shop's local data into a folder the user chooses (from a WinForms menu);
    /// errors are shown, not thrown.
    /// </summary>
    internal static async void ExportFullLocalShop(IWin32Window owner = null)
    {
        try
        {
            await ShopExportComponentHelper.ExportFullLocalShopAsync(owner ?? MainHost.GetIntelligentActiveForm());
        }
        catch (Exception exception)
        {
            MainHost.Instance.NotifyAboutException(exception);
        }
    }

    /// <summary>
    /// Exports the shop's articles and categories into an Excel file the user chooses (from a
    /// WinForms menu); errors are shown, not thrown.
    /// </summary>
    internal static async void ExportExcelData(IWin32Window owner = null)
    {
        try
        {
            await ShopExportComponentHelper.ExportExcelDataAsync(owner ?? MainHost.GetIntelligentActiveForm());
        }
        catch (Exception exception)
        {
            MainHost.Instance.NotifyAboutException(exception);
        }
    }
}
