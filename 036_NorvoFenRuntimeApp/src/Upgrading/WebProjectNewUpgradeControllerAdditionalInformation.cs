using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Publishing.Testing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeApp.Upgrading
{
    /// <summary>What the program's host adds to an upgrade with the linked converter runtime.</summary>
    public sealed class WebProjectNewUpgradeControllerAdditionalInformation
    {
        public IGlobalFolderEnvironment? GlobalFolderEnvironment { get; set; }

        public IPhpCheckEnvironment? PhpCheckEnvironment { get; set; }

        /// <summary>Loads the project read-only (for the backup made before the upgrade).</summary>
        public Func<string, WebProject>? QuickLoadWebProjectReadOnlyFunc { get; set; }
    }
}
