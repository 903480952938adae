using NorvoFen.RuntimeBase.Caching;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Locator;
using NorvoFen.RuntimeBusinessLogic.Layouts.Variants;
using NorvoFen.RuntimeBusinessLogic.Persistance;
using NorvoFen.RuntimeBusinessLogic.Rendering.Engine;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Rendering.InputOutputContexts;
using NorvoFen.RuntimeBusinessLogic.Rendering.Supplemental.FreewareVersionNotices;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Preview;

/// <summary>
/// The layout editor's preview: builds one page of the project (the page selected in the tree, else
/// the start page) with the working copies of the layout and variant being edited, through the real
/// render engine, into a folder of its own (<see cref="PreviewBaseFolderPath"/>). Between
/// <see cref="Initialize"/> and <see cref="Uninitialize"/> the project's context finds the working
/// copies by their folder names (all other layouts and variants as before).
/// </summary>
public sealed class LayoutEditorPreviewGeneratorAccurate
{
    /// <summary>Clears the memory cache before a preview but keeps the entries of the widgets (article styles).</summary>
    public static readonly Func<string, bool> MemCacheClearerWidgetsPreserver =
        key => key.IndexOf(@"widget", StringComparison.OrdinalIgnoreCase) < 0;

    private readonly object? _host;
    private readonly WebProject _webProject;
    private readonly int _pageId;
    private Ref<Layout>? _layout;
    private Ref<LayoutVariant?>? _variant;
    private LayoutAndVariantLocatorBase? _previousLocator;
    private bool _initialized;

    /// <param name="host">The program's host; used for those of its environments it offers (folders, caches, persistence, preview web server, freeware notices).</param>
    /// <param name="pageId">The page to show; 0 for the start page.</param>
    public LayoutEditorPreviewGeneratorAccurate(object? host, WebProject webProject, int pageId, string previewBaseFolderPath)
    {
        _host = host;
        _webProject = webProject ?? throw new ArgumentNullException(nameof(webProject));
        _pageId = pageId;
        PreviewBaseFolderPath = new DirectoryInfo(previewBaseFolderPath ?? throw new ArgumentNullException(nameof(previewBaseFolderPath)));
    }

    public DirectoryInfo PreviewBaseFolderPath { get; }

    /// <summary>The built page's file; set by <see cref="CreatePreview"/>.</summary>
    public FileInfo? PreviewFilePath { get; private set; }

    public void Initialize(Ref<Layout> layout, Ref<LayoutVariant?> variant)
    {
        _layout = layout ?? throw new ArgumentNullException(nameof(layout));
        _variant = variant ?? throw new ArgumentNullException(nameof(variant));

        if (_initialized) return;
        _previousLocator = _webProject.Context.LayoutAndVariantLocator;
        _webProject.Context.LayoutAndVariantLocator = new WorkingCopyLocator(this, _previousLocator ?? new DefaultLayoutAndVariantLocator(_webProject));
        _initialized = true;
    }

    public void Uninitialize()
    {
        if (!_initialized) return;
        if (_webProject.Context.LayoutAndVariantLocator is WorkingCopyLocator own && own.Owner == this)
        {
            _webProject.Context.LayoutAndVariantLocator = _previousLocator;
        }

        _initialized = false;
    }

    public Task CreatePreviewAsync(CancellationToken cancellationToken = default) =>
        Task.Run(() => CreatePreview(new Cancelable(cancellationToken)), cancellationToken);

