using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Usage;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;

/// <summary>
/// After the layout editor closed (its tried fonts removed) or a website was created or imported: when the web fonts
/// the project uses changed, all pages are marked to be built again (<see cref="FontsUsageController"/>).
/// </summary>
public sealed class WebFontsAfterLayoutEditorCloseHandler
{
    private readonly WebProject _project;
    private readonly Cancelable? _cancelable;

    public WebFontsAfterLayoutEditorCloseHandler(WebProject project, Cancelable? cancelable = null)
    {
        _project = project ?? throw new ArgumentNullException(nameof(project));
        _cancelable = cancelable;
    }

    /// <summary>True when the fonts changed and the pages were marked.</summary>
    public bool CheckHandleLayoutEditorClose()
    {
        _cancelable?.CheckThrowCancel();
        return new FontsUsageController(_project).CheckNotifyPossibleWebFontsChanged();
    }

    /// <summary>A new or imported website: its fonts are taken as the known set; its pages are new anyway.</summary>
    public bool CheckHandleNewWebsiteCreatedOrImported()
    {
        _cancelable?.CheckThrowCancel();
        return new FontsUsageController(_project).CheckNotifyPossibleWebFontsChanged(false, true);
    }
}
