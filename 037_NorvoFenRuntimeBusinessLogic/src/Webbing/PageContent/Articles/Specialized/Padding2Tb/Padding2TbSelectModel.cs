namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Padding2Tb;

/// <summary>The top and bottom padding, each a CSS length; null for a side that is not set.</summary>
public class Padding2TbSelectModel
{
    public string? PaddingTop { get; set; }

    public string? PaddingBottom { get; set; }

    public bool IsAllSame() => PaddingTop == PaddingBottom;

    public bool HasTopValue() => !string.IsNullOrWhiteSpace(PaddingTop);

    public bool HasBottomValue() => !string.IsNullOrWhiteSpace(PaddingBottom);

    /// <summary>The two sides as text ("top bottom").</summary>
    public string MakeSingle() => Padding2TbSelectHelper.Build(this);
}
