namespace NorvoFen.RuntimeBusinessLogic.Rendering.Supplemental.FreewareVersionNotices;

/// <summary>One address of the freeware notice's link; <see cref="Count"/> weighs how often it is chosen.</summary>
public sealed class LinkDestination
{
    public string? Url { get; set; }

    public int Count { get; set; }
}
