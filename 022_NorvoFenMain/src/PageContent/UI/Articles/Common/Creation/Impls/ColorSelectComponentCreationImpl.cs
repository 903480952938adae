/*
 * Holds no logic of its own; the single constructor passes the field definition to the base, where
 * it is stored.
 */
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

namespace NorvoFen.Main.PageContent.UI.Articles.Common.Creation.Impls
{
    public sealed class ColorSelectComponentCreationImpl : ComponentCreationImplBase
    {
        public ColorSelectComponentCreationImpl(WebStyleFieldDefinitionBase fieldDefinition) : base(fieldDefinition)
        {
        }
    }
}
