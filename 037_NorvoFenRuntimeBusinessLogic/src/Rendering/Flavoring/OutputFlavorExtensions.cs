namespace NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;

public static class OutputFlavorExtensions
{
    /// <summary>True for the flavours that are built into the preview folder.</summary>
    public static bool IsPreview(this OutputFlavor flavor) =>
        flavor is OutputFlavor.Preview or OutputFlavor.LocalPreview;
}
