/*
 * A sealed subclass whose only member forwards the field definition to the base, which keeps it as
 * a protected property.
 */
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

namespace NorvoFen.Main.PageContent.UI.Articles.Common.Creation.Impls
{
    public sealed class MultiplePageSelectionComponentCreationImpl : ComponentCreationImplBase
    {
        public MultiplePageSelectionComponentCreationImpl(WebStyleFieldDefinitionBase fieldDefinition) : base(fieldDefinition)
        {
        }
    }
}
