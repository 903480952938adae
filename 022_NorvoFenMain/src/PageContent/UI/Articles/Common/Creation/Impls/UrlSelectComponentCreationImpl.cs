/*
 * Holds no logic: the field definition goes unchanged to ComponentCreationImplBase, which stores
 * it for derived code.
 */
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

namespace NorvoFen.Main.PageContent.UI.Articles.Common.Creation.Impls
{
    public sealed class UrlSelectComponentCreationImpl : ComponentCreationImplBase
    {
        public UrlSelectComponentCreationImpl(WebStyleFieldDefinitionBase fieldDefinition) : base(fieldDefinition)
        {
        }
    }
}
