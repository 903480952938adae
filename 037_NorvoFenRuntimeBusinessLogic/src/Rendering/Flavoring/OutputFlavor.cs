namespace NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;

/// <summary>
/// For which output something is written: the published website, the preview, or all of them.
/// A build with a preview flavour writes into the project's preview folder, every other one into
/// its output folder (<see cref="OutputFlavorExtensions.IsPreview"/>).
/// </summary>
public enum OutputFlavor
{
    All,
    Production,
    Preview,
    LocalPreview,

    /// <summary>The developer-mode build of the taskbar buddy, into the output folder.</summary>
    Developer_Onfolder,

    /// <summary>The website as it is published.</summary>
    WebRaw,
    Website = WebRaw,
}
