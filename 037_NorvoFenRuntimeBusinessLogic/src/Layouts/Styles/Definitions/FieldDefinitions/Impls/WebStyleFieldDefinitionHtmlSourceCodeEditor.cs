using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

/// <summary>An article style field of the type HtmlSourceCodeEditor.</summary>
public sealed class WebStyleFieldDefinitionHtmlSourceCodeEditor : WebStyleFieldDefinitionBase
{
    public WebStyleFieldDefinitionHtmlSourceCodeEditor()
    {
    }

    /// <summary>A new field of the style (it gets its ID when it is added).</summary>
    public WebStyleFieldDefinitionHtmlSourceCodeEditor(IArticleStyleLike? styleLike)
        : base(styleLike)
    {
    }

    public override StyleFieldType FieldType => StyleFieldType.HtmlSourceCodeEditor;

    public override bool IsHtmlFieldType => true;

    /// <summary>The language the editor colours ("html", "css", "javascript"). (widget.json field "language")</summary>
    public string Language { get => setting<string>(@"language", "html"); set => setSetting(@"language", value); }
}
