using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

/// <summary>An article style field of the type HtmlAnnotation.</summary>
public sealed class WebStyleFieldDefinitionHtmlAnnotation : WebStyleFieldDefinitionBase
{
    public override StyleFieldType FieldType => StyleFieldType.HtmlAnnotation;

    public override bool IsHtmlFieldType => true;
}
