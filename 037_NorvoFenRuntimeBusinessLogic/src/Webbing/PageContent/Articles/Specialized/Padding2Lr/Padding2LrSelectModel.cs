namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Padding2Lr;

/// <summary>The left and right padding, each a CSS length; null for a side that is not set.</summary>
public class Padding2LrSelectModel
{
    public string? PaddingLeft { get; set; }

    public string? PaddingRight { get; set; }

    public bool IsAllSame() => PaddingLeft == PaddingRight;

    public bool HasLeftValue() => !string.IsNullOrWhiteSpace(PaddingLeft);

    public bool HasRightValue() => !string.IsNullOrWhiteSpace(PaddingRight);

    /// <summary>The two sides as text ("left right").</summary>
    public string MakeSingle() => Padding2LrSelectHelper.Build(this);
}
