/*
 * Only forwards the given field definition to the base constructor; no checks or extra state are
 * added here.
 */
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

namespace NorvoFen.Main.PageContent.UI.Articles.Common.Creation.Impls
{
    public sealed class ImageSelectComponentCreationImpl : ComponentCreationImplBase
    {
        public ImageSelectComponentCreationImpl(WebStyleFieldDefinitionBase fieldDefinition) : base(fieldDefinition)
        {
        }
    }
}
