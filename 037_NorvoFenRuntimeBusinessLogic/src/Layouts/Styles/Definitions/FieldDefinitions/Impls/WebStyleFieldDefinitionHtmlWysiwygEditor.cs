using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

/// <summary>An article style field of the type HtmlWysiwygEditor.</summary>
public sealed class WebStyleFieldDefinitionHtmlWysiwygEditor : WebStyleFieldDefinitionBase
{
    public override StyleFieldType FieldType => StyleFieldType.HtmlWysiwygEditor;

    public override bool IsHtmlFieldType => true;
}
