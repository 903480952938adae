using NorvoFen.RuntimeBusinessLogic.Rendering.Engine;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Rendering.InputOutputContexts;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.RuntimeBusinessLogic.BuildPublish.Build;

/// <summary>
/// Builds one page of the context's project (with the layout files it needs) in the given flavour,
/// as the preview of a single page and the automation server's page builds do.
/// </summary>
public sealed class SinglePageBuildController
{
    private readonly RenderEngineContext _context;
    private readonly int _pageID;
    private readonly OutputFlavor _outputFlavor;
    private readonly bool _isRebuild;
    private readonly IRenderingInputOutputContexts? _inputOutputContexts;
    private readonly FileOperationOriginalType[] _originalTypes;

    public SinglePageBuildController(
        RenderEngineContext context,
        int pageID,
        OutputFlavor outputFlavor,
        bool isRebuild,
        IRenderingInputOutputContexts? inputOutputContexts,
        params FileOperationOriginalType[] originalTypes)
    {
        _context = context ?? throw new ArgumentNullException(nameof(context));
        _pageID = pageID;
        _outputFlavor = outputFlavor;
        _isRebuild = isRebuild;
        _inputOutputContexts = inputOutputContexts;
        _originalTypes = originalTypes ?? Array.Empty<FileOperationOriginalType>();
    }

    /// <summary>Renders the page; <paramref name="wantAllTemplateJobs"/> copies all of the layout's files, not only the changed ones.</summary>
    public Task<RenderEngineResult> RunAsync(Cancelable? cancelable, bool wantAllTemplateJobs, CancellationToken cancellationToken = default)
    {
        var project = _context.WebProject ?? throw new InvalidOperationException("Der Render-Kontext hat kein Projekt.");
        if (cancelable != null && cancelable.Invoke(null) != CancelMode.Continue) throw new OperationCanceledException();

        var parameterInfo = new RenderEngineParameterInfo(project, new StoreInformation(_outputFlavor), _isRebuild, _inputOutputContexts)
        {
            PageID = _pageID,
            WantProcessCopyJobs = true,
            WantProcessNonCopyJobs = true,
            WantAllTemplateJobs = wantAllTemplateJobs,
            OriginalTypes = _originalTypes,
        };
        parameterInfo.ForcedPageIDs.Add(_pageID);
        return new RenderEngine(_context).ProcessAsync(parameterInfo, cancellationToken);
    }
}
