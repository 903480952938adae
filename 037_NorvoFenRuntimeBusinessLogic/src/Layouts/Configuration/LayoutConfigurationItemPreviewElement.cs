using Newtonsoft.Json.Linq;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;

/// <summary>
/// The elements of the page template an item styles, as the layout editor's preview marks them
/// (attribute "data-zp-le-el"): layout.json item "previewElements": [{"zpLeEls": ["header"], "areaNames": ["main"]}];
/// a click on such an element filters the editor for the item ("zple:header#main").
/// </summary>
public sealed class LayoutConfigurationItemPreviewElement
{
    public string[]? ZpLeEls { get; set; }

    /// <summary>The article areas the elements lie in; none: anywhere.</summary>
    public string[]? AreaNames { get; set; }

    internal static LayoutConfigurationItemPreviewElement FromJson(JObject json) =>
        new()
        {
            ZpLeEls = (json["zpLeEls"] as JArray)?.Select(t => (string?)t).OfType<string>().ToArray(),
            AreaNames = (json["areaNames"] as JArray)?.Select(t => (string?)t).OfType<string>().ToArray(),
        };
}
