/*
 * Holds no logic of its own: the constructor stores the field definition through the base class as
 * given.
 */
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

namespace NorvoFen.Main.PageContent.UI.Articles.Common.Creation.Impls
{
    public sealed class MemoEditComponentCreationImpl : ComponentCreationImplBase
    {
        public MemoEditComponentCreationImpl(WebStyleFieldDefinitionBase fieldDefinition) : base(fieldDefinition)
        {
        }
    }
}
