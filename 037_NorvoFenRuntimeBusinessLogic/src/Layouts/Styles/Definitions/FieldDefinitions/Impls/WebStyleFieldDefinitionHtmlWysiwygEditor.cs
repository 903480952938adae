using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

/// <summary>An article style field of the type HtmlWysiwygEditor.</summary>
public sealed class WebStyleFieldDefinitionHtmlWysiwygEditor : WebStyleFieldDefinitionBase
{
    public WebStyleFieldDefinitionHtmlWysiwygEditor()
    {
    }

    /// <summary>A new field of the style (it gets its ID when it is added).</summary>
    public WebStyleFieldDefinitionHtmlWysiwygEditor(IArticleStyleLike? styleLike)
        : base(styleLike)
    {
    }

    public override StyleFieldType FieldType => StyleFieldType.HtmlWysiwygEditor;

    public override bool IsHtmlFieldType => true;

    /// <summary>The editor with its smallest tool bar (widget.json field "minimalEditor").</summary>
    public bool MinimalEditor { get; set; }

    /// <summary>The extra tool bar buttons of the editor (widget.json field "toolBarButtons").</summary>
    public PreparedEditorToolBarButton[] PreparedToolBarButtons { get; set; } = Array.Empty<PreparedEditorToolBarButton>();

    protected override void readSpecific(Newtonsoft.Json.Linq.JObject json)
    {
        MinimalEditor = (bool?)json["minimalEditor"] ?? false;
        PreparedToolBarButtons = (json["toolBarButtons"] as Newtonsoft.Json.Linq.JArray)?.OfType<Newtonsoft.Json.Linq.JObject>().Select(PreparedEditorToolBarButton.FromJson).ToArray() ?? Array.Empty<PreparedEditorToolBarButton>();
    }

    protected override void writeSpecific(Newtonsoft.Json.Linq.JObject json)
    {
        json["minimalEditor"] = MinimalEditor;
        if (PreparedToolBarButtons.Length > 0) json["toolBarButtons"] = new Newtonsoft.Json.Linq.JArray(PreparedToolBarButtons.Select(b => b.ToJson()));
    }
}
