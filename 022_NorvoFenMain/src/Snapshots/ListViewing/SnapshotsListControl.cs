/*
 * Shows snapshot items in an image list in details view with a single column and single selection.
 * Each mouse move hit-tests the item under the pointer and hands it to a tooltip controller. The
 * controller remembers the last hovered index, so an item's hint is shown once on entering it
 * rather than on every move; leaving the control hides the hint. All setup is skipped in design
 * mode, which leaves the controller null there, so its calls are null-conditional.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Manina.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Specialized.AssetManagementImages.ImageList;
using Zeta.VoyagerLibrary.Core.Logging;
using System.Linq;

namespace NorvoFen.Main.Snapshots.ListViewing {
    public class SnapshotsListControl : AssetManagementImageList {
        private readonly SnapshotsLocalToolTipController _toolTipController;

        public SnapshotsListControl() {
            // Skipping setup here also leaves _toolTipController null in the designer.
            if (!DesignModeHelper.IsDesignMode) {
                this.SetRenderer(new SnapshotsRenderer(), true);
                this.RetryOnError = true;
                this.ThumbnailSize = AssetManagementImageList.GetDefaultThumbnailSize(this);
                this.View = View.Details;
                this.AutoRotateThumbnails = false;
                this.UseEmbeddedThumbnails = UseEmbeddedThumbnails.Never;
                this.GroupOrder = SortOrder.None;
                this.GroupColumn = -1;
                this.WantHoverMenuIcon = true;
                this.MultiSelect = false;
                this.Columns.Add(ColumnType.DateAccessed, 300);              
                this._toolTipController = new SnapshotsLocalToolTipController(this);
            }
        }

        protected override void OnCreateControl() {
            base.OnCreateControl();
            // Reapplied after base creation so single selection still holds once the control
            // exists.
            this.MultiSelect = false;
        }

        protected override void OnCacheError(CacheErrorEventArgs e) {
            base.OnCacheError(e);
            // The cache error may carry no item, so the message reads "NULL" instead of
            // dereferencing it.
            LogCentral.SafeLogError(e.Error, "Error during snapshots image list view background processing. Item is „" + (e.Item == null ? "NULL" : e.Item.FileName) + "“.");
        }

        public void SetDataSource(IEnumerable<MyImageListViewItem> ds) {
            // Clearing first makes each call a full replacement, so repeated calls never
            // accumulate items; a null source just leaves the list empty.
            this.Items.Clear();
            if (ds != null) {
                this.Items.AddRange(
                    ds.Cast<ImageListViewItem>().ToArray(),
                    new NorvoFen.Main.Tools.ImagesListViewing.MyImageListViewItemAdaptor(this)
                );
            }

            this.Refresh();
        }

        protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e) {
            base.OnMouseMove(e);

            HitInfo hitInfo;
            this.HitTest(e.Location, out hitInfo);
            int newIndex = hitInfo.ItemIndex;

            ImageListViewItem hitItem = null;
            // Over empty space the hit index is outside the item range; passing null then makes
            // the controller hide the hint.
            if (newIndex >= 0 && newIndex < this.Items.Count) {
                hitItem = this.Items[newIndex];
            }

            this._toolTipController?.NotifyHoverChanged(hitItem);
        }

        protected override void OnMouseLeave(EventArgs e) {
            base.OnMouseLeave(e);
            this._toolTipController?.NotifyMouseLeave();
        }
    }

    internal sealed class SnapshotsLocalToolTipController {
        private readonly NorvoFen.ExtendedControls.Core.Skinning.CustomToolTip.MyToolTipController _toolTip;
        /// <summary>
        /// -1 means no item's hint is currently shown.
        /// </summary>
        private int _hoverIndex = -1;

        public SnapshotsLocalToolTipController(System.Windows.Forms.Control owner) {
            this._toolTip = new NorvoFen.ExtendedControls.Core.Skinning.CustomToolTip.MyToolTipController();
            this._toolTip.ConfigureMetrics();
            this._toolTip.NormalToolTipMaxWidth = NorvoFen.Main.PageContent.Articles.Common.Layouting.BasicDimensionsAccessor.InfoTextMaxWidthInPixel(owner);
        }

        public void NotifyMouseLeave() {
            this._toolTip.HideHint();
        }

        private System.Drawing.Point calcToolTipLocation(Point location) {
            // Returns the screen mouse position unchanged, so the hint appears at the pointer.
            return location;
        }

        public void NotifyHoverChanged(ImageListViewItem currentHoverLayout) {
            if (currentHoverLayout is MyImageListViewItem item && !string.IsNullOrEmpty(item.Tooltip)) {
                // Moving within the same item keeps the existing hint instead of calling ShowHint
                // again on every mouse move.
                if (_hoverIndex != currentHoverLayout.Index) {
                this._hoverIndex = currentHoverLayout.Index;
                    this._toolTip.ShowHint(
                        item.Tooltip,
                        this.calcToolTipLocation(System.Windows.Forms.Control.MousePosition)
                    );
                }
            } else {
            // Resetting here means the next item with a tooltip counts as a change when the
            // pointer reaches it, even if it is the item just left.
            this._hoverIndex = -1;
                this._toolTip.HideHint();
            }
        }
    }
}
