using NorvoFen.RuntimeBase.Caching;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Variants;
using NorvoFen.RuntimeBusinessLogic.Persistance;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;

/// <summary>
/// What a scoped search looks in: the host's global folders, the loaded project (null: none) and
/// the current layout and variant (for their own sub-folders).
/// </summary>
public sealed class FolderScopeSearchContext
{
    public FolderScopeSearchContext(
        IGlobalFolderEnvironment? globalFolderEnvironment,
        ICachingEnvironment? cachingEnvironment,
        IPersistanceEnvironment? persistanceEnvironment,
        WebProject? project = null,
        Layout? layout = null,
        LayoutVariant? variant = null)
    {
        GlobalFolderEnvironment = globalFolderEnvironment;
        CachingEnvironment = cachingEnvironment;
        PersistanceEnvironment = persistanceEnvironment;
        Project = project;
        Layout = layout;
        Variant = variant;
    }

    public IGlobalFolderEnvironment? GlobalFolderEnvironment { get; }

    public ICachingEnvironment? CachingEnvironment { get; }

    public IPersistanceEnvironment? PersistanceEnvironment { get; }

    public WebProject? Project { get; set; }

    public Layout? Layout { get; set; }

    public LayoutVariant? Variant { get; set; }
}
