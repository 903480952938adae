/*
 * Only passes its field definition up to ComponentCreationImplBase; everything else it has comes
 * from the inherited base class.
 */
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

namespace NorvoFen.Main.PageContent.UI.Articles.Common.Creation.Impls
{
    public sealed class DateTimePickerComponentCreationImpl : ComponentCreationImplBase
    {
        public DateTimePickerComponentCreationImpl(WebStyleFieldDefinitionBase fieldDefinition) : base(fieldDefinition)
        {
        }
    }
}
