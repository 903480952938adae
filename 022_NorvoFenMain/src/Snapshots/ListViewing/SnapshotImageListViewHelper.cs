/*
 * Turns a snapshot view model into an image-list item. The preview path becomes the file, the
 * model becomes the tag, and the shortened description becomes the caption. A tooltip or detail
 * line that would only repeat the caption is dropped.
 */
using NorvoFen.ExtendedControls.Core.Specialized.AssetManagementImages.ImageList;
using NorvoFen.Main.Snapshots.Restore;
using Zeta.VoyagerLibrary.Core.Tools.Text;

namespace NorvoFen.Main.Snapshots.ListViewing {
    static class SnapshotImageListViewHelper {
        public static MyImageListViewItem ToImageListViewItem(this SnapshotGridItemViewModel model) {
            MyImageListViewItem item = new MyImageListViewItem {
                FileName = model.PreviewFilePath ?? string.Empty,
                Tag = model
            };

            item.Text = model.Description?.SubstringIntelligent(100) ?? string.Empty;
            item.Details = model.TakenAtFormattedShort;
            item.Tooltip = model.Description ?? string.Empty;

            // If the description is null or empty, the caption falls back to the snapshot time in
            // the general short date/time pattern.
            if (string.IsNullOrEmpty(item.Text)) {
                item.Text = model.TakenAt.ToString("g");
            }
            // When the description needed no shortening, caption and tooltip are equal; a null
            // tooltip suppresses the hover hint for that item.
            if (item.Text == item.Tooltip) {
                item.Tooltip = null;
            }
            if (item.Details == item.Text) {
                item.Details = null;
            }

            return item;
        }
    }
}
