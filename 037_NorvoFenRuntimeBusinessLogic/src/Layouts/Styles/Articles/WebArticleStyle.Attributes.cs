using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;

public sealed partial class WebArticleStyle
{
    /// <summary>
    /// The field that edits an attribute's value (an attribute's field style holds one): the first field,
    /// in the order of all fields, that is no group of fields; null when there is none.
    /// </summary>
    public WebStyleFieldDefinitionBase? GetInnermostDefinitionAllFlatForAttributes() =>
        GetFieldDefinitionsAllFlat().FirstOrDefault(f => f is not WebStyleFieldDefinitionContainerBase);
}
