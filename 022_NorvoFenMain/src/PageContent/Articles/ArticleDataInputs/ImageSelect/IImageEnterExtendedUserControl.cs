/*
 * Holds the width and height lookup unique ID strings; both can be read and set.
 */
namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.ImageSelect;

public interface IImageEnterExtendedUserControl
{
    string WidthLookupUniqueID { get; set; }
    string HeightLookupUniqueID { get; set; }

}
