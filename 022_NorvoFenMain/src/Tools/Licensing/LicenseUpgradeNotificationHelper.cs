/*
 * Offers the user a license upgrade in a two-button information dialog, with OK relabelled as the
 * upgrade choice and Cancel as "not now". Each dialog comes in two forms: an async one shown
 * through the modal and SweetAlert services, and a synchronous fallback shown through
 * MainHost.MessageBoxShow with an owner window. Only the OK result calls
 * ExecuteUpgradeOnlineCommand, which hands an online command key to MainHost. The limit-exceeded
 * variants build their text with FormatLicenseLimitExceededMessage and then reuse the general
 * upgrade dialogs.
 */
using Blazored.Modal.Services;
using CurrieTechnologies.Razor.SweetAlert2;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using NorvoFen.LicensingV17;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.UI.MessageBoxes;

namespace NorvoFen.Main.Tools.Licensing;

[SuppressMessage("ReSharper", "LocalizableElement")]
internal static class LicenseUpgradeNotificationHelper
{
    /// <summary>
    /// Both dialog forms use these two labels, so changing them here changes both.
    /// </summary>
    private const string UpgradeButtonText = "Meine Lizenz jetzt upgraden";
    private const string CancelButtonText = "Jetzt nicht";

    public static async Task ShowUpgradeInformationAsync(IModalService modal, IAsyncSweetAlertService swal, string message)
    {
        var mbci = new MessageBoxComponentInformation
        {
            Caption = "Information",
            Text = message,
            Buttons = MessageBoxButtons.OKCancel,
            Icon = MessageBoxIcon.Information,
        }
        .SetButtonText(DialogResult.OK, UpgradeButtonText)
        .SetButtonText(DialogResult.Cancel, CancelButtonText);

        // The awaited result wraps a DialogResult; closing the dialog or choosing the cancel label
        // does nothing further.
        var result = await MessageBoxComponentHelper.ShowMessageBox(modal, swal, mbci);

        if (result.Result == DialogResult.OK)
        {
            ExecuteUpgradeOnlineCommand();
        }
    }

    public static async Task ShowLicenseLimitExceededAsync(
        IModalService modal,
        IAsyncSweetAlertService swal,
        int limitCount,
        string featureTypeUIName)
    {
        await ShowUpgradeInformationAsync(modal, swal,
            FormatLicenseLimitExceededMessage(limitCount, featureTypeUIName));
    }

    public static void ShowUpgradeInformationFallback(
        IWin32Window owner,
        string message)
    {
        var mbci = new MessageBoxComponentInformation
        {
            Owner = owner,
            Text = message,
            Caption = "Information",
            Buttons = MessageBoxButtons.OKCancel,
            Icon = MessageBoxIcon.Information,
            DefaultButton = MessageBoxDefaultButton.Button1
        }
        .SetButtonText(DialogResult.OK, UpgradeButtonText)
        .SetButtonText(DialogResult.Cancel, CancelButtonText);

        // Blocks until the user answers, unlike the async form.
        var dr = MainHost.Instance.MessageBoxShow(mbci);

        if (dr == DialogResult.OK)
        {
            ExecuteUpgradeOnlineCommand();
        }
    }

    public static void ShowLicenseLimitExceededFallback(IWin32Window owner, int limitCount, string featureTypeUIName)
    {
        ShowUpgradeInformationFallback(owner,
            FormatLicenseLimitExceededMessage(limitCount, featureTypeUIName));
    }

    /// <summary>
    /// For example, 5 and a feature name N give "Maximale Anzahl von 5 N erreicht".
    /// </summary>
    public static string FormatLicenseLimitExceededMessage(int limitCount, string featureTypeUIName)
    {
        return $"Maximale Anzahl von {limitCount} {featureTypeUIName} erreicht";
    }

    public static void ExecuteUpgradeOnlineCommand()
    {
        // A missing current version is treated the same as a freeware version, so both lead to the
        // buy command rather than the upgrade command.
        var buyMode =
            LicenseManager.Instance.CurrentVersion == null ||
            LicenseManager.Instance.CurrentVersion.VersionType == VersionTypes.Freeware;

        var key = buyMode ?
            "buyfromfreewareversion" : 
            "UpgradeLicense";

        MainHost.Instance.ExecuteOnlineCommand(key, null);
    }
}
