/*
 * Sealed creation type that just relays the supplied field definition to the base class through
 * its only constructor.
 */
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

namespace NorvoFen.Main.PageContent.UI.Articles.Common.Creation.Impls
{
    public sealed class ComboBoxComponentCreationImpl : ComponentCreationImplBase
    {
        public ComboBoxComponentCreationImpl(WebStyleFieldDefinitionBase fieldDefinition) : base(fieldDefinition)
        {
        }
    }
}
