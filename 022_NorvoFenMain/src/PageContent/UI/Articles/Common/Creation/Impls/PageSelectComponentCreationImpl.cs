/*
 * Declares nothing beyond a constructor that passes the given field definition to
 * ComponentCreationImplBase as it is.
 */
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

namespace NorvoFen.Main.PageContent.UI.Articles.Common.Creation.Impls
{
    public sealed class PageSelectComponentCreationImpl : ComponentCreationImplBase
    {
        public PageSelectComponentCreationImpl(WebStyleFieldDefinitionBase fieldDefinition) : base(fieldDefinition)
        {
        }
    }
}
