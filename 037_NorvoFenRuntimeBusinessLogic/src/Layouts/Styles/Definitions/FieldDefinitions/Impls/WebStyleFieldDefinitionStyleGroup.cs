using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

/// <summary>An article style field of the type StyleGroup.</summary>
public sealed class WebStyleFieldDefinitionStyleGroup : WebStyleFieldDefinitionContainerBase
{
    public override StyleFieldType FieldType => StyleFieldType.StyleGroup;
}
