/*
 * Sealed type whose only member is a constructor that forwards the given field definition
 * unchanged to the base class.
 */
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

namespace NorvoFen.Main.PageContent.UI.Articles.Common.Creation.Impls
{
    public sealed class ArticleOverviewComponentCreationImpl : ComponentCreationImplBase
    {
        public ArticleOverviewComponentCreationImpl(WebStyleFieldDefinitionBase fieldDefinition) : base(fieldDefinition)
        {
        }
    }
}
