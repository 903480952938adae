using NorvoFen.RuntimeBusinessLogic.DynamicModules;
using NorvoFen.RuntimeBusinessLogic.Layouts.Downloading;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.Downloading;
using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.RuntimeBusinessLogic.Upgrading.WebProject;

/// <summary>What <see cref="WebProjectUpgradeController.CheckUpdate"/> looks at: a project folder (closed).</summary>
public sealed class WebProjectUpgradeCheckInformation
{
    public string? WebProjectBaseFolderPath { get; set; }

    /// <summary>Report an upgrade even when the project is current (it is then done once more).</summary>
    public bool Force { get; set; }

    public ILayoutDownloadProcessImplementer? LayoutDownloader { get; set; }

    public IWidgetDownloadProcessImplementer? WidgetDownloader { get; set; }

    public IDynamicModuleDownloadProcessImplementer? DynamicModuleDownloader { get; set; }

    public Cancelable? Progress { get; set; }

    public Func<string, string>? GetOnlineCommandUrl { get; set; }
}
