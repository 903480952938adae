using System.Reflection;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;

/// <summary>
/// What the program knows of an editor kind (<see cref="ArticleEditorType"/>), set on the kinds of the enum:
/// the article value into which the editor writes its summary for the article lists (<see cref="FormatStringFieldName"/>),
/// and a note for the widget's author (<see cref="InternalInformation"/>). A kind without the attribute has neither.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public sealed class ArticleEditorTypeDetailsAttribute : Attribute
{
    public ArticleEditorType Type { get; private set; }

    /// <summary>The article value that gets the editor's summary text; null: the editor writes none.</summary>
    public string? FormatStringFieldName { get; set; }

    /// <summary>A note on the editor kind for the widget's author; null: none.</summary>
    public string? InternalInformation { get; set; }

    /// <summary>The kind's name in widget.json ("editorType").</summary>
    public string JsonValue => Type.ToString();

    /// <summary>The details of the kind (never null: a kind without the attribute gets empty details).</summary>
    public static ArticleEditorTypeDetailsAttribute Get(ArticleEditorType type)
    {
        var name = Enum.GetName(typeof(ArticleEditorType), type);
        var details = (name == null ? null : typeof(ArticleEditorType).GetField(name)?.GetCustomAttribute<ArticleEditorTypeDetailsAttribute>())
                      ?? new ArticleEditorTypeDetailsAttribute();
        details.Type = type;
        return details;
    }
}
