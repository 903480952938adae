/*
 * Relays the field definition to the base constructor and declares nothing else; derived access
 * goes through FieldDefinition.
 */
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

namespace NorvoFen.Main.PageContent.UI.Articles.Common.Creation.Impls
{
    public sealed class FlexboxAlignComponentCreationImpl : ComponentCreationImplBase
    {
        public FlexboxAlignComponentCreationImpl(WebStyleFieldDefinitionBase fieldDefinition) : base(fieldDefinition)
        {
        }
    }
}
