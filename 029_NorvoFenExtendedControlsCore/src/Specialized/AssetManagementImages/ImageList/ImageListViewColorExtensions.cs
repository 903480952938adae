/*
 * Copies the current skin's image list colors into a color set that starts from the library
 * defaults, then assigns the set to an AssetManagementImageList.
 */
using Manina.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Appearance;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using ImageListView = Manina.Windows.Forms.ImageListView;

namespace NorvoFen.ExtendedControls.Core.Specialized.AssetManagementImages.ImageList
{
    internal static class ImageListViewColorExtensions
    {
        public static void SetColors(this AssetManagementImageList imageListView)
        {

            ImageListViewColor c = ImageListViewColor.Default;
            var myImageListAppearanceInfo = ProducerSkinManager.Instance.CurrentSkin.ImageListAppearanceInfo;
            // Control and item backgrounds both come from the list's stored alternative back
            // color. A color set through SetAlternativeBackColor after this call does not reach
            // them until SetColors runs again.
            c.ControlBackColor = imageListView.GetAlternativeBackColor();

            c.SelectionRectangleBorderColor = myImageListAppearanceInfo.SelectionRectangleBorderColor;
            c.SelectionRectangleColor1 = myImageListAppearanceInfo.SelectionRectangleBackgroundColor;
            c.BackColor = imageListView.GetAlternativeBackColor();
            c.ForeColor = myImageListAppearanceInfo.CaptionTextColor;
            c.SelectedForeColor = myImageListAppearanceInfo.SelectedCaptionTextColor;
            c.UnFocusedForeColor = myImageListAppearanceInfo.SelectedCaptionTextColor;
            c.SelectedBorderColor = myImageListAppearanceInfo.SelectedItemRectangleBorderColor;
            c.SelectedColor1 = myImageListAppearanceInfo.SelectedItemRectangleBackgroundColor;
            // Hover and unfocused states reuse the selected item's border and fill, so all three
            // states look the same.
            c.HoverBorderColor = myImageListAppearanceInfo.SelectedItemRectangleBorderColor;
            c.HoverColor1 = myImageListAppearanceInfo.SelectedItemRectangleBackgroundColor;
            c.UnFocusedBorderColor = myImageListAppearanceInfo.SelectedItemRectangleBorderColor;
            c.UnFocusedColor1 = myImageListAppearanceInfo.SelectedItemRectangleBackgroundColor;
            c.ColumnHeaderForeColor = myImageListAppearanceInfo.CaptionTextColor;
            // Each header gradient gets the same color for both stops, giving a flat header fill.
            c.ColumnHeaderBackColor1 = myImageListAppearanceInfo.CaptionBackgroundColor;
            c.ColumnHeaderBackColor2 = myImageListAppearanceInfo.CaptionBackgroundColor;
            c.ColumnHeaderHoverColor1 = myImageListAppearanceInfo.CaptionBackgroundHoverColor;
            c.ColumnHeaderHoverColor2 = myImageListAppearanceInfo.CaptionBackgroundHoverColor;

            // Nothing reaches the control until the finished set is assigned here.
            imageListView.Colors = c;
        }
    }
}
