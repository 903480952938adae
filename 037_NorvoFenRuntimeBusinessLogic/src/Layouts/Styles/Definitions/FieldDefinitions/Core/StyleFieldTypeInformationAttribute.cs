using System.Reflection;
using Newtonsoft.Json.Linq;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

/// <summary>
/// What the forms show of a kind of field (<see cref="StyleFieldType"/>): its title, the name widget.json
/// gives it, and whether an attribute's value can be edited with it. Set on the kinds of the enum.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public sealed class StyleFieldTypeInformationAttribute : Attribute
{
    public StyleFieldTypeInformationAttribute(string typeTitle)
    {
        TypeTitle = typeTitle;
    }

    public StyleFieldType Type { get; private set; }

    /// <summary>The kind's title in the forms.</summary>
    public string? TypeTitle { get; }

    /// <summary>The kind's name in widget.json ("type").</summary>
    public string? JsonName => Type.ToString();

    /// <summary>True for a kind that the attribute dialog offers for an attribute's value.</summary>
    public bool IsUsableInAttributes { get; set; }

    /// <summary>The information of a kind; null for none or a kind without it.</summary>
    public static StyleFieldTypeInformationAttribute? Get(StyleFieldType? type)
    {
        if (type == null) return null;
        var name = Enum.GetName(typeof(StyleFieldType), type.Value);
        var information = name == null ? null : typeof(StyleFieldType).GetField(name)?.GetCustomAttribute<StyleFieldTypeInformationAttribute>();
        if (information != null) information.Type = type.Value;
        return information;
    }

    /// <summary>A new field of this kind for the style.</summary>
    public WebStyleFieldDefinitionBase CreateWebStyleFieldDefinitionInstance(IArticleStyleLike? styleLike)
    {
        var field = WebStyleFieldDefinitionBase.FromJson(new JObject { ["type"] = JsonName });
        field.StyleLike = styleLike;
        return field;
    }
}
