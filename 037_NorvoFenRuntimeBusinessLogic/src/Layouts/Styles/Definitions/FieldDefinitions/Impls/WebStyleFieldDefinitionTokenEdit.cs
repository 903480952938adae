using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

/// <summary>An article style field of the type TokenEdit.</summary>
public sealed class WebStyleFieldDefinitionTokenEdit : WebStyleFieldDefinitionBase
{
    public override StyleFieldType FieldType => StyleFieldType.TokenEdit;
}
