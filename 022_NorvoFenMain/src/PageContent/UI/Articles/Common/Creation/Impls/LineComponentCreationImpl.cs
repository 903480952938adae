/*
 * Only a constructor, which passes the field definition to the base, where it stays read-only
 * afterwards.
 */
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

namespace NorvoFen.Main.PageContent.UI.Articles.Common.Creation.Impls
{
    public sealed class LineComponentCreationImpl : ComponentCreationImplBase
    {
        public LineComponentCreationImpl(WebStyleFieldDefinitionBase fieldDefinition) : base(fieldDefinition)
        {
        }
    }
}
