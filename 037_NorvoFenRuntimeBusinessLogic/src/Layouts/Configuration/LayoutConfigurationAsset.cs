using Newtonsoft.Json.Linq;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;

/// <summary>One entry of "assets" in layout.json: a bundled file of the layout and how the pages depend on it.</summary>
public sealed class LayoutConfigurationAsset
{
    public string? Name { get; private init; }

    public BundleDependencies Dependencies { get; private init; }

    internal static LayoutConfigurationAsset FromJson(JObject json) => new()
    {
        Name = (string?)json["name"],
        Dependencies = Enum.TryParse<BundleDependencies>((string?)json["dependencies"], true, out var d) ? d : BundleDependencies.None,
    };
}
