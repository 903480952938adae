using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

/// <summary>An article style field of the type InfoIcon.</summary>
public sealed class WebStyleFieldDefinitionInfoIcon : WebStyleFieldDefinitionBase
{
    public override StyleFieldType FieldType => StyleFieldType.InfoIcon;

    public override bool IsForGuiOnly => true;
}
