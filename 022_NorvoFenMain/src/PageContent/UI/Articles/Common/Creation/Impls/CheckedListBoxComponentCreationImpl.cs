/*
 * Only forwards its field definition to the base constructor; all state lives in the inherited
 * read-only FieldDefinition property.
 */
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

namespace NorvoFen.Main.PageContent.UI.Articles.Common.Creation.Impls
{
    public sealed class CheckedListBoxComponentCreationImpl : ComponentCreationImplBase
    {
        public CheckedListBoxComponentCreationImpl(WebStyleFieldDefinitionBase fieldDefinition) : base(fieldDefinition)
        {
        }
    }
}
