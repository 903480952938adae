using System.Globalization;
using System.Xml;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// The small value helpers the tool methods share: argument normalizing, the "set when changed"
/// steps of the update tools (each changed field is named in changedFields), and the reading of
/// values kept as text in the project's dynamic settings and XML files.
/// </summary>
public sealed partial class ProjectReadService
{
    /// <summary>Store information of the tools' writes: for all output flavours.</summary>
    private static StoreInformation CreateStoreInformation() => new(OutputFlavor.All);

    /// <summary>The trimmed value; a null or blank value is refused for the named argument.</summary>
    private static string NormalizeRequired(string? value, string parameterName)
    {
        if (string.IsNullOrWhiteSpace(value))
        {
            throw new ArgumentException($"{parameterName} darf nicht leer sein.", parameterName);
        }

        return value.Trim();
    }

    /// <summary>The trimmed value, or null for a null or blank value.</summary>
    private static string? NormalizeOptional(string? value) =>
        string.IsNullOrWhiteSpace(value) ? null : value.Trim();

    /// <summary>Text of an optional field: trimmed, null when blank.</summary>
    private static string? NormalizeOptionalText(string? value) => NormalizeOptional(value);

    private static void SetIfChanged<T>(ICollection<string> changedFields, string fieldName, Func<T> getter, Action<T> setter, T value)
    {
        if (EqualityComparer<T>.Default.Equals(getter(), value))
        {
            return;
        }

        setter(value);
        changedFields.Add(fieldName);
    }

    /// <summary>A null value leaves the field as it is.</summary>
    private static void SetValueIfChanged<T>(ICollection<string> changedFields, string fieldName, Func<T> getter, Action<T> setter, T? value)
        where T : struct
    {
        if (value.HasValue)
        {
            SetIfChanged(changedFields, fieldName, getter, setter, value.Value);
        }
    }

    /// <summary>A null value leaves the field as it is (text fields: null is "not given", "" clears).</summary>
    private static void SetValueIfChanged<T>(ICollection<string> changedFields, string fieldName, Func<T?> getter, Action<T?> setter, T? value)
        where T : class
    {
        if (value != null && !Equals(getter(), value))
        {
            setter(value);
            changedFields.Add(fieldName);
        }
    }

    /// <summary>The same for a field that may hold no value itself (a nullable model property).</summary>
    private static void SetValueIfChanged<T>(ICollection<string> changedFields, string fieldName, Func<T?> getter, Action<T?> setter, T? value)
        where T : struct
    {
        if (value.HasValue && !Nullable.Equals(getter(), value))
        {
            setter(value);
            changedFields.Add(fieldName);
        }
    }

    /// <summary>A null value leaves the field as it is.</summary>
    private static void SetNullableIfProvided<T>(ICollection<string> changedFields, string fieldName, Func<T?> getter, Action<T?> setter, T? value)
        where T : struct =>
        SetValueIfChanged(changedFields, fieldName, getter, setter, value);

    /// <summary>A null value leaves the field as it is.</summary>
    private static void SetNullableIfProvided<T>(ICollection<string> changedFields, string fieldName, Func<T> getter, Action<T> setter, T? value)
        where T : struct =>
        SetValueIfChanged(changedFields, fieldName, getter, setter, value);

    /// <summary>
    /// A null value leaves the field as it is; an empty value clears it only with allowClear (a
    /// password is not cleared by an empty argument). The value is taken as given.
    /// </summary>
    private static void SetStringIfProvided(ICollection<string> changedFields, string fieldName, Func<string?> getter, Action<string> setter, string? value, bool allowClear = false)
    {
        if (value is null || (value.Length == 0 && !allowClear))
        {
            return;
        }

        if (string.Equals(getter() ?? string.Empty, value, StringComparison.Ordinal))
        {
            return;
        }

        setter(value);
        changedFields.Add(fieldName);
    }

    /// <summary>A null value leaves the field as it is; a blank value clears it; others are trimmed.</summary>
    private static void SetOptionalStringIfChanged(ICollection<string> changedFields, string fieldName, Func<string?> getter, Action<string?> setter, string? value)
    {
        if (value is null)
        {
            return;
        }

        var normalized = NormalizeOptional(value);
        if (string.Equals(getter() ?? string.Empty, normalized ?? string.Empty, StringComparison.Ordinal))
        {
            return;
        }

        setter(normalized);
        changedFields.Add(fieldName);
    }

