/*
 * Declares only a constructor; the field definition it is given ends up in the inherited protected
 * property, without any checks.
 */
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

namespace NorvoFen.Main.PageContent.UI.Articles.Common.Creation.Impls
{
    public sealed class CssBackgroundImageSelectSimpleComponentCreationImpl : ComponentCreationImplBase
    {
        public CssBackgroundImageSelectSimpleComponentCreationImpl(WebStyleFieldDefinitionBase fieldDefinition) : base(fieldDefinition)
        {
        }
    }
}
