namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Ergebnis eines Thema-/Branch-Content-Imports.
/// </summary>
public sealed record BranchContentImportInfo(
    [property: System.Text.Json.Serialization.JsonPropertyName("source_path")]
    string SourcePath,
    [property: System.Text.Json.Serialization.JsonPropertyName("xml_file_path")]
    string XmlFilePath,
    [property: System.Text.Json.Serialization.JsonPropertyName("clear_image_assets_before")]
    bool ClearImageAssetsBefore,
    [property: System.Text.Json.Serialization.JsonPropertyName("clear_file_assets_before")]
    bool ClearFileAssetsBefore,
    [property: System.Text.Json.Serialization.JsonPropertyName("imported_file_asset_count")]
    int ImportedFileAssetCount,
    [property: System.Text.Json.Serialization.JsonPropertyName("import_logo")]
    bool ImportLogo,
    [property: System.Text.Json.Serialization.JsonPropertyName("mark_all_pages_dirty")]
    bool MarkAllPagesDirty,
    [property: System.Text.Json.Serialization.JsonPropertyName("update_keywords")]
    bool UpdateKeywords,
    [property: System.Text.Json.Serialization.JsonPropertyName("started_utc")]
    System.DateTime StartedUtc,
    [property: System.Text.Json.Serialization.JsonPropertyName("finished_utc")]
    System.DateTime FinishedUtc);
