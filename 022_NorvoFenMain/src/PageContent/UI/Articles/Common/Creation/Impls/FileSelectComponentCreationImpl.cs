/*
 * Sealed creation type with no logic: its constructor hands the given field definition to the base
 * class unchanged.
 */
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

namespace NorvoFen.Main.PageContent.UI.Articles.Common.Creation.Impls
{
    public sealed class FileSelectComponentCreationImpl : ComponentCreationImplBase
    {
        public FileSelectComponentCreationImpl(WebStyleFieldDefinitionBase fieldDefinition) : base(fieldDefinition)
        {
        }
    }
}
