using NorvoFen.RuntimeBusinessLogic.Upgrading.WebProject;
using NorvoFen.Upgrading.ClientLibrary.Converter.Information;

namespace NorvoFen.Upgrading.ClientLibrary.Converter.Core;

/// <summary>
/// The quick check the programs make before they open a project: must it be converted (upgraded) first?
/// It hands on to the core's version check (<see cref="WebProjectUpgradeController.CheckUpdate"/>: the project's
/// database version and schema, or a project file of the format before the database).
/// </summary>
public static class WebProjectUpgrader
{
    public static NeedConvertResultParameter CheckNeedConvert(NeedConvertInputParameter parameter)
    {
        if (parameter == null) throw new ArgumentNullException(nameof(parameter));
        parameter.LogAction?.Invoke($"Checking whether project „{parameter.ProjectBaseFolderPath}“ needs a conversion (program version {parameter.MainVersion}).");

        var check = WebProjectUpgradeController.CheckUpdate(new WebProjectUpgradeCheckInformation
        {
            WebProjectBaseFolderPath = parameter.ProjectBaseFolderPath,
            GetOnlineCommandUrl = parameter.GetOnlineCommandUrl
        });

        var result = new NeedConvertResultParameter
        {
            NeedConvert = check.NeedUpgrade,
            NeedLegacyConverter = check.NeedLegacyConverter,
            IsMajorVersionUpgrade = check.IsMajorVersionUpgrade
        };
        parameter.LogAction?.Invoke($"Project „{parameter.ProjectBaseFolderPath}“: database version {check.DbVersion}, need conversion {result.NeedConvert}, legacy converter {result.NeedLegacyConverter}, major upgrade {result.IsMajorVersionUpgrade}.");
        return result;
    }
}
