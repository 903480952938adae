/*
 * Puts one deleted recycler item on the producer clipboard. PutOnClipboard uses the item's
 * DeletedItemType to pick the matching ProducerClipboard method. It passes that method an empty ID
 * collection, or page ID 0, together with a callback. The callback marks the clipboard model as
 * coming from the recycler and stores the full path of the folder the item was loaded from. That
 * path is the only link to the deleted item that the clipboard receives. A null model does
 * nothing, and a type without a case throws.
 */
using NorvoFen.Main.Clipboard;
using NorvoFen.Main.Clipboard.Models;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Models;

namespace NorvoFen.Main.Recycler.ViewControllers;

internal static class RecyclerClipboardController
{
    public static void PutOnClipboard(
        RecyclerDeletedItemModel? model)
    {
        // A null model means nothing is selected, so the method returns without touching the
        // clipboard.
        if (model is not null)
        {
            switch (model.Type)
            {
                case DeletedItemType.Article:
                    // No IDs are passed here, so RecyclerFolderPath set in the callback is what
                    // ties the clipboard to the deleted item. Every case below repeats this
                    // pattern for its own clipboard model type.
                    ProducerClipboard.PutArticlesOnClipboard(new IntCollection(),
                        true, (ModelProducerArticlesClipboard clipboard) =>
                        {
                            clipboard.IsFromRecycler = true;
                            clipboard.RecyclerFolderPath = model.LoadedFromFolder.FullName;
                        });
                    break;

                case DeletedItemType.Paragraph:
                    ProducerClipboard.PutParagraphsOnClipboard(new IntCollection(),
                        true, (ModelProducerParagraphsClipboard clipboard) =>
                        {
                            clipboard.IsFromRecycler = true;
                            clipboard.RecyclerFolderPath = model.LoadedFromFolder.FullName;
                        });
                    break;

                case DeletedItemType.ParagraphColumn:
                    ProducerClipboard.PutParagraphColumnsOnClipboard(new IntCollection(),
                        true, (ModelProducerParagraphColumnsClipboard clipboard) =>
                        {
                            clipboard.IsFromRecycler = true;
                            clipboard.RecyclerFolderPath = model.LoadedFromFolder.FullName;
                        });
                    break;

                case DeletedItemType.PageContainer:
                    ProducerClipboard.PutContainersOnClipboard(new IntCollection(),
                        true, (ModelProducerContainersClipboard clipboard) =>
                        {
                            clipboard.IsFromRecycler = true;
                            clipboard.RecyclerFolderPath = model.LoadedFromFolder.FullName;
                        });
                    break;

                case DeletedItemType.Page:
                    // The page variant takes a single ID rather than a collection, so 0 is passed
                    // where the other cases pass an empty collection.
                    ProducerClipboard.PutPageOnClipboard(0,
                        true, (ModelProducerPagesClipboard clipboard) =>
                        {
                            clipboard.IsFromRecycler = true;
                            clipboard.RecyclerFolderPath = model.LoadedFromFolder.FullName;
                        });
                    break;

                case DeletedItemType.ImageAsset:
                    ProducerClipboard.PutImageAssetsOnClipboard(new IntCollection(),
                        true, (ModelProducerImageAssetsClipboard clipboard) =>
                        {
                            clipboard.IsFromRecycler = true;
                            clipboard.RecyclerFolderPath = model.LoadedFromFolder.FullName;
                        });
                    break;

                case DeletedItemType.FileAsset:
                    ProducerClipboard.PutFileAssetsOnClipboard(new IntCollection(),
                        true, (ModelProducerFileAssetsClipboard clipboard) =>
                        {
                            clipboard.IsFromRecycler = true;
                            clipboard.RecyclerFolderPath = model.LoadedFromFolder.FullName;
                        });
                    break;

                default:
                    // Any DeletedItemType value without a case above throws here rather than
                    // leaving the clipboard unchanged.
                    throw new ArgumentOutOfRangeException(nameof(model.Type), model.Type, string.Empty);
            }
        }
    }
}
