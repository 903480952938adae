/*
 * Only forwards its field definition to the base; any access later goes through the inherited
 * read-only property.
 */
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

namespace NorvoFen.Main.PageContent.UI.Articles.Common.Creation.Impls
{
    public sealed class Padding4ComponentCreationImpl : ComponentCreationImplBase
    {
        public Padding4ComponentCreationImpl(WebStyleFieldDefinitionBase fieldDefinition) : base(fieldDefinition)
        {
        }
    }
}
