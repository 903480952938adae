using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

/// <summary>An article style field of the type SingleLineUpDown.</summary>
public sealed class WebStyleFieldDefinitionSingleLineUpDown : WebStyleFieldDefinitionBase
{
    public override StyleFieldType FieldType => StyleFieldType.SingleLineUpDown;
}
