using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.Main.Shop.UI.ArticleVariants
    {
    /// <summary>
    /// Provides convenience extensions for showing the shop article variant modal dialog.
    /// </summary>
    public static class ShopArticleVariantComponentHelper
        {
        /// <summary>
        /// Displays the <see cref="ShopArticleVariantComponent"/> as a modal dialog and returns the result.
        /// </summary>
        /// <param name="modal">The Blazored modal service.</param>
        /// <param name="variant">The shop article variant model to display.</param>
        /// <param name="isNewModel">Indicates whether a new record should be created.</param>
        /// <param name="caption">Optional dialog title override.</param>
        /// <returns>A <see cref="ShopArticleVariantComponentResult"/> when the dialog was confirmed; otherwise <c>null</c>.</returns>
        public static async Task<ShopArticleVariantComponentResult?> ShowShopArticleVariantComponent(
            this IModalService modal,
            ShopArticleVariantModel variant,
            bool isNewModel = false,
            string? caption = null)
            {
            // The whole show-and-await sequence runs inside the guard, so the guarded scope lasts
            // until the dialog closes, not just until it opens.
            ModalResult? result =
                await ModalRefCountGuard.GuardCallAsync(
                    async () =>
                        {
                        // The custom layout lets the component draw its own frame instead of the
                        // default modal chrome.
                        ModalOptions options = new ModalOptions()
                            {
                            UseCustomLayout = true
                            };

                        // These keys must match the component's parameter names exactly; a
                        // mismatch goes unnoticed at compile time.
                        ModalParameters parameters = new ModalParameters()
                            {
                                { "Variant", variant },
                                { "IsNewModel", isNewModel },
                                { "Caption", caption }
                            };

                        // The title is passed as empty because the caption travels as a parameter
                        // and the component renders its own layout.
                        IModalReference reference = modal.Show<ShopArticleVariantComponent>(
                            string.Empty,
                            parameters,
                            options);

                        ModalResult modalResult = await reference.Result;
                        return modalResult;
                        }
                );

            // A cancelled dialog yields null rather than a result with SavedChanges false, so
            // callers must handle both null and false. GetData returns the data passed on close,
            // which may itself be null if the component confirmed without data.
            return result!.Confirmed ? result.GetData<ShopArticleVariantComponentResult>() : null;
            }
        }

    /// <summary>
    /// Represents the result returned by the <see cref="ShopArticleVariantComponent"/> modal dialog.
    /// </summary>
    public sealed class ShopArticleVariantComponentResult
        {
        /// <summary>
        /// Gets or sets a value indicating whether changes to the shop article variant were saved.
        /// </summary>
        public bool SavedChanges { get; set; }
        }
    }
