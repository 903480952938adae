using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using Newtonsoft.Json.Linq;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

/// <summary>An article style field of the type TextBoxSingleLine ("isPassword", "maxCharacters": 0 = no limit).</summary>
public sealed class WebStyleFieldDefinitionTextBoxSingleLine : WebStyleFieldDefinitionBase
{
    public WebStyleFieldDefinitionTextBoxSingleLine()
    {
    }

    /// <summary>A new field of the style (it gets its ID when it is added).</summary>
    public WebStyleFieldDefinitionTextBoxSingleLine(IArticleStyleLike? styleLike)
        : base(styleLike)
    {
    }

    public override StyleFieldType FieldType => StyleFieldType.TextBoxSingleLine;

    public bool IsPassword { get; set; }

    public int MaxCharacters { get; set; }

    protected override void readSpecific(JObject json)
    {
        IsPassword = (bool?)json["isPassword"] ?? false;
        MaxCharacters = (int?)json["maxCharacters"] ?? 0;
    }

    protected override void writeSpecific(JObject json)
    {
        json["isPassword"] = IsPassword;
        json["maxCharacters"] = MaxCharacters;
    }
}
