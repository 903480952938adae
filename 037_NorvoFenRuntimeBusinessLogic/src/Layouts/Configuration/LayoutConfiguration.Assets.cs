using Newtonsoft.Json.Linq;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;

public sealed partial class LayoutConfiguration
{
    /// <summary>The layout's bundled assets, from layout.json "assets": [{ "name": …, "dependencies": "UsedInLayoutDependsAtBuilddate" }].</summary>
    public IReadOnlyList<LayoutConfigurationAsset> Assets =>
        (_json["assets"] as JArray)?.OfType<JObject>().Select(LayoutConfigurationAsset.FromJson).ToArray() ?? Array.Empty<LayoutConfigurationAsset>();
}
