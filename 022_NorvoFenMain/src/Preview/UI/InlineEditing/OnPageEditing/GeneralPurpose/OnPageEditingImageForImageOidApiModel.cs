/*
 * Holds the data for one image: a numeric asset id, several forms of its object id, a temporary
 * URL, and title and alt texts, each in a normal and a Permanent variant.
 */
namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.GeneralPurpose
{

    internal sealed class OnPageEditingImageForImageOidApiModel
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
