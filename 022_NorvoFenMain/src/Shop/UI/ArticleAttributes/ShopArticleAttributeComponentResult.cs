namespace NorvoFen.Main.Shop.UI.ArticleAttributes
{
    /// <summary>
    /// Carries the outcome of a confirmed attribute dialog back to the caller.
    /// </summary>
    public sealed class ShopArticleAttributeComponentResult
    {
        /// <summary>
        /// Gets a value indicating whether changes have been saved. Used, when no page reloading has been performed.
        /// </summary>
        public required bool SavedChanges { get; init; }
    }
}
