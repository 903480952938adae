using System.ComponentModel;

using NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.BackendBase;
using NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.Configuration;

namespace NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.Frontend
{
    public partial class CombinedTopSelectionSelectionControl
    {
        /// <summary>
        /// Raised after the user moved an item by drag and drop (re-raised from the inner control).
        /// </summary>
        public event EventHandler DropOccurred;

        /// <summary>
        /// The text shown for an item without a caption.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string EmptyText
        {
            get
            {
                ensureChildControl();
                return ((TopSelectionRootControl)Controls[0]).EmptyText ?? string.Empty;
            }
            set
            {
                ensureChildControl();
                ((TopSelectionRootControl)Controls[0]).EmptyText = value;
            }
        }

        /// <summary>
        /// The index of the selected item; -1 when none is selected.
        /// </summary>
        public int GetSelectedHeaderItemIndex()
        {
            ensureChildControl();
            return ((TopSelectionRootControl)Controls[0]).GetSelectedHeaderItemIndex();
        }

        /// <summary>
        /// The item's <see cref="BaseHeaderItemInfo.ThumbnailImage"/> was replaced: its tile is painted again.
        /// </summary>
        public void NotifyHeaderItemThumbImageChanged(BaseHeaderItemInfo info)
        {
            ensureChildControl();
            ((TopSelectionRootControl)Controls[0]).UpdateHeaderItem(info);
        }
    }
}
