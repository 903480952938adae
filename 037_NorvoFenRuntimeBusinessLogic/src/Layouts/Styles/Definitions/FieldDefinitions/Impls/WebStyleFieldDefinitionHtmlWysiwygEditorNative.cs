using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

/// <summary>An article style field of the type HtmlWysiwygEditorNative (the editor in the browser component).</summary>
public sealed class WebStyleFieldDefinitionHtmlWysiwygEditorNative : WebStyleFieldDefinitionBase
{
    public WebStyleFieldDefinitionHtmlWysiwygEditorNative()
    {
    }

    /// <summary>A new field of the style (it gets its ID when it is added).</summary>
    public WebStyleFieldDefinitionHtmlWysiwygEditorNative(IArticleStyleLike? styleLike)
        : base(styleLike)
    {
    }

    public override StyleFieldType FieldType => StyleFieldType.HtmlWysiwygEditorNative;

    public override bool IsHtmlFieldType => true;

    /// <summary>The editor with its smallest tool bar (widget.json field "minimalEditor").</summary>
    public bool MinimalEditor { get; set; }

    protected override void readSpecific(Newtonsoft.Json.Linq.JObject json) => MinimalEditor = (bool?)json["minimalEditor"] ?? false;

    protected override void writeSpecific(Newtonsoft.Json.Linq.JObject json) => json["minimalEditor"] = MinimalEditor;
}
