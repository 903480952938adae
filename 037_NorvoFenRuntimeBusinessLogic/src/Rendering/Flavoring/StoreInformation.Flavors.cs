namespace NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;

public sealed partial class StoreInformation
{
    /// <summary>The same information for another output flavour.</summary>
    public StoreInformation CloneAsOutputFlavor(OutputFlavor outputFlavor) => new(outputFlavor);
}
