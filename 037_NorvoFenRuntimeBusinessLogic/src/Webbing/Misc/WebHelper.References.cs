using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Misc;

public static partial class WebHelper
{
    /// <summary>
    /// The reference of this type to the object ID ("oid://image/…"); for <see cref="ObjectType.Unknown"/>
    /// the plain object ID. A text that is a reference already is given back as it is.
    /// </summary>
    public static string BuildObjectIDString(string objectID, ObjectType type)
    {
        if (DetectObjectType(objectID, out _) != ObjectType.Unknown) return objectID.Trim();
        return type == ObjectType.Unknown
            ? (objectID?.Trim() ?? throw new ArgumentNullException(nameof(objectID)))
            : build(type, objectID);
    }

    /// <summary>As <see cref="BuildObjectIDString(string, ObjectType)"/>, but null for an empty object ID.</summary>
    public static string? IntelligentBuildObjectIDString(this string? objectID, ObjectType type) =>
        string.IsNullOrWhiteSpace(objectID) ? null : BuildObjectIDString(objectID!, type);

    /// <summary>The plain object ID of a reference of this type (or of a plain object ID); null for a reference of another type.</summary>
    public static string? ExtractObjectIDString(string? reference, ObjectType type)
    {
        var detected = DetectObjectType(reference, out var objectID);
        return detected == type || detected == ObjectType.Unknown ? objectID : null;
    }

    /// <summary>What a reference names, as the user knows it (the page's or asset's name); the text itself when it names nothing there.</summary>
    public static string? GetUserReadableObjectName(this string? reference, WebProject project)
    {
        if (string.IsNullOrWhiteSpace(reference) || project == null || !project.IsLoaded) return reference;
        var type = DetectObjectType(reference, out _);
        return type switch
        {
            ObjectType.Page => project.PageManager.GetPageByObjectIDLazy(reference)?.Name,
            ObjectType.Article => project.ArticleManager.GetArticleByObjectIDLazy(reference)?.NameIntelligent,
            ObjectType.Image => project.AssetManager.GetImageAssetByObjectIDLazy(reference)?.Name,
            ObjectType.File => project.AssetManager.GetFileAssetByObjectIDLazy(reference)?.Name,
            _ => null,
        } ?? reference;
    }

    /// <summary>An address without a scheme gets "http://" (an external link as the user typed it, e.g. "www.beispiel.de").</summary>
    public static void AdjustProtocol(ref string url)
    {
        var trimmed = url?.Trim();
        if (string.IsNullOrEmpty(trimmed)) return;
        if (trimmed!.StartsWith("#", StringComparison.Ordinal) || trimmed.StartsWith("/", StringComparison.Ordinal)) return;
        if (trimmed.Contains("://") || trimmed.StartsWith("mailto:", StringComparison.OrdinalIgnoreCase)
            || trimmed.StartsWith("tel:", StringComparison.OrdinalIgnoreCase) || trimmed.StartsWith("javascript:", StringComparison.OrdinalIgnoreCase))
        {
            url = trimmed;
            return;
        }

        url = @"http://" + trimmed;
    }
}
