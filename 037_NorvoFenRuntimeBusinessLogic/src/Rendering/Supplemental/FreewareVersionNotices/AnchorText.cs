namespace NorvoFen.RuntimeBusinessLogic.Rendering.Supplemental.FreewareVersionNotices;

/// <summary>One text of the freeware notice's link; <see cref="Count"/> weighs how often it is chosen.</summary>
public sealed class AnchorText
{
    public string? Text { get; set; }

    public bool NoFollow { get; set; }

    public int Count { get; set; }

    /// <summary>Where this text links to; without it, to one of the notice's link destinations.</summary>
    public string? Url { get; set; }
}
