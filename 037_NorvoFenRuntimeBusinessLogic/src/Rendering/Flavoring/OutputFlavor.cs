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
}
