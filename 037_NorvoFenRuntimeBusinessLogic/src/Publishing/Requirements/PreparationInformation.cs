namespace NorvoFen.RuntimeBusinessLogic.Publishing.Requirements;

/// <summary>The pictures the formatted result shows beside each detail (SVG or bitmap bytes of the program's skin).</summary>
public sealed class PreparationInformation
{
    public byte[]? SmallOkImage { get; set; }

    public byte[]? SmallErrorImage { get; set; }
}
