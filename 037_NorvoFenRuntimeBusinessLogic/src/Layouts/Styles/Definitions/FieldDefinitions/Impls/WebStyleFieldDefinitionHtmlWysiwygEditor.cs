using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

/// <summary>An article style field of the type HtmlWysiwygEditor.</summary>
public sealed class WebStyleFieldDefinitionHtmlWysiwygEditor : WebStyleFieldDefinitionBase
{
    public override StyleFieldType FieldType => StyleFieldType.HtmlWysiwygEditor;

    public override bool IsHtmlFieldType => true;

    /// <summary>The editor with its smallest tool bar (widget.json field "minimalEditor").</summary>
    public bool MinimalEditor { get; set; }

    protected override void readSpecific(Newtonsoft.Json.Linq.JObject json) => MinimalEditor = (bool?)json["minimalEditor"] ?? false;

    protected override void writeSpecific(Newtonsoft.Json.Linq.JObject json) => json["minimalEditor"] = MinimalEditor;
}
