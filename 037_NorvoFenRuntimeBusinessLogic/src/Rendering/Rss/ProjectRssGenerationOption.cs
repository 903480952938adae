namespace NorvoFen.RuntimeBusinessLogic.Rendering.Rss;

/// <summary>Whether the build writes an RSS feed; every value but None counts as on.</summary>
public enum ProjectRssGenerationOption
{
    None = 0,
    Active = 1,

    /// <summary>The names the main program uses: no feed ...</summary>
    Disabled = None,
    NoRss = None,
    DoNotGenerateRssDefault = None,

    /// <summary>... the articles marked for the feed (an article is left out unless marked) ...</summary>
    IncludeMarkedArticles = Active,
    ExcludeByDefault = Active,
    RssDerivingFromPages = Active,

    /// <summary>... or every article of the areas open to feeds.</summary>
    IncludeAllArticles = 2,
    IncludeByDefault = IncludeAllArticles,
    All = IncludeAllArticles,
    AllPages = IncludeAllArticles,
}
