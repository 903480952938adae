namespace NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;

/// <summary>
/// For which output something is written: the published website, the preview, or all of them.
/// (Part 1 of the core: only the flavours that the project and page code name; the rendering
/// area adds the others.)
/// </summary>
public enum OutputFlavor
{
    All,
    Production,
    Preview,
    LocalPreview,
}
