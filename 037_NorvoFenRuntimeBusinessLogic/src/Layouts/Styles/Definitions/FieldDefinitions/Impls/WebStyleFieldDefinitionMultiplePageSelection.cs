using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

/// <summary>An article style field of the type MultiplePageSelection.</summary>
public sealed class WebStyleFieldDefinitionMultiplePageSelection : WebStyleFieldDefinitionBase
{
    public override StyleFieldType FieldType => StyleFieldType.MultiplePageSelection;
}
