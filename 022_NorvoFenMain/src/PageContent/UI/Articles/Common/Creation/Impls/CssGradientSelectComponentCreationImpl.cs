/*
 * A sealed subclass whose constructor forwards the field definition to the base, adding no fields
 * or methods of its own.
 */
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

namespace NorvoFen.Main.PageContent.UI.Articles.Common.Creation.Impls
{
    public sealed class CssGradientSelectComponentCreationImpl : ComponentCreationImplBase
    {
        public CssGradientSelectComponentCreationImpl(WebStyleFieldDefinitionBase fieldDefinition) : base(fieldDefinition)
        {
        }
    }
}
