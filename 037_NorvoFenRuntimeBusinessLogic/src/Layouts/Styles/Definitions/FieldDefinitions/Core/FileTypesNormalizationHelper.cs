namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

/// <summary>
/// The file types that a file field allows ("allowedFileTypes" of its definition), written as the
/// layout author pleases ("pdf, doc", "*.pdf;*.doc", ".pdf .docx"): as a file dialog pattern, and
/// whether a file extension is one of them. No types (or "*", "*.*") allow every file.
/// </summary>
public static class FileTypesNormalizationHelper
{
    private static readonly char[] Separators = { ',', ';', ' ', '|', '\t' };

    /// <summary>The pattern of a file dialog filter: "*.pdf;*.doc", "*.*" for every file.</summary>
    public static string Normalize(string? allowedFileTypes)
    {
        var extensions = getExtensions(allowedFileTypes);
        return extensions == null ? @"*.*" : string.Join(@";", extensions.Select(e => @"*." + e));
    }

    /// <summary>Whether the extension (".pdf" or "pdf") is one of the allowed types.</summary>
    public static bool IsMatch(string? fileExtension, string? allowedFileTypes)
    {
        var extensions = getExtensions(allowedFileTypes);
        if (extensions == null) return true;
        var extension = (fileExtension ?? string.Empty).Trim().TrimStart('.');
        return extensions.Contains(extension, StringComparer.OrdinalIgnoreCase);
    }

    /// <summary>The extensions without dot, in lower case; null when every file is allowed.</summary>
    private static string[]? getExtensions(string? allowedFileTypes)
    {
        var extensions = (allowedFileTypes ?? string.Empty)
            .Split(Separators, StringSplitOptions.RemoveEmptyEntries)
            .Select(t => t.Trim().TrimStart('*').TrimStart('.').ToLowerInvariant())
            .ToArray();
        if (extensions.Length == 0 || extensions.Any(e => e.Length == 0 || e == @"*")) return null;
        return extensions.Distinct().ToArray();
    }
}
