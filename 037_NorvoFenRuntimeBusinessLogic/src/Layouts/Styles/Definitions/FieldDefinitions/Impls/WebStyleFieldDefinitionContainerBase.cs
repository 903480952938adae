using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

/// <summary>A field that groups other fields on the input form.</summary>
public abstract class WebStyleFieldDefinitionContainerBase : WebStyleFieldDefinitionBase
{
    public List<WebStyleFieldDefinitionBase> Children { get; } = new();

    public override bool IsForGuiOnly => true;
}
