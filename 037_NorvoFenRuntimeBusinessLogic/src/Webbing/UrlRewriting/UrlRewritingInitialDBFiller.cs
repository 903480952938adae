using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.UrlRewriting;

/// <summary>
/// The first fill of [PageUrlRewriteInfo] when URL rewriting is switched on: records every page's current
/// address (<see cref="UrlRewritingPageChangeController"/>), once per project.
/// </summary>
public sealed class UrlRewritingInitialDBFiller
{
    private readonly WebProject _project;

    public UrlRewritingInitialDBFiller(WebProject project)
    {
        _project = project ?? throw new ArgumentNullException(nameof(project));
    }

    /// <summary>True as long as the project's addresses were never recorded.</summary>
    public bool MustFill => !UrlRewritingSettings.GetBool(_project, UrlRewritingSettings.InitialDbFillerEverFilledSettingName);

    /// <summary>Records the addresses of all pages unless that was done before; a cancel stops it unfinished (it runs again the next time).</summary>
    public void CheckFill(Cancelable? cancelable)
    {
        if (!MustFill) return;

        var controller = new UrlRewritingPageChangeController(_project);
        foreach (var page in _project.PageManager.GetAllPagesFlat())
        {
            cancelable?.CheckThrowCancel();
            controller.NotifyPageStored(page);
        }

        _project.SettingsDynamic.PersistValue(UrlRewritingSettings.InitialDbFillerEverFilledSettingName, @"true");
    }
}
