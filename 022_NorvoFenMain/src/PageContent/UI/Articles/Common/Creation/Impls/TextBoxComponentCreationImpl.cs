/*
 * A sealed subclass whose constructor hands the field definition to the base and does nothing else
 * here.
 */
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

namespace NorvoFen.Main.PageContent.UI.Articles.Common.Creation.Impls
{
    public sealed class TextBoxComponentCreationImpl : ComponentCreationImplBase
    {
        public TextBoxComponentCreationImpl(WebStyleFieldDefinitionBase fieldDefinition) : base(fieldDefinition)
        {
        }
    }
}
