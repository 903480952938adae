/*
 * Returns the inserted image as an asset id, three object-id forms, a temporary URL, and title and
 * alt texts in normal and Permanent forms.
 */
namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.GeneralPurpose
{
    internal sealed class OnPageEditingInsertImageResultApiModel
    {
        public int ImageAssetId { get; set; }
        public string ImageAssetObjectId { get; set; }
        public string ImageAssetObjectIdFull { get; set; }
        public string ImageAssetObjectIdPath { get; set; }
        public string TemporaryImageUrl { get; set; }
        public string ImageTitle { get; set; }
        public string ImageTitlePermanent { get; set; }
        public string ImageAlt { get; set; }
        public string ImageAltPermanent { get; set; }
    }
}
