namespace NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;

/// <summary>
/// For which output something is written: the published website, the preview, or all of them.
/// A build with a preview flavour writes into the project's preview folder, every other one into
/// its output folder (<see cref="OutputFlavorExtensions.IsPreview"/>). The bits say which folders a
/// flavour writes: <see cref="Output"/> and <see cref="PreviewOnly"/> (<see cref="OutputAndPreview"/> both).
/// </summary>
[Flags]
public enum OutputFlavor
{
    All = 0,
    Production = 1,
    Preview = 2,
    LocalPreview = 4 | Preview,

    /// <summary>The developer-mode build of the taskbar buddy, into the output folder.</summary>
    Developer_Onfolder = 8 | Production,

    /// <summary>The website as it is published.</summary>
    WebRaw = 16 | Production,
    Website = WebRaw,

    /// <summary>The output folder (the bit of every flavour built there).</summary>
    Output = Production,

    /// <summary>The preview folder (the bit of every flavour built there).</summary>
    PreviewOnly = Preview,

    OutputAndPreview = Output | PreviewOnly,

    /// <summary>The names the main program uses: builds of the published website ...</summary>
    ProductionNormal = Production,
    Main = Production,
    Web = Production,
    Deploying = Production,
    InUse = Production,
    /// <summary>... flavours that only name where pages lie (the same for output and preview) ...</summary>
    NoExtensions = Production,
    IncludeProjectFolderLayoutPart = Production,
    HTML_HTTracker = Production,
    HTML_Browser_VirtualLocalServer = Production,
    /// <summary>... and builds for the preview (the editor, the external browser, on request, the layout editor).</summary>
    EditPreview = Preview,
    ExternalBrowserPreview = Preview,
    PreviewStarter = Preview,
    Previewing = Preview,
    RenderingOnly = Preview,
    RunTimePerRequest = Preview,
    Prerendering = Preview,
    LayoutRefresh = Preview,
    /// <summary>The preview as the internal web server delivers it: built fully (with its resources) or as it is.</summary>
    CalculateShippable = Preview,
    PreviewLocalServer = LocalPreview,
    /// <summary>The developer-mode build (see <see cref="Developer_Onfolder"/>).</summary>
    MicroAdjusted = Developer_Onfolder,
    /// <summary>An image as it was imported (its size before any output scales it).</summary>
    Import = All,
    /// <summary>A build that leaves out what only serves the developer's needs (a bit the programs clear).</summary>
    OptimizedForDevelopmentNeeds = 64,
}
