using NorvoFen.RuntimeBase.Caching;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Persistance;
using NorvoFen.RuntimeBusinessLogic.Preview;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

/// <summary>
/// What a program's host hands to each website project it opens: its caches, global folders,
/// persistence and environment. (This file holds the environments it uses and the preview addresses;
/// the layout, font and widget environments are in WebProjectContext.Layouts.cs.)
/// </summary>
public sealed partial class WebProjectContext
{
    public ICachingEnvironment? CachingEnvironment { get; set; }

    public IGlobalFolderEnvironment? GlobalFolderEnvironment { get; set; }

    public IPersistanceEnvironment? PersistanceEnvironment { get; set; }

    public IPreviewOutputWebServerEnvironment? PreviewOutputWebServerEnvironment { get; set; }

    public IWebEnvironment? WebEnvironment { get; set; }

    public IWebNotificationEnvironment? WebNotificationEnvironment { get; set; }
}
