/*
 * Holds the website settings that the configuration components edit, plus a list of extra menu
 * links. Components fill it from the project when they first get their parameters, and write it
 * back in StoreModel. Clone copies it by serializing to JSON text with Newtonsoft.Json and reading
 * that text back into a new instance.
 */
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Link;
using Newtonsoft.Json;

namespace NorvoFen.Main.MainMaui.Components.Websites.Configuration;

public sealed class ConfigureWebProjectComponentModel
{
	public bool ShowLogo { get; set; }

	public bool ShowWebsiteName { get; set; }

	public string WebsiteName { get; set; }

	public string WebsiteSlogan { get; set; }

	public bool ShowSearchBox { get; set; }

	public bool AutoDarkMode { get; set; }

	public bool ShowCopyright { get; set; }

	public bool ShowNorvoFenFooterLink { get; set; }

	public bool Texturize { get; set; }

	public bool ShowBreadcrumbs { get; set; }

	public bool ShowExtraMenu { get; set; }
	
	public bool ShowLanguageSelection { get; set; }

	public string CssHtml { get; set; }
	
	public string AnalyticsTrackingCode { get; set; }
    
	public bool GenerateGoogleSitemap { get; set; }
	
	public bool GenerateRobotsTxt { get; set; }
	
	public string RobotsTxtCode { get; set; }

	public string FaviconImageFilePath { get; set; }
	
	public string FaviconAlternative32PixelImageFilePath { get; set; }

	/// <summary>
	/// The list instance itself never changes, but its contents do: the extra-menu component
	/// appends stored links to it when filling and reads them back when storing.
	/// </summary>
	public readonly List<ConfigureWebProjectComponentExtraMenuLinkModel> ExtraMenuLinks = [];
}

public sealed class ConfigureWebProjectComponentExtraMenuLinkModel
{
	public UrlEnterResult ExtraMenuLinkResult { get; set; }

	public string ExtraMenuLinkText { get; set; }
}

public static class ConfigureWebProjectComponentModelExtensions
{
	/// <summary>
	/// The copy holds only what Newtonsoft.Json writes out for this type and its link entries.
	/// </summary>
	public static ConfigureWebProjectComponentModel Clone(this ConfigureWebProjectComponentModel model)
	{
		string json = JsonConvert.SerializeObject(model);
		return JsonConvert.DeserializeObject<ConfigureWebProjectComponentModel>(json);
	}

	public static void Validate(this ConfigureWebProjectComponentModel model)
	{
	}
}
