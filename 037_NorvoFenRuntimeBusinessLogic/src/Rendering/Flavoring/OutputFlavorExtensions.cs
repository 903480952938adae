namespace NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;

public static class OutputFlavorExtensions
{
    /// <summary>True for the flavours that are built into the preview folder.</summary>
    public static bool IsPreview(this OutputFlavor flavor) =>
        flavor is OutputFlavor.Preview or OutputFlavor.LocalPreview;

    /// <summary>The single flavours <paramref name="flavor"/> stands for: the output and the preview for <see cref="OutputFlavor.All"/> and <see cref="OutputFlavor.OutputAndPreview"/>, else itself.</summary>
    public static OutputFlavor[] AsArray(this OutputFlavor flavor) =>
        flavor is OutputFlavor.All or OutputFlavor.OutputAndPreview
            ? new[] { OutputFlavor.Production, OutputFlavor.Preview }
            : new[] { flavor };
}
