/*
 * Sealed type holding no logic: construction relays the field definition to the base, which
 * exposes it as protected.
 */
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

namespace NorvoFen.Main.PageContent.UI.Articles.Common.Creation.Impls
{
    public sealed class ImageAlbumSelectComponentCreationImpl : ComponentCreationImplBase
    {
        public ImageAlbumSelectComponentCreationImpl(WebStyleFieldDefinitionBase fieldDefinition) : base(fieldDefinition)
        {
        }
    }
}
