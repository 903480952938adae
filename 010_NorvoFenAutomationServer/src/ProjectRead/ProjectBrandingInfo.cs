using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Website-Branding des Projekts (ab AUA-2.0).
/// </summary>
/// <param name="WebsiteName">Name, unter dem das Projekt im Browser und in Metadaten erscheint.</param>
/// <param name="WebsiteSlogan">Slogan, Beschreibung oder Untertitel des Projekts.</param>
/// <param name="ShowLogo">Logo im Header der veröffentlichten Website anzeigen.</param>
/// <param name="ShowWebsiteName">Websitenamen im Header der veröffentlichten Website anzeigen.</param>
/// <param name="ShowSearchBox">Suchfeld im Header der veröffentlichten Website anzeigen.</param>
/// <param name="AutoDarkMode">Dunkelmodus automatisch nach den Systemeinstellungen wählen.</param>
/// <param name="ShowCopyright">Copyright-Hinweis am Ende der veröffentlichten Website anzeigen.</param>
/// <param name="CopyrightNotice">Text des Copyright-Hinweises (ohne das führende "©").</param>
public sealed record ProjectBrandingInfo(
    [property: JsonPropertyName("website_name")]
    string WebsiteName,
    [property: JsonPropertyName("website_slogan")]
    string WebsiteSlogan,
    [property: JsonPropertyName("show_logo")]
    bool ShowLogo,
    [property: JsonPropertyName("show_website_name")]
    bool ShowWebsiteName,
    [property: JsonPropertyName("show_search_box")]
    bool ShowSearchBox,
    [property: JsonPropertyName("auto_dark_mode")]
    bool AutoDarkMode,
    [property: JsonPropertyName("show_copyright")]
    bool ShowCopyright,
    [property: JsonPropertyName("copyright_notice")]
    string CopyrightNotice);
