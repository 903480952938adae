using NorvoFen.RuntimeBusinessLogic.Upgrading.Core;
using NorvoFen.RuntimeBusinessLogic.Upgrading.WebProject;

namespace NorvoFen.RuntimeApp.Upgrading
{
    /// <summary>
    /// The upgrade of a project in the current format, run in the program itself (the linked converter
    /// runtime, <see cref="WebProjectUpgrader"/>); a project of the format before the project database
    /// goes to the external module (<see cref="WebProjectUpgradeController.PerformUpgradeThroughExternalUpgradeProcessInDynamicModule"/>).
    /// </summary>
    public static class WebProjectNewUpgradeController
    {
        public static WebProjectUpgradePerformResult PerformUpgradeWithLinkedNewConverterRuntime(
            WebProjectUpgradePerformInformation information,
            WebProjectNewUpgradeControllerAdditionalInformation? additionalInformation)
        {
            if (information == null) throw new ArgumentNullException(nameof(information));
            return WebProjectUpgrader.Upgrade(
                information,
                additionalInformation?.GlobalFolderEnvironment ?? information.BackupEnvironment as RuntimeBusinessLogic.FolderStorages.IGlobalFolderEnvironment,
                additionalInformation?.QuickLoadWebProjectReadOnlyFunc);
        }
    }
}
