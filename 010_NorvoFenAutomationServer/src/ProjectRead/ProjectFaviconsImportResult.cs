using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Ergebnis des Aktualisierens der Favicons aus einem separaten Quellprojekt (ab AUA-2.0).
/// </summary>
/// <param name="Metadata">Metadaten des Ergebnisses.</param>
/// <param name="Mutation">Informationen zur Mutation.</param>
/// <param name="Project">Zielprojekt, dessen Favicons aktualisiert wurden.</param>
/// <param name="Import">Informationen zum verwendeten Quellprojekt.</param>
/// <param name="Favicons">Icons und Favicons des Zielprojekts.</param>
public sealed record ProjectFaviconsImportResult(
    [property: JsonPropertyName("metadata")]
    AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("mutation")]
    AutomationMutationInfo Mutation,
    [property: JsonPropertyName("project")]
    ProjectInfo Project,
    [property: JsonPropertyName("import")]
    ProjectFaviconsImportInfo Import,
    [property: JsonPropertyName("favicons")]
    ProjectFaviconsInfo Favicons);
