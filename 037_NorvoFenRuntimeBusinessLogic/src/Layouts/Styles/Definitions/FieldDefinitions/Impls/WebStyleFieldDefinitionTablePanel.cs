using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

/// <summary>An article style field of the type TablePanel.</summary>
public sealed class WebStyleFieldDefinitionTablePanel : WebStyleFieldDefinitionContainerBase
{
    public override StyleFieldType FieldType => StyleFieldType.TablePanel;
}