    /// <summary>An enum member by name (case-insensitive) or number; anything else is refused.</summary>
    private static T ParseEnum<T>(string value, string parameterName)
        where T : struct, Enum
    {
        var normalized = NormalizeRequired(value, parameterName);
        if (Enum.TryParse<T>(normalized, true, out var result) && Enum.IsDefined(typeof(T), result))
        {
            return result;
        }

        throw new ArgumentException(
            $"{parameterName} muss einer der Werte {string.Join(", ", Enum.GetNames(typeof(T)))} sein.",
            parameterName);
    }

    /// <summary>A stored flag: a bool, or the text "true"/"1"; anything else (also missing) is false.</summary>
    private static bool ToBool(object? value) =>
        value switch
        {
            bool b => b,
            null => false,
            _ => value.ToString()!.Trim() is var text && (text.Equals("true", StringComparison.OrdinalIgnoreCase) || text == "1"),
        };

    /// <summary>A stored date (a DateTime or its invariant text); the default date when missing or unreadable.</summary>
    private static DateTime ToDateTime(object? value) =>
        value switch
        {
            DateTime date => date,
            string text when DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out var parsed) => parsed,
            _ => default,
        };

    private static int CountXmlNodes(XmlNode root, string xpath) => root.SelectNodes(xpath)?.Count ?? 0;

    /// <summary>The attribute's value, or null when the node has no such attribute.</summary>
    private static string? ReadXmlAttribute(XmlNode node, string attributeName) =>
        node.Attributes?[attributeName]?.Value;

    /// <summary>A CSS class or inline CSS value: trimmed, null when blank.</summary>
    private static string? NormalizeOptionalCssValue(string? value) => NormalizeOptional(value);

    private static string EnsureTrailingDirectorySeparator(string path) =>
        Path.EndsInDirectorySeparator(path) ? path : path + Path.DirectorySeparatorChar;

    /// <summary>Whether both stand for the same folder (full paths; case-insensitive on Windows).</summary>
    private static bool AreSameDirectory(DirectoryInfo? first, DirectoryInfo? second) =>
        first is not null && second is not null
        && string.Equals(
            Path.TrimEndingDirectorySeparator(Path.GetFullPath(first.FullName)),
            Path.TrimEndingDirectorySeparator(Path.GetFullPath(second.FullName)),
            OperatingSystem.IsWindows() ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal);

    /// <summary>Whether the folder is the parent folder itself or lies below it.</summary>
    private static bool IsSameOrChildDirectory(DirectoryInfo parent, DirectoryInfo folder) =>
        AreSameDirectory(parent, folder)
        || Path.GetFullPath(folder.FullName).StartsWith(
            EnsureTrailingDirectorySeparator(Path.GetFullPath(parent.FullName)),
            OperatingSystem.IsWindows() ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal);

    /// <summary>The folder of the named argument (environment variables expanded); it must exist.</summary>
    private static DirectoryInfo ResolveExistingDirectory(string? path, string parameterName)
    {
        var folder = new DirectoryInfo(Environment.ExpandEnvironmentVariables(NormalizeRequired(path, parameterName)));
        if (!folder.Exists)
        {
            throw new DirectoryNotFoundException($"Der Ordner „{folder.FullName}“ ({parameterName}) existiert nicht.");
        }

        return folder;
    }

    /// <summary>Number and total size of all files in the folder and its sub-folders.</summary>
    private static (int FileCount, long TotalBytes) GetDirectoryStats(DirectoryInfo folder)
    {
        var files = folder.EnumerateFiles("*", SearchOption.AllDirectories).ToList();
        return (files.Count, files.Sum(file => file.Length));
    }

    /// <summary>
    /// The folders, caches and backend the core is opened with; a given packaging folder (the
    /// tools' packagingFolderPath) replaces the one found beside the program.
    /// </summary>
    private static AutomationFolderEnvironment CreateFolderEnvironment(string? packagingFolderPath) =>
        new(packagingFolderPath: string.IsNullOrWhiteSpace(packagingFolderPath)
            ? null
            : new DirectoryInfo(Environment.ExpandEnvironmentVariables(packagingFolderPath.Trim())));
}
