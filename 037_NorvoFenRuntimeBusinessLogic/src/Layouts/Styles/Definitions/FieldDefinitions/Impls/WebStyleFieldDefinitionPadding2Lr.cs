using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

/// <summary>An article style field of the type Padding2Lr.</summary>
public sealed class WebStyleFieldDefinitionPadding2Lr : WebStyleFieldDefinitionBase
{
    public override StyleFieldType FieldType => StyleFieldType.Padding2Lr;
}
