namespace NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;

/// <summary>
/// Handed to every Store/Delete of a project's objects: for which output flavour the change is
/// made (the rendering area reads it to mark the output dirty).
/// </summary>
public sealed partial class StoreInformation
{
    public static readonly StoreInformation All = new(OutputFlavor.All);

    public StoreInformation(OutputFlavor outputFlavor)
    {
        OutputFlavor = outputFlavor;
    }

    public OutputFlavor OutputFlavor { get; }
}
