using System.ComponentModel;
using System.Drawing.Drawing2D;

using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Skinning.CustomScrollable;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.BackendBase;
using NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.BackendDimensions;
using NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.Configuration;

using ControlStyles = System.Windows.Forms.ControlStyles;

using PointConverter = NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.BackendDimensions.ImageInfos;

namespace NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.Frontend
{
    /// <summary>
    /// Outer host for the thumbnail header strip. It owns exactly one child, a
    /// TopSelectionRootControl at Controls[0], which is created lazily and forwards its events
    /// through this control.
    /// </summary>
    public partial class CombinedTopSelectionSelectionControl : MyScrollableControl
    {
        private DimensionInfosScaled _dimensionInfosScaled;

        private DimensionInfosScaled dimensionInfosScaled
        {
            get
            {
                // Cached per-DPI scaled dimensions. recreateAll clears this field so the next
                // access rescales for the new DPI.
                return _dimensionInfosScaled ?? (_dimensionInfosScaled = DimensionInfos.GetScaled(this));
            }
        }

        public static Size GetContentImageDimensions(Control owner)
        {
            return PointConverter.LayoutInhaltSize(owner);
        }

        public CombinedTopSelectionSelectionControl()
        {
            // All styling is skipped in design mode, so the designer never touches the skin
            // manager or the scaled dimensions.
            if (!DesignModeHelper.IsDesignMode)
            {
                DoubleBuffered = true;
                SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                SetStyle(ControlStyles.ResizeRedraw, true);
                SetStyle(ControlStyles.UserPaint, true);
                SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                SetStyle(ControlStyles.StandardDoubleClick, false);
                SetStyle(ControlStyles.StandardClick, true);
                SetStyle(ControlStyles.Selectable, true);
                UpdateStyles();

                Enabled = true;
                Visible = true;
                TabStop = true;
                Font = ProducerSkinManager.Instance.Common.DialogNormalControlFont;

                // Height is assigned through the hidden property below, so the value is always
                // OuterControlTotalHeight regardless of what is passed.
                Height = dimensionInfosScaled.OuterControlTotalHeight;

                BackColor = MyBackColor;
            }
        }

        protected override void OnDpiChangedAfterParent(EventArgs e)
        {
            base.OnDpiChangedAfterParent(e);
            HighDpiLogger.LogOnDpiChangedAfterParent(this, e);

            // The child is rebuilt before Refresh so the repaint already uses the new DPI sizes.
            recreateAll();

            Refresh();
        }

        private void recreateAll()
        {
            // 1. reset cached/scaled-values
            _dimensionInfosScaled = null;

            // 2. recreate childs
            ensureChildControl();
            // ensureChildControl guarantees that Controls[0] exists and is the root control.
            var topSelectionRootControl = (TopSelectionRootControl)Controls[0];

            // 3. update child and itself
            Height = Height;
            MaximumSize = MaximumSize;
            MinimumSize = MinimumSize;

            topSelectionRootControl.RecreateAll();

            // Centers the child vertically while leaving room for the scrollbar. For example, a
            // height of 60, an inner height of 40 and a scrollbar of 10 give a top of 5.
            topSelectionRootControl.Top = (Height - dimensionInfosScaled.CoreGlobalInnerControlHeight - dimensionInfosScaled.ScrollbarHeight) / 2;
            repositionChildControls();

            // 4. update itself
            CheckRepositionRedrawChildAfterCountChange();
        }

        /// <summary>
        /// Children are resized by recreateAll from the scaled dimensions rather than by WinForms
        /// scaling, which would apply the scale a second time.
        /// </summary>
        protected override bool ScaleChildren => false;

        private Color MyBackColor => ProducerSkinManager.Instance.CurrentSkin.TextTabsImageEditingDimensions.BackColor;

        public event EventHandler PlusClick;

        public event EventHandler<RightClickOnItemEventArgs> RightClickOnItem;

        public event EventHandler<SelectedHeaderItemChangingEventArgs> SelectedHeaderItemChanging;

        public event EventHandler<SelectedHeaderItemChangedEventArgs> SelectedHeaderItemChanged;

