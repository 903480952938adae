using Newtonsoft.Json;
using NorvoFen.RuntimeBusinessLogic.Database;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Rendering.Engine;

/// <summary>
/// What the last build wrote into an output folder: per page the file and the digest of everything
/// the page was rendered from. Kept as content/render-state-output.json (or -preview.json) in the
/// project folder; a page whose digest is the same and whose file is there is not built again.
/// </summary>
public sealed class RenderState
{
    [JsonProperty("outputFolder")]
    public string? OutputFolder { get; set; }

    [JsonProperty("pages")]
    public Dictionary<int, RenderStatePage> Pages { get; set; } = new();

    /// <summary>Files of the layout (their targets in the output) to copy at the next build even when they look unchanged.</summary>
    [JsonProperty("pendingCopies")]
    public HashSet<string> PendingCopies { get; set; } = new();

    public static FileInfo GetFilePath(WebProject webProject, bool preview) =>
        new(Path.Combine(webProject.BaseFolderPath!.FullName, ProjectDatabaseInformationSqlCe.DatabaseFolderName,
            preview ? @"render-state-preview.json" : @"render-state-output.json"));

    public static RenderState Load(FileInfo filePath)
    {
        if (!File.Exists(filePath.FullName)) return new RenderState();
        try
        {
            return JsonConvert.DeserializeObject<RenderState>(File.ReadAllText(filePath.FullName)) ?? new RenderState();
        }
        catch (JsonException)
        {
            // A damaged state means "nothing known": everything is built again.
            return new RenderState();
        }
    }

    public void Store(FileInfo filePath)
    {
        Directory.CreateDirectory(filePath.DirectoryName!);
        File.WriteAllText(filePath.FullName, JsonConvert.SerializeObject(this, Formatting.Indented));
    }
}

public sealed class RenderStatePage
{
    [JsonProperty("file")]
    public string? RelativeFilePath { get; set; }

    [JsonProperty("digest")]
    public string? Digest { get; set; }

    /// <summary>Its job was dropped unbuilt: no job until the page changes, though its file is missing or the output folder is new.</summary>
    [JsonProperty("jobDropped", DefaultValueHandling = DefaultValueHandling.Ignore)]
    public bool JobDropped { get; set; }
}
