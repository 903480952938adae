using NorvoFen.RuntimeBase.Caching;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Gui;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Locator;
using NorvoFen.RuntimeBusinessLogic.Persistance;
using NorvoFen.RuntimeBusinessLogic.Preview;
using NorvoFen.RuntimeBusinessLogic.Rendering.Supplemental;
using NorvoFen.RuntimeBusinessLogic.Rendering.Supplemental.FreewareVersionNotices;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Rendering.Engine;

/// <summary>What a program hands to the <see cref="RenderEngine"/>: the project, its environments and where the build reports to.</summary>
public sealed class RenderEngineContext
{
    public WebProject? WebProject { get; set; }

    public IGlobalFolderEnvironment? GlobalFolderEnvironment { get; set; }

    public ICachingEnvironment? CachingEnvironment { get; set; }

    public IPersistanceEnvironment? PersistanceEnvironment { get; set; }

    public IRenderGui? Gui { get; set; }

    public IGuiServices? GuiServices { get; set; }

    public LayoutAndVariantLocatorBase? LayoutAndVariantLocator { get; set; }

    public IPreviewOutputWebServerEnvironment? PreviewOutputWebServerEnvironment { get; set; }

    /// <summary>Asked once per build; its notice goes onto every page (the freeware version).</summary>
    public IFreewareVersionNoticeFetcher? FreewareVersionNotifyFetcher { get; set; }

    /// <summary>Checks the shop before a build; its result is not read by the page build.</summary>
    public Func<object?>? ShopValidation { get; set; }
}
