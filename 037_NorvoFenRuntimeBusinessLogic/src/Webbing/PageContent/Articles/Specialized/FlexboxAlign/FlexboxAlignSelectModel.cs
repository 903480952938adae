namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.FlexboxAlign;

/// <summary>The alignment of flexbox items as its CSS value (flex-start, center, flex-end, stretch; empty: none).</summary>
public class FlexboxAlignSelectModel
{
    public string? Alignment { get; set; }
}
