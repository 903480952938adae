/*
 * Adds optional Details and Tooltip strings to ImageListViewItem; DefaultValue(null) marks null as
 * the designer default.
 */
using System.ComponentModel;
using Manina.Windows.Forms;

namespace NorvoFen.ExtendedControls.Core.Specialized.AssetManagementImages.ImageList
{
    public class MyImageListViewItem : ImageListViewItem
    {
        [DefaultValue(null)]
        public string Details { get; set; }

        [DefaultValue(null)]
        public string Tooltip { get; set; }
    }
}
