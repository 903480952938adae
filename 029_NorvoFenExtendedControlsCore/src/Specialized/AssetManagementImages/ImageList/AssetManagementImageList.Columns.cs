using System.Globalization;
using Manina.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using Zeta.VoyagerLibrary.Core.Tools.Storage;

namespace NorvoFen.ExtendedControls.Core.Specialized.AssetManagementImages.ImageList
{
    /// <summary>
    /// Switching between the list's renderers (thumbnails, thumbnails with details), and the widths
    /// of the details columns kept in the program's storage between two openings.
    /// </summary>
    public partial class AssetManagementImageList
    {
        /// <summary>Shows the items with this renderer from now on (the previous one is released).</summary>
        public void DoSetRenderer(ImageListViewRenderer renderer)
        {
            SetRenderer(renderer, true);
            Invalidate();
        }

        /// <summary>Stores the widths of the columns (by key or type) under the list's name path.</summary>
        public void SaveColumnWidths()
        {
            PersistanceHelper.Storage?.PersistValue(columnWidthsKey(),
                string.Join(@";", Columns.Select(c => columnId(c) + @"=" + c.Width.ToString(CultureInfo.InvariantCulture))));
        }

        /// <summary>Puts back the widths <see cref="SaveColumnWidths"/> stored.</summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (DesignModeHelper.IsDesignMode || PersistanceHelper.Storage?.RetrieveValue(columnWidthsKey()) is not string value) return;

            foreach (var entry in value.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var parts = entry.Split('=');
                if (parts.Length != 2 || !int.TryParse(parts[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out var width) || width <= 0) continue;
                var column = Columns.FirstOrDefault(c => columnId(c) == parts[0]);
                if (column != null) column.Width = width;
            }
        }

        private static string columnId(ImageListView.ImageListViewColumnHeader column) =>
            string.IsNullOrEmpty(column.Key) ? column.Type.ToString() : column.Key;

        private string columnWidthsKey() => DevExpressXtraFormBase.StateKey(this) + @".ColumnWidths";
    }
}
