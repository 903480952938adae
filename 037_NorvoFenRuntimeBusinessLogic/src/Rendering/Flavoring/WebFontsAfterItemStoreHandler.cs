using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Usage;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;

/// <summary>
/// After a layout item was stored in the editor: when the web fonts the project uses (with the ones tried in the
/// editor) changed, the pages of <see cref="StoreInformation"/>'s outputs load other fonts and are marked to be built again.
/// </summary>
public sealed class WebFontsAfterItemStoreHandler
{
    private readonly WebProject _project;

    public WebFontsAfterItemStoreHandler(WebProject project, StoreInformation storeInformation)
    {
        _project = project ?? throw new ArgumentNullException(nameof(project));
        StoreInformation = storeInformation ?? StoreInformation.All;
    }

    public StoreInformation StoreInformation { get; }

    /// <summary>True when the fonts changed and the pages were marked.</summary>
    public bool CheckHandle() => new FontsUsageController(_project).CheckNotifyPossibleWebFontsChanged();
}
