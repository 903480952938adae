using NorvoFen.RuntimeBusinessLogic.Upgrading.WebProject;
using NorvoFen.Upgrading.ClientLibrary.Converter.Information;

namespace NorvoFen.Upgrading.ClientLibrary.Converter.Core;

/// <summary>
/// The quick check of the upgrade module's client, on the folder only (the project is not loaded): a project in
/// the format before the project database, or of an earlier major version, must be converted before it is
/// loaded (<see cref="WebProjectUpgradeController.CheckUpdate"/>). A folder that is no project needs nothing.
/// </summary>
public static class WebProjectUpgrader
{
    public static NeedConvertResultParameter CheckNeedConvert(NeedConvertInputParameter parameter)
    {
        if (parameter == null) throw new ArgumentNullException(nameof(parameter));
        var result = new NeedConvertResultParameter();
        if (string.IsNullOrWhiteSpace(parameter.ProjectBaseFolderPath) || !Directory.Exists(parameter.ProjectBaseFolderPath))
        {
            parameter.LogAction?.Invoke($"Kein Projektordner: „{parameter.ProjectBaseFolderPath}“.");
            return result;
        }

        WebProjectUpgradeCheckResult check;
        try
        {
            check = WebProjectUpgradeController.CheckUpdate(new WebProjectUpgradeCheckInformation
            {
                WebProjectBaseFolderPath = parameter.ProjectBaseFolderPath,
                GetOnlineCommandUrl = parameter.GetOnlineCommandUrl,
            });
        }
        catch (InvalidOperationException x)
        {
            parameter.LogAction?.Invoke(x.Message);
            return result;
        }

        result.NeedLegacyConverter = check.NeedLegacyConverter;
        result.IsMajorVersionUpgrade = check.IsMajorVersionUpgrade;
        result.MajorUpgradeFromVersion = check.MajorUpgradeFromVersion;
        result.NeedConvert = check.AllowUpgrade && (check.NeedLegacyConverter || check.IsMajorVersionUpgrade);
        parameter.LogAction?.Invoke(
            $"Projekt „{check.ProjectBasePath}“: Datenbankversion {check.DbVersion}, Programm {parameter.MainVersion} ({WebProjectUpgradeController.CurrentDbVersion}); " +
            $"Konvertierung {(result.NeedConvert ? "nötig" : "nicht nötig")}{(check.NeedLegacyConverter ? " (altes Format)" : string.Empty)}.");
        return result;
    }
}
