using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Ergebnis des Lesens der Icons und Favicons des adressierten Projekts (ab AUA-2.0).
/// </summary>
/// <param name="Metadata">Metadaten des Ergebnisses.</param>
/// <param name="Project">Adressiertes Projekt.</param>
/// <param name="Favicons">Icons und Favicons des Projekts.</param>
public sealed record ProjectFaviconsResult(
    [property: JsonPropertyName("metadata")]
    AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("project")]
    ProjectInfo Project,
    [property: JsonPropertyName("favicons")]
    ProjectFaviconsInfo Favicons);
