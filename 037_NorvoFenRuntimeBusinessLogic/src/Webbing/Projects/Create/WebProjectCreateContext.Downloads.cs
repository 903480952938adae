using NorvoFen.RuntimeBusinessLogic.Layouts.Downloading;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.Downloading;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Create;

/// <summary>What the host hands to the creation of a project for the modules, layouts and widgets it loads on demand.</summary>
public sealed partial class WebProjectCreateContext
{
    /// <summary>Makes sure the upgrade module is there and returns its program file.</summary>
    public Func<string>? UpgradeModuleDownloader { get; set; }

    public ILayoutDownloadProcessImplementer? LayoutDownloader { get; set; }

    public IWidgetDownloadProcessImplementer? WidgetDownloader { get; set; }

    /// <summary>The window that owns the dialogs of the creation.</summary>
    public IntPtr ParentWindowHandle { get; set; }
}
