using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using Newtonsoft.Json.Linq;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

/// <summary>An article style field of the type Label ("title", "size": Normal/Small/Large, "bold", "isGrayed").</summary>
public sealed class WebStyleFieldDefinitionLabel : WebStyleFieldDefinitionBase
{
    public WebStyleFieldDefinitionLabel()
    {
    }

    /// <summary>A new field of the style (it gets its ID when it is added).</summary>
    public WebStyleFieldDefinitionLabel(IArticleStyleLike? styleLike)
        : base(styleLike)
    {
    }

    public enum LabelSize
    {
        Normal,
        Small,
        Large,
    }

    public override StyleFieldType FieldType => StyleFieldType.Label;

    public override bool IsForGuiOnly => true;

    /// <summary>The text shown (else the label).</summary>
    public string? Title { get; set; }

    public LabelSize Size { get; set; }

    public bool Bold { get; set; }

    public bool IsGrayed { get; set; }

    protected override void readSpecific(JObject json)
    {
        Title = (string?)json["title"];
        Size = Enum.TryParse<LabelSize>((string?)json["size"], true, out var size) ? size : LabelSize.Normal;
        Bold = (bool?)json["bold"] ?? false;
        IsGrayed = (bool?)json["isGrayed"] ?? false;
    }

    protected override void writeSpecific(JObject json)
    {
        json["title"] = Title;
        json["size"] = Size.ToString();
        json["bold"] = Bold;
        json["isGrayed"] = IsGrayed;
    }
}
