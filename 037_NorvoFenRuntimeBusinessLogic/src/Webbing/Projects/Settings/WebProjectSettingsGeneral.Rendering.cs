using NorvoFen.RuntimeBusinessLogic.Rendering.Rss;
using NorvoFen.RuntimeBusinessLogic.Rendering.Sitemaps;
using Zeta.VoyagerLibrary.Core.Tools.Storage;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;

/// <summary>The general settings the build reads: site address, sitemap, RSS, favicons.</summary>
public sealed partial class WebProjectSettingsGeneral
{
    public const string MediaFaviconsEtAlFolderName = @"favicons";

    /// <summary>The address under which the website is published, as the user typed it.</summary>
    public string? WwwAddress { get; set; }

    /// <summary><see cref="WwwAddress"/> with a scheme ("https://" when none) and a closing "/"; null when none is set.</summary>
    public string? BeautifiedWwwAddress
    {
        get
        {
            var address = WwwAddress?.Trim();
            if (string.IsNullOrEmpty(address)) return null;
            if (!address!.Contains("://")) address = @"https://" + address;
            return address.EndsWith("/", StringComparison.Ordinal) ? address : address + "/";
        }
    }

    public ProjectSitemapGenerationOption SitemapGenerationOption { get; set; }

    public ProjectRssGenerationOption RssGenerationOption { get; set; }

    /// <summary>The favicon source images of the project (media/favicons in the project folder).</summary>
    public DirectoryInfo? MediaFaviconsEtAlFolder =>
        WebProject.BaseFolderPath == null
            ? null
            : new DirectoryInfo(Path.Combine(WebProject.BaseFolderPath.FullName, @"media", MediaFaviconsEtAlFolderName));

    private void ReadRendering(IPersistentPairStorage storage)
    {
        WwwAddress = ReadString(storage, nameof(WwwAddress));
        SitemapGenerationOption = Enum.TryParse(ReadString(storage, nameof(SitemapGenerationOption)), out ProjectSitemapGenerationOption sitemap)
            ? sitemap
            : ProjectSitemapGenerationOption.None;
        RssGenerationOption = Enum.TryParse(ReadString(storage, nameof(RssGenerationOption)), out ProjectRssGenerationOption rss)
            ? rss
            : ProjectRssGenerationOption.None;
    }

    private void WriteRendering(IPersistentPairStorage storage)
    {
        storage.PersistValue(nameof(WwwAddress), WwwAddress);
        storage.PersistValue(nameof(SitemapGenerationOption), SitemapGenerationOption.ToString());
        storage.PersistValue(nameof(RssGenerationOption), RssGenerationOption.ToString());
    }
}
