namespace NorvoFen.Main.Websites.UI.Configuration;

/// <summary>
/// The part of the website's settings that editing in the preview opens: the website's name, the logo, the breadcrumb, the extra menu, the search field or the footer.
/// </summary>
public enum ConfigureWebProjectInlineEditingMode
{
	WebsiteName,
	Logo,
	Breadcrumb,
	ExtraMenu,
	SearchField,
	Footer
}
