using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

/// <summary>An article style field of the type Padding4.</summary>
public sealed class WebStyleFieldDefinitionPadding4 : WebStyleFieldDefinitionBase
{
    public override StyleFieldType FieldType => StyleFieldType.Padding4;
}
