/*
 * Holds the editable state of the web project settings dialog as plain properties, so the settings
 * can be edited and copied apart from the project itself. The link type pairs a URL selection with
 * its display text. The extension methods make a deep copy of the model through a JSON round trip.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace NorvoFen.Main.Websites.UI.Configuration;

public sealed class ConfigureWebProjectComponentModel
{
    public bool ShowLogo { get; set; }
    public string LogoImageFilePath { get; set; }
    public int LogoWidth { get; set; }
    public int LogoHeight { get; set; }

    public bool ShowWebsiteName { get; set; }
    public string WebsiteName { get; set; }
    public string WebsiteSlogan { get; set; }

    public bool ShowSearchBox { get; set; }

    public bool AutoDarkMode { get; set; }

    public bool ShowCopyright { get; set; }
    public string CopyrightNotice { get; set; }
    public bool ShowNorvoFenFooterLink { get; set; }

    public bool Texturize { get; set; }

    public bool ShowBreadcrumbs { get; set; }
    public string BreadcrumbBeforeText { get; set; }
    public string BreadcrumbSeparator { get; set; }

    public bool ShowExtraMenu { get; set; }
    /// <summary>
    /// This is a readonly field, so the list instance cannot be replaced and callers add or remove
    /// links in place.
    /// </summary>
    public readonly List<ConfigureWebProjectComponentExtraMenuLinkModel> ExtraMenuLinks = [];

    public bool ShowLanguageSelection { get; set; }

    public string CssHtml { get; set; }

    public string AnalyticsTrackingCode { get; set; }

    public bool GenerateGoogleSitemap { get; set; }

    public bool GenerateRobotsTxt { get; set; }
    public string RobotsTxtCode { get; set; }

    public string FaviconImageFilePath { get; set; }
    public string FaviconAlternative32PixelImageFilePath { get; set; }
}

public sealed class ConfigureWebProjectComponentExtraMenuLinkModel
{
    public NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect.Modal.Content.UrlEnterResult ExtraMenuLinkResult { get; set; }
    public string ExtraMenuLinkText { get; set; }
}

public static class ConfigureWebProjectComponentModelExtensions
{
    public static ConfigureWebProjectComponentModel Clone(this ConfigureWebProjectComponentModel model)
    {
        // The copy is made by serializing to JSON and back, so the clone shares no object
        // references with the original. Only what Json.NET writes and reads survives the round
        // trip.
        var cloned = JsonConvert.DeserializeObject<ConfigureWebProjectComponentModel>(JsonConvert.SerializeObject(model));
        return cloned;
    }

    public static void Validate(this ConfigureWebProjectComponentModel model)
    {
    }
}
