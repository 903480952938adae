using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

/// <summary>An article style field of the type Line.</summary>
public sealed class WebStyleFieldDefinitionLine : WebStyleFieldDefinitionBase
{
    public override StyleFieldType FieldType => StyleFieldType.Line;

    public override bool IsForGuiOnly => true;
}
