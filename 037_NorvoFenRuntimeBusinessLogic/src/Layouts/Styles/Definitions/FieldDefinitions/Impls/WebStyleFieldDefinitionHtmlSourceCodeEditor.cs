using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

/// <summary>An article style field of the type HtmlSourceCodeEditor.</summary>
public sealed class WebStyleFieldDefinitionHtmlSourceCodeEditor : WebStyleFieldDefinitionBase
{
    public override StyleFieldType FieldType => StyleFieldType.HtmlSourceCodeEditor;

    public override bool IsHtmlFieldType => true;
}
