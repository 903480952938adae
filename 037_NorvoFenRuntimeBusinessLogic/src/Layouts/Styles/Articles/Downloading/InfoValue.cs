namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.Downloading;

/// <summary>A key/value pair of a download request or answer (e.g. "__mustRebuildWebsite").</summary>
public sealed class InfoValue
{
    public string Key { get; set; } = string.Empty;

    public string? Value { get; set; }
}
