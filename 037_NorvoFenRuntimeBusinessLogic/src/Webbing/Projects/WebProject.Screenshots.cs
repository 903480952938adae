using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Screenshots;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

public partial class WebProject
{
    /// <summary>The wish for a picture of this project's website; null when none is kept (see <see cref="WebProjectScreenshotHelper"/>).</summary>
    public WantScreenshotOptions? GetWantScreenshot() => WebProjectScreenshotHelper.GetWantScreenshot(BaseFolderPath);

    public void SetWantScreenshot(WantScreenshotOptions options) =>
        WebProjectScreenshotHelper.SetWantScreenshot(BaseFolderPath ?? throw notLoaded(), options);

    public void SetWantNoScreenshot() =>
        WebProjectScreenshotHelper.SetWantNoScreenshot(BaseFolderPath ?? throw notLoaded());
}