    public void CreatePreview(Cancelable? cancelable = null)
    {
        if (!_initialized || _layout?.Value == null) throw new InvalidOperationException("Die Vorschau wurde nicht initialisiert (Initialize).");

        var layout = _layout.Value;
        var variant = _variant?.Value;
        var settings = _webProject.SettingsLayout;
        var previousLayoutName = settings.LayoutFolderName;
        var previousVariantName = settings.VariantFolderName;
        settings.LayoutFolderName = layout.FolderNameIntelligent;
        settings.VariantFolderName = variant?.FolderNameIntelligent;

        try
        {
            var map = new SiteOutputMap(_webProject);
            var page = map.Pages.FirstOrDefault(p => p.ID == _pageId) ?? map.StartPage ??
                       throw new InvalidOperationException("Das Webprojekt hat keine aktive Seite, die in der Vorschau gezeigt werden kann.");

            var storeInformation = new StoreInformation(OutputFlavor.Preview) { Cancelable = cancelable };
            var parameters = new RenderEngineParameterInfo(_webProject, storeInformation, true, new PreviewFolderInputOutputContexts(PreviewBaseFolderPath))
            {
                PageID = page.ID,
                WantProcessCopyJobs = true,
                WantProcessNonCopyJobs = true,
                WantAllTemplateJobs = true,
            };

            var context = new RenderEngineContext
            {
                WebProject = _webProject,
                GlobalFolderEnvironment = _host as IGlobalFolderEnvironment ?? _webProject.Context.GlobalFolderEnvironment,
                CachingEnvironment = _host as ICachingEnvironment ?? _webProject.Context.CachingEnvironment,
                PersistanceEnvironment = _host as IPersistanceEnvironment ?? _webProject.Context.PersistanceEnvironment,
                LayoutAndVariantLocator = _webProject.Context.LayoutAndVariantLocator,
                PreviewOutputWebServerEnvironment = _host as RuntimeBusinessLogic.Preview.IPreviewOutputWebServerEnvironment ?? _webProject.Context.PreviewOutputWebServerEnvironment,
                FreewareVersionNotifyFetcher = _host as IFreewareVersionNoticeFetcher,
            };

            cancelable?.CheckThrowCancel();
            new RenderEngine(context).Process(parameters, CancellationToken.None);
            cancelable?.CheckThrowCancel();

            PreviewFilePath = new FileInfo(Path.Combine(PreviewBaseFolderPath.FullName, map.GetRelativeOutputFilePath(page)!));
        }
        finally
        {
            settings.LayoutFolderName = previousLayoutName;
            settings.VariantFolderName = previousVariantName;
        }
    }

    /// <summary>Builds into the preview folder instead of the project's.</summary>
    private sealed class PreviewFolderInputOutputContexts : IRenderingInputOutputContexts
    {
        private readonly DirectoryInfo _folder;

        public PreviewFolderInputOutputContexts(DirectoryInfo folder) => _folder = folder;

        public DirectoryInfo GetOutputBaseFolder(StoreInformation storeInformation) => _folder;
    }

    /// <summary>Finds the working copies by their folder names; everything else through the locator that was set before.</summary>
    private sealed class WorkingCopyLocator : LayoutAndVariantLocatorBase
    {
        private readonly LayoutAndVariantLocatorBase _inner;

        public WorkingCopyLocator(LayoutEditorPreviewGeneratorAccurate owner, LayoutAndVariantLocatorBase inner)
        {
            Owner = owner;
            _inner = inner;
            Project = inner.Project;
        }

        public LayoutEditorPreviewGeneratorAccurate Owner { get; }

        public override Layout? GetLayoutByFolderName(string? layoutFolderName)
        {
            var layout = Owner._layout?.Value;
            return layout != null && string.Equals(layout.FolderNameIntelligent, layoutFolderName?.Trim(), StringComparison.OrdinalIgnoreCase)
                ? layout
                : _inner.GetLayoutByFolderName(layoutFolderName);
        }

        public override LayoutVariant? FindVariant(Layout layout, string? variantFolderName)
        {
            var variant = Owner._variant?.Value;
            return variant != null && string.Equals(variant.FolderNameIntelligent, variantFolderName?.Trim(), StringComparison.OrdinalIgnoreCase)
                ? variant
                : _inner.FindVariant(layout, variantFolderName);
        }
    }
}
