/*
 * Its single constructor forwards the field definition to the base; the class itself declares no
 * other members or logic.
 */
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

namespace NorvoFen.Main.PageContent.UI.Articles.Common.Creation.Impls
{
    public sealed class HtmlWysiwygEditorComponentCreationImpl : ComponentCreationImplBase
    {
        public HtmlWysiwygEditorComponentCreationImpl(WebStyleFieldDefinitionBase fieldDefinition) : base(fieldDefinition)
        {
        }
    }
}
