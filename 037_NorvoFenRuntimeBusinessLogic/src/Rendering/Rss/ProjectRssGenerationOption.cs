namespace NorvoFen.RuntimeBusinessLogic.Rendering.Rss;

/// <summary>Whether the build writes an RSS feed; every value but None counts as on.</summary>
public enum ProjectRssGenerationOption
{
    None = 0,
    Active = 1,
}
