using Newtonsoft.Json.Linq;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Google;

/// <summary>
/// One font family of the web font catalogue (an entry of Google Fonts' "items":
/// family, category, variants, subsets, files {variant: address}, version, lastModified).
/// </summary>
public sealed partial class GoogleFontModel
{
    public string? Kind { get; set; }

    public string? Family { get; set; }

    public string? Category { get; set; }

    public string[] Variants { get; set; } = Array.Empty<string>();

    public string[] Subsets { get; set; } = Array.Empty<string>();

    public IList<GoogleFontFile> Files { get; } = new List<GoogleFontFile>();

    public string? Version { get; set; }

    public string? LastModified { get; set; }

    /// <summary>The file of the "regular" variant, else of the first one; null without files.</summary>
    public GoogleFontFile? GetRegularFile() =>
        Files.FirstOrDefault(f => string.Equals(f.Variant, "regular", StringComparison.OrdinalIgnoreCase)) ?? Files.FirstOrDefault();

    /// <summary>The families of a catalogue ({"items":[...]}); none for an empty or missing one.</summary>
    public static GoogleFontModel[] ParseCatalogue(string? json)
    {
        if (string.IsNullOrWhiteSpace(json)) return Array.Empty<GoogleFontModel>();

        return (JObject.Parse(json!)["items"] as JArray ?? new JArray())
            .OfType<JObject>()
            .Select(item =>
            {
                var model = new GoogleFontModel
                {
                    Kind = (string?)item["kind"],
                    Family = (string?)item["family"],
                    Category = (string?)item["category"],
                    Variants = (item["variants"] as JArray)?.Select(v => (string?)v ?? string.Empty).ToArray() ?? Array.Empty<string>(),
                    Subsets = (item["subsets"] as JArray)?.Select(v => (string?)v ?? string.Empty).ToArray() ?? Array.Empty<string>(),
                    Version = (string?)item["version"],
                    LastModified = (string?)item["lastModified"],
                };
                foreach (var file in (item["files"] as JObject)?.Properties() ?? Enumerable.Empty<JProperty>())
                {
                    model.Files.Add(new GoogleFontFile { Variant = file.Name, File = (string?)file.Value });
                }

                return model;
            })
            .Where(m => !string.IsNullOrWhiteSpace(m.Family))
            .ToArray();
    }

    public override string? ToString() => Family;
}

/// <summary>The file of one variant of a font family.</summary>
public sealed class GoogleFontFile
{
    public string? Variant { get; set; }

    /// <summary>The address of the font file.</summary>
    public string? File { get; set; }
}
