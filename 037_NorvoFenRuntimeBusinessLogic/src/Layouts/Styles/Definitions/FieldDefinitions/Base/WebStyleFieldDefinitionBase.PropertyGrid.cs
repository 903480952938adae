using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitionsGridProvider.Base;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

public abstract partial class WebStyleFieldDefinitionBase
{
    /// <summary>The field's settings for a property grid (a new view of the field each time).</summary>
    public virtual StyleFieldDefinitionPropertyGridProviderBase PropertyGridProvider => new(this);
}
