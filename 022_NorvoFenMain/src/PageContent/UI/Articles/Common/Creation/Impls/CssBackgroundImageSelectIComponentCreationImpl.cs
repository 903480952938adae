/*
 * Contributes no members beyond a constructor, which passes the field definition to the base class
 * for storage as given.
 */
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

namespace NorvoFen.Main.PageContent.UI.Articles.Common.Creation.Impls
{
    public sealed class CssBackgroundImageSelectIComponentCreationImpl : ComponentCreationImplBase
    {
        public CssBackgroundImageSelectIComponentCreationImpl(WebStyleFieldDefinitionBase fieldDefinition) : base(fieldDefinition)
        {
        }
    }
}
