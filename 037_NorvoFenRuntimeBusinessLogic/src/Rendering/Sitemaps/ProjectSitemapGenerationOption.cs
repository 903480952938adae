namespace NorvoFen.RuntimeBusinessLogic.Rendering.Sitemaps;

/// <summary>Whether the build writes sitemap.xml into the output; every value but None writes it.</summary>
public enum ProjectSitemapGenerationOption
{
    None = 0,
    DoNotGenerate = None,
    Generate = 1,

    /// <summary>The names the main program uses.</summary>
    Off = None,
    PsgoNoSitemaps = None,
    On = Generate,
    AllPages = Generate,

    /// <summary>The main program's sitemaps per language.</summary>
    PsgoLanguageSitemaps = 2,
}
