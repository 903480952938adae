/*
 * Adds nothing beyond a constructor that relays the given field definition to the base class for
 * read-only storage.
 */
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

namespace NorvoFen.Main.PageContent.UI.Articles.Common.Creation.Impls
{
    public sealed class WebBrowserComponentCreationImpl : ComponentCreationImplBase
    {
        public WebBrowserComponentCreationImpl(WebStyleFieldDefinitionBase fieldDefinition) : base(fieldDefinition)
        {
        }
    }
}
