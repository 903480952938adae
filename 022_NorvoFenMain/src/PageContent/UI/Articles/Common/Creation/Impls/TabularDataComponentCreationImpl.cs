/*
 * Only relays the supplied field definition to the base; the class adds no fields, properties or
 * methods of its own.
 */
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

namespace NorvoFen.Main.PageContent.UI.Articles.Common.Creation.Impls
{
    public sealed class TabularDataComponentCreationImpl : ComponentCreationImplBase
    {
        public TabularDataComponentCreationImpl(WebStyleFieldDefinitionBase fieldDefinition) : base(fieldDefinition)
        {
        }
    }
}