        public void SelectAndFocus()
        {
            Select();
            Focus();
            ensureChildControl();
            // The root control must take focus for keyboard handling; focusing only this host
            // would not reach the items.
            Controls[0].Select();
            Controls[0].Focus();
        }

        protected override Padding DefaultMargin => new Padding(0, 0, 0, 0);

        public void AddItem(BaseHeaderItemInfo info)
        {
            ensureChildControl();
            var topSelectionRootControl = (TopSelectionRootControl)Controls[0];
            topSelectionRootControl.AddItem(info);
            // A newly added item always becomes the selection.
            topSelectionRootControl.SelectLast();
        }

        public void AddItems(params BaseHeaderItemInfo[] infos)
        {
            // Only an empty strip may be filled in bulk; calling this with any items present
            // throws.
            if (ItemCount > 0)
            {
                throw new Exception("AddItems für das Header-Auswahl-Control darf nur einmal aufgerufen werden.");
            }

            ensureChildControl();
            var topSelectionRootControl = (TopSelectionRootControl)Controls[0];
            topSelectionRootControl.AddItems(infos);
            // After a bulk fill the first item is selected.
            topSelectionRootControl.SelectFirst();
        }

        public int ItemCount
        {
            get
            {
                // Reading the count creates the child if needed, so it is never null here.
                ensureChildControl();
                var topSelectionRootControl = (TopSelectionRootControl)Controls[0];

                return topSelectionRootControl.ItemCount;
            }
        }

        public BaseHeaderItemInfo[] GetItems()
        {
            ensureChildControl();
            var topSelectionRootControl = (TopSelectionRootControl)Controls[0];

            return topSelectionRootControl?.GetItems() ?? Array.Empty<BaseHeaderItemInfo>();
        }

        public BaseHeaderItemInfo GetSelectedHeaderItem()
        {
            ensureChildControl();
            var topSelectionRootControl = (TopSelectionRootControl)Controls[0];

            return topSelectionRootControl.GetSelectedHeaderItem();
        }

        public BaseHeaderItemInfo GetHeaderItemAt(int index)
        {
            ensureChildControl();
            var topSelectionRootControl = (TopSelectionRootControl)Controls[0];

            return topSelectionRootControl.GetHeaderItemAt(index);
        }

        public void UpdateHeaderItemAt(int index, BaseHeaderItemInfo info)
        {
            ensureChildControl();
            var topSelectionRootControl = (TopSelectionRootControl)Controls[0];
            topSelectionRootControl.UpdateHeaderItemAt(index, info);
        }

        public void UpdateHeaderItem(BaseHeaderItemInfo info)
        {
            ensureChildControl();
            var topSelectionRootControl = (TopSelectionRootControl)Controls[0];
            topSelectionRootControl.UpdateHeaderItem(info);
        }

        public void DeleteItem(BaseHeaderItemInfo item)
        {
            ensureChildControl();
            var topSelectionRootControl = (TopSelectionRootControl)Controls[0];
            topSelectionRootControl.DeleteItem(item);
        }

        public void RemoveItemAt(Int32 index)
        {
            ensureChildControl();
            var topSelectionRootControl = (TopSelectionRootControl)Controls[0];
            topSelectionRootControl.RemoveItemAt(index);
        }

        public void RemoveSelection()
        {
            ensureChildControl();
            var topSelectionRootControl = (TopSelectionRootControl)Controls[0];
            topSelectionRootControl.RemoveSelection();
        }

        public void SelectItemAt(Int32 index)
        {
            ensureChildControl();
            var topSelectionRootControl = (TopSelectionRootControl)Controls[0];
            topSelectionRootControl.SelectItemAt(index);
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            ensureChildControl();
        }

        protected override void OnClientSizeChanged(EventArgs e)
        {
            base.OnClientSizeChanged(e);

            ensureChildControl();
            repositionChildControls();
        }

        private void repositionChildControls()
        {
            // Recenters the child vertically whenever the client size changes; a negative result
            // is possible if the child is taller than the client area.
            Controls[0].Top = (ClientSize.Height - Controls[0].Height) / 2;
        }

