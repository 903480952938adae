using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Misc;

/// <summary>
/// Object references as the values of pages, articles and settings keep them:
/// "oid://page/&lt;ObjectID&gt;", "oid://article/…", "oid://image/…", "oid://file/…".
/// </summary>
public static partial class WebHelper
{
    public const string ObjectIDPrefix = @"oid://";

    private static readonly (ObjectType Type, string Name)[] _typeNames =
    {
        (ObjectType.Page, @"page"),
        (ObjectType.Article, @"article"),
        (ObjectType.Image, @"image"),
        (ObjectType.File, @"file"),
    };

    public static string BuildObjectIDString(WebPage page) => build(ObjectType.Page, page?.ObjectID);

    public static string BuildObjectIDString(WebArticle article) => build(ObjectType.Article, article?.ObjectID);

    public static string BuildObjectIDString(this WebImageAsset asset) => build(ObjectType.Image, asset?.ObjectID);

    public static string BuildObjectIDString(WebFileAsset asset) => build(ObjectType.File, asset?.ObjectID);

    public static ObjectType DetectObjectType(string? reference) => DetectObjectType(reference, out _);

    /// <summary>
    /// The type a reference names and its plain object ID; a text without the prefix (or with an
    /// unknown type) is <see cref="ObjectType.Unknown"/> and its own object ID.
    /// </summary>
    public static ObjectType DetectObjectType(this string? reference, out string? objectID)
    {
        objectID = reference?.Trim();
        if (string.IsNullOrEmpty(objectID) || !objectID!.StartsWith(ObjectIDPrefix, StringComparison.OrdinalIgnoreCase))
        {
            return ObjectType.Unknown;
        }

        var rest = objectID.Substring(ObjectIDPrefix.Length);
        var slash = rest.IndexOf('/');
        if (slash <= 0) return ObjectType.Unknown;

        var name = rest.Substring(0, slash);
        foreach (var (type, typeName) in _typeNames)
        {
            if (!string.Equals(typeName, name, StringComparison.OrdinalIgnoreCase)) continue;
            objectID = rest.Substring(slash + 1).Trim();
            return type;
        }

        return ObjectType.Unknown;
    }

    /// <summary>The plain object ID of a reference (the text itself when it is none).</summary>
    public static string? GetPlainObjectID(string? reference)
    {
        DetectObjectType(reference, out var objectID);
        return objectID;
    }

    private static string build(ObjectType type, string? objectID)
    {
        if (string.IsNullOrWhiteSpace(objectID)) throw new ArgumentException("Das Objekt hat keine ObjectID.", nameof(objectID));
        return ObjectIDPrefix + _typeNames.First(t => t.Type == type).Name + "/" + objectID!.Trim();
    }
}
