using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Represents the outcome of a headstart article import.
/// </summary>
/// <param name="Metadata">The metadata for this tool invocation.</param>
/// <param name="Mutation">The mutation metadata.</param>
/// <param name="Project">The current project summary.</param>
/// <param name="Shop">The importing shop.</param>
/// <param name="Import">General information about this import run.</param>
/// <param name="Category">The computed target category.</param>
/// <param name="ImportedArticles">The newly imported articles.</param>
public sealed record ShopHeadstartArticlesImportResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("mutation")] AutomationMutationInfo Mutation,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("shop")] ShopStateInfo Shop,
    [property: JsonPropertyName("import")] ShopHeadstartArticlesImportInfo Import,
    [property: JsonPropertyName("category")] ShopCategoryInfo Category,
    [property: JsonPropertyName("imported_articles")] IReadOnlyList<ShopArticleInfo> ImportedArticles);

/// <summary>
/// Represents general information about a full shop export archive.
/// </summary>
/// <param name="FolderPath">The created export folder path.</param>
/// <param name="FolderName">The created export folder name.</param>
/// <param name="DestinationRootFolderPath">The base folder below <c>Export/Shops</c>.</param>
/// <param name="FileCount">The number of exported files.</param>
/// <param name="SizeBytes">The combined file size in bytes.</param>
/// <param name="StartedUtc">The UTC timestamp when the export started.</param>
/// <param name="FinishedUtc">The UTC timestamp when the export finished.</param>
/// <param name="DatabaseFilePath">The database file included in the export.</param>
/// <param name="ContainsShopDatabase">Whether the current shop database file was included.</param>
public sealed record ShopFullExportInfo(
    [property: JsonPropertyName("folder_path")] string FolderPath,
    [property: JsonPropertyName("folder_name")] string FolderName,
    [property: JsonPropertyName("destination_root_folder_path")] string DestinationRootFolderPath,
    [property: JsonPropertyName("file_count")] int FileCount,
    [property: JsonPropertyName("size_bytes")] long SizeBytes,
    [property: JsonPropertyName("started_utc")] DateTime StartedUtc,
    [property: JsonPropertyName("finished_utc")] DateTime FinishedUtc,
    [property: JsonPropertyName("database_file_path")] string DatabaseFilePath,
    [property: JsonPropertyName("contains_shop_database")] bool ContainsShopDatabase);

/// <summary>
/// Represents general information about a local shop data Excel export.
/// </summary>
/// <param name="FilePath">The created workbook path.</param>
/// <param name="FileName">The created workbook name.</param>
/// <param name="DestinationFolderPath">The base folder below <c>Export/Shops</c>.</param>
/// <param name="SizeBytes">The workbook size in bytes.</param>
/// <param name="WorksheetCount">The number of workbook worksheets.</param>
/// <param name="WorksheetNames">The workbook worksheet names.</param>
/// <param name="RemoteBackendDataSkipped">Whether remote backend rows were skipped.</param>
/// <param name="StartedUtc">The UTC timestamp when the export started.</param>
/// <param name="FinishedUtc">The UTC timestamp when the export finished.</param>
public sealed record ShopLocalDataExportInfo(
    [property: JsonPropertyName("file_path")] string FilePath,
    [property: JsonPropertyName("file_name")] string FileName,
    [property: JsonPropertyName("destination_folder_path")] string DestinationFolderPath,
    [property: JsonPropertyName("size_bytes")] long SizeBytes,
    [property: JsonPropertyName("worksheet_count")] int WorksheetCount,
    [property: JsonPropertyName("worksheet_names")] IReadOnlyList<string> WorksheetNames,
    [property: JsonPropertyName("remote_backend_data_skipped")] bool RemoteBackendDataSkipped,
    [property: JsonPropertyName("started_utc")] DateTime StartedUtc,
    [property: JsonPropertyName("finished_utc")] DateTime FinishedUtc);
