using Newtonsoft.Json.Linq;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;

/// <summary>What the layout editor's preview needs of an item (layout.json "previewRules", "previewElements").</summary>
public sealed partial class LayoutConfigurationItem
{
    public LayoutConfigurationItemPreviewRule[]? PreviewRules { get; set; }

    public LayoutConfigurationItemPreviewElement[]? PreviewElements { get; set; }

    private static void readPreview(LayoutConfigurationItem item, JObject json)
    {
        item.PreviewRules = (json["previewRules"] as JArray)?.OfType<JObject>().Select(LayoutConfigurationItemPreviewRule.FromJson).ToArray();
        item.PreviewElements = (json["previewElements"] as JArray)?.OfType<JObject>().Select(LayoutConfigurationItemPreviewElement.FromJson).ToArray();
    }
}
