using System.Reflection;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;

/// <summary>
/// Details of an editor type (<see cref="ArticleEditorType"/>): the value that a style's JSON names it by
/// ("editorType"), the field into which its dedicated dialog writes the article's summary for the lists, and
/// an internal note shown to style authors. A type without the attribute gets its name as JSON value and the
/// article's text field as summary field.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public sealed class ArticleEditorTypeDetailsAttribute : Attribute
{
    /// <summary>The field that holds an article's summary text (one of <see cref="Core.WebArticle.PrimaryFieldNames"/>).</summary>
    public const string DefaultFormatStringFieldName = @"text";

    public string? JsonValue { get; set; }

    public string FormatStringFieldName { get; set; } = DefaultFormatStringFieldName;

    public string? InternalInformation { get; set; }

    public static ArticleEditorTypeDetailsAttribute Get(ArticleEditorType editorType)
    {
        var field = typeof(ArticleEditorType).GetField(editorType.ToString(), BindingFlags.Public | BindingFlags.Static);
        var attribute = field?.GetCustomAttribute<ArticleEditorTypeDetailsAttribute>() ?? new ArticleEditorTypeDetailsAttribute();
        attribute.JsonValue ??= editorType.ToString();
        return attribute;
    }
}