        private void ensureChildControl()
        {
            // Creates the root child only once; every public member relies on Controls[0] being
            // that child.
            if (Controls.Count <= 0)
            {
                var topSelectionRootControl = new TopSelectionRootControl
                {
                    TabIndex = 0,

                    Anchor = AnchorStyles.Top
                                   | AnchorStyles.Left,
                    Height = dimensionInfosScaled.CoreGlobalInnerControlHeight,
                    Left = 0,
                    Top = (Height - dimensionInfosScaled.CoreGlobalInnerControlHeight - dimensionInfosScaled.ScrollbarHeight) / 2,
                };
                // Re-raises the child's events with this control as sender, so subscribers never
                // see the inner control.
                topSelectionRootControl.PlusClick += (_, args) => { PlusClick?.Invoke(this, args); };
                topSelectionRootControl.SelectedHeaderItemChanging += (_, args) => { SelectedHeaderItemChanging?.Invoke(this, args); };
                topSelectionRootControl.RightClickOnItem += (_, args) => { RightClickOnItem?.Invoke(this, args); };
                // Routed through a virtual method so that derived classes can intercept the
                // selection-changed event.
                topSelectionRootControl.SelectedHeaderItemChanged += (_, args) => { OnSelectedHeaderItemChanged(args); };
                topSelectionRootControl.NeedUpdateUI += (_, _) => { NotifyNeedUpdateUI(); };
                topSelectionRootControl.DropOccurred += (_, args) => { DropOccurred?.Invoke(this, args); };
                Controls.Add(topSelectionRootControl);
            }
        }

        protected virtual void OnSelectedHeaderItemChanged(SelectedHeaderItemChangedEventArgs args)
        {
            SelectedHeaderItemChanged?.Invoke(this, args);
        }

        #region "Hide Properties"

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color BackColor
        {
            get
            {
                return MyBackColor;
            }
            set
            {
                base.BackColor = MyBackColor;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Int32 Height            // must be new (hides inherited from MyScrollableControl from ScrollControl)
        {
            get
            {
                return dimensionInfosScaled.OuterControlTotalHeight;
            }
            set
            {
                base.Height = dimensionInfosScaled.OuterControlTotalHeight;
            }
        }

        [
        Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public override Size MinimumSize
        {
            get
            {
                // Minimum and maximum share the scaled height, so only the width can vary, from 10
                // to 16384.
                return new Size(10, dimensionInfosScaled.OuterControlTotalHeight);
            }
            set
            {
                base.MinimumSize = new Size(10, dimensionInfosScaled.OuterControlTotalHeight);
            }
        }

        [
        Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public override Size MaximumSize
        {
            get
            {
                return new Size(16384, dimensionInfosScaled.OuterControlTotalHeight);
            }
            set
            {
                base.MaximumSize = new Size(16384, dimensionInfosScaled.OuterControlTotalHeight);
            }
        }

        #endregion "Hide Properties"

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            if (!DesignModeHelper.IsDesignMode)
            {
                // Fills only the clip rectangle with the skin background color; the brush comes
                // from the skin manager and is not disposed here.
                e.Graphics.FillRectangle(ProducerSkinManager.Instance.GetUntranslatedBrush(MyBackColor), e.ClipRectangle);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (DesignModeHelper.IsDesignMode)
            {
                // In design mode a dashed frame inset by one pixel marks the control's bounds,
                // since nothing else is drawn.
                using (var brush = new HatchBrush(HatchStyle.DashedVertical, SystemColors.ControlDark))
                {
                    using (var viewsetting = new Pen(brush))
                    {
                        var borderRect = ClientRectangle;
                        borderRect.Inflate(-1, -1);
                        e.Graphics.DrawRectangle(viewsetting, borderRect);
                    }
                }
            }
            else
            {
                e.Graphics.FillRectangle(ProducerSkinManager.Instance.GetUntranslatedBrush(MyBackColor), e.ClipRectangle);
            }
        }

        /// <summary>
        /// Centers the child horizontally only when it fits within the client width; a wider child
        /// keeps its current Left. The full invalidate and update then repaint synchronously.
        /// </summary>
        internal void CheckRepositionRedrawChildAfterCountChange()
        {
            var child = Controls[0];
            if (child.Width <= ClientSize.Width)
            {
                child.Left = (ClientSize.Width - child.Width) / 2;
            }

            Invalidate(true);
            Update();
        }
    }
}
