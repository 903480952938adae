namespace NorvoFen.Main.Assets.Images
{
    /// <summary>
    /// References that are not to count when asking whether an element that is about to be deleted
    /// is still used (for example the article whose album the images are deleted from).
    /// </summary>
    public sealed class DeleteIgnoreInformation
    {
        public int[] IgnoredRefererArticleIDs { get; set; }

        public int[] IgnoredRefererShopArticleIDs { get; set; }
    }
}
