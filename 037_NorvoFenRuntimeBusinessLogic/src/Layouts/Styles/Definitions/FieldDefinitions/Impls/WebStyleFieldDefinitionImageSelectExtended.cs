using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

/// <summary>An article style field of the type ImageSelectExtended.</summary>
public sealed class WebStyleFieldDefinitionImageSelectExtended : WebStyleFieldDefinitionBase
{
    public override StyleFieldType FieldType => StyleFieldType.ImageSelectExtended;
}
