namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Padding4;

/// <summary>The four sides of a padding, each a CSS length ("12px", "1.5em"); null for a side that is not set.</summary>
public class Padding4SelectModel
{
    public string? PaddingTop { get; set; }

    public string? PaddingRight { get; set; }

    public string? PaddingBottom { get; set; }

    public string? PaddingLeft { get; set; }

    /// <summary>All four sides have the same value.</summary>
    public bool IsAllSame() => PaddingTop == PaddingRight && PaddingTop == PaddingBottom && PaddingTop == PaddingLeft;

    public bool HasTopValue() => !string.IsNullOrWhiteSpace(PaddingTop);

    public bool HasRightValue() => !string.IsNullOrWhiteSpace(PaddingRight);

    public bool HasBottomValue() => !string.IsNullOrWhiteSpace(PaddingBottom);

    public bool HasLeftValue() => !string.IsNullOrWhiteSpace(PaddingLeft);

    /// <summary>The CSS shorthand of the four sides ("top right bottom left").</summary>
    public string MakeSingle() => Padding4SelectHelper.Build(this);
}
