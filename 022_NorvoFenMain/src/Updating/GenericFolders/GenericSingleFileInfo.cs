/*
 * Holds one file's write time, size, directory relative to the scanned folder and name, serialized
 * under camel-case JSON names.
 */
using System.Text.Json.Serialization;

namespace NorvoFen.Main.Updating.GenericFolders;

internal sealed class GenericSingleFileInfo {
    [JsonPropertyName("fileLastModified")]
    public DateTime FileLastModified { get; set; }

    [JsonPropertyName("fileSize")]
    public long FileSize { get; set; }

    [JsonPropertyName("relativeFolderPath")]
    public string RelativeFolderPath { get; set; } = null!;

    [JsonPropertyName("fileName")]
    public string FileName { get; set; } = null!;
}
