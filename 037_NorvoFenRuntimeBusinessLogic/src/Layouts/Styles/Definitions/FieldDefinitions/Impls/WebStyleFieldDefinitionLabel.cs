using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

/// <summary>An article style field of the type Label.</summary>
public sealed class WebStyleFieldDefinitionLabel : WebStyleFieldDefinitionBase
{
    public override StyleFieldType FieldType => StyleFieldType.Label;

    public override bool IsForGuiOnly => true;
}
