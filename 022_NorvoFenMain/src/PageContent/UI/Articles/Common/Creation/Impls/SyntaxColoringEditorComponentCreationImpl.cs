/*
 * Sealed creation type without logic of its own; its constructor stores the field definition
 * through the base class, unchanged.
 */
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

namespace NorvoFen.Main.PageContent.UI.Articles.Common.Creation.Impls
{
    public sealed class SyntaxColoringEditorComponentCreationImpl : ComponentCreationImplBase
    {
        public SyntaxColoringEditorComponentCreationImpl(WebStyleFieldDefinitionBase fieldDefinition) : base(fieldDefinition)
        {
        }
    }
}
