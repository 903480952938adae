/*
 * Implements a custom-painted, focusable control that lays a list of widgets out in responsive
 * rows and sets its own height to fit them, leaving scrolling to a scrollable parent. AddWidgets
 * wraps each configuration info with its index and a None state, clears the image cache and
 * hit-test state, and recomputes height. OnPaint asks HitTestHelper which indexes fall in the clip
 * area and draws each with OneWidgetPainter. Mouse and keyboard input become hit results or
 * direction calls on HitTestController. Scaled dimensions are cached lazily and dropped, with
 * cached images and hit-test state, when DPI changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;

using BackendInfos = NorvoFen.ExtendedControls.Core.Specialized.WidgetSelection.BackendInfos;
using BackendPainters = NorvoFen.ExtendedControls.Core.Specialized.WidgetSelection.BackendPainters;
using BackendViewInfos = NorvoFen.ExtendedControls.Core.Specialized.WidgetSelection.BackendViewInfos;
using BackendDimensions = NorvoFen.ExtendedControls.Core.Specialized.WidgetSelection.BackendDimensions;
using BackendAccessibility = NorvoFen.ExtendedControls.Core.Specialized.WidgetSelection.BackendAccessibility;

using Configuration = NorvoFen.ExtendedControls.Core.Specialized.WidgetSelection.Configuration;
using NorvoFen.ExtendedControls.Core.Specialized.WidgetSelection.BackendInfos;
using NorvoFen.ExtendedControls.Core.Specialized.WidgetSelection.BackendViewInfos;
using Zeta.VoyagerLibrary.Core.Logging;
using System.Diagnostics;
using Zeta.VoyagerLibrary.Core;
using System.Configuration;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.Skinning;
using Transitions;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.Skinning.CustomScrollable;

namespace NorvoFen.ExtendedControls.Core.Specialized.WidgetSelection.BackendBase
{
	public class WidgetSelectRootControl : Control
	{
		#region Misc

		/// <summary>
		/// Wrapped widgets; null until AddWidgets runs, then replaced as a whole by each call.
		/// </summary>
		private BackendWidgetInfoWrapper[] _infos;
		/// <summary>
		/// Set by the FormClosing handler bound in checkBind; once true it stays true and lets
		/// IsClosing skip the form check.
		/// </summary>
		private bool _isClosing;

        private const int WMSetfocus = 7;


		#endregion

		#region Constructor

		public WidgetSelectRootControl()
		{
			// In design mode none of the styles, the controller or the image cache are set up, so
			// HitTestController stays null and every use of it below is null-conditional.
			if(!DesignModeHelper.IsDesignMode)
			{
				DoubleBuffered = true;

                SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                SetStyle(ControlStyles.ResizeRedraw, true);
                SetStyle(ControlStyles.UserPaint, true);
                SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                SetStyle(ControlStyles.StandardClick, true);

                Enabled = true;
                Visible = true;

                SetStyle(ControlStyles.Selectable, true);
                TabStop = true;
                UpdateStyles();

                this.HitTestController = new HitTestController(this);

                _imageCache = new BackendPainters.ImageCache();
            }
		}

        protected override void OnDpiChangedAfterParent(EventArgs e)
        {
            base.OnDpiChangedAfterParent(e);
            HighDpiHelper.HighDpiLogger.LogOnDpiChangedAfterParent(this, e);

            // Forces the scaled dimensions to be recomputed at the new DPI on next access and
            // drops images and hit-test state built at the old scale, then repaints at once.
            this.recreateAll();
            this.Refresh();
        }

        private void recreateAll()
        {
            this._dimensionInfosScaled = null;
            this._imageCache?.Clear();
            this.HitTestController?.Reset();
        }
        protected override AccessibleObject CreateAccessibilityInstance()
        {
            return new BackendAccessibility.WidgetSelectRootControlAccessibleObject(this);
        }

        protected override void DestroyHandle()
        {
            // Cached images are dropped whenever the window handle is destroyed.
            this._imageCache?.Clear();
            base.DestroyHandle();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);

            // Wheel Delta is positive when rolling away from the user, so subtracting it scrolls
            // up: position 240 with Delta 120 becomes 120. The jump is immediate, and negative
            // results are clamped to 0 in SetYScrollPosition.
            this.SetYScrollPosition(this.GetYScrollPosition() - e.Delta, false);
        }
        #endregion

        #region Implement DimensionInfos


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool AllowKeyboard { get; set; } = true;
        #endregion

        #region RowInfos

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal WidgetRowHeightInfo RowsInfo { get; private set; }


        internal HitTestController HitTestController { get; }

        /// <summary>
        /// True once the owning form has started closing, or when the form is disposed or has no
        /// handle; a control with no form counts as not closing.
        /// </summary>
        private bool IsClosing
        {
            get
            {
                if (this._isClosing)
                {
                    return true;
                }

                var form = this.FindForm();
                return form is null ? false : form.IsDisposed || !form.IsHandleCreated;
            }
        }

        #endregion

        #region WndProc

        protected override void WndProc(ref Message m)
		{
			// WM_SETFOCUS=0x0007
			// don't set focus if the control has been disposed of since this causes 'object disposed' exception
			if(m.Msg == WMSetfocus && !this.IsClosing)
			{
				// don't pass this to the child controls,
				// otherwise they will pick up and steal
				// focus, which is bad..
				this.Select();

				// A zero result without calling base skips default WM_SETFOCUS processing; while
				// closing, the message goes to base as usual.
				m.Result = IntPtr.Zero;
    		}
			else
				base.WndProc(ref m);
		}

		#endregion

		#region Events

		public event EventHandler NeedUpdateUI;
        public event EventHandler WidgetClick;

		internal void NotifyNeedUpdateUI()
		{
			this.NeedUpdateUI?.Invoke(this, EventArgs.Empty);
		}

        internal void NotifyWidgetClick()
        {
            this.WidgetClick?.Invoke(this, EventArgs.Empty);
        }
		#endregion

		#region Proces keyboard input

        internal void ImmediatelyScrollToTop()
        {
            // gleich hochscrollen ohne Animation
            this.SetYScrollPosition(0, animate: false);
            // After jumping to the top, the first widget is selected through the keyboard path, if
            // there is one.
            this.SelectFirst();
        }

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Every command key goes through OnKeyDown first; base processing, including
			// dialog-key handling, runs only when OnKeyDown left Handled false.
			var keyArgs = new KeyEventArgs(keyData);
			OnKeyDown(keyArgs);
			return keyArgs.Handled || base.ProcessCmdKey(ref msg, keyData);
		}

		#endregion

		#region Public API

        public int ElementCount
        {
            get
            {
                return _infos?.Length ?? 0;
            }
        }

        public Configuration.BaseWidgetInfo GetSelectedWidget()
        {
            // Returns the first wrapper flagged Selected, or null when none is or no widgets were
            // added.
            return _infos?.FirstOrDefault(l => l.State.HasFlag(ItemState.Selected))?.UnderlyingInfo;
        }
		#endregion

		#region Overrides

        internal BackendInfos.BackendWidgetInfoWrapper GetAtIndex(int index)
        {
            // Null before AddWidgets; otherwise an index out of range throws.
            return this._infos?[index];
        }
        public void AddWidgets(IEnumerable<Configuration.BaseWidgetInfo> infos)
        {
            // Empty init infos
            List<BackendInfos.BackendWidgetInfoWrapper> infoList = new List<BackendInfos.BackendWidgetInfoWrapper>();

            if (infos != null)
            {
                // Index counts from 0 in enumeration order, so a wrapper's Index matches its
                // position in _infos.
                int index = 0;

                foreach (Configuration.BaseWidgetInfo info in infos)
                {
                    BackendInfos.BackendWidgetInfoWrapper nextInfo = new BackendInfos.BackendWidgetInfoWrapper()
                    {
                        UnderlyingInfo = info,
                        Index = index,
                        State = ItemState.None,
                    };
                    infoList.Add(nextInfo);

                    index++;
                }
            }


            // Cached images and hit-test state are cleared before the new array replaces the old
            // one; a null infos argument gives an empty array, not null.
            _imageCache?.Clear();
            this.HitTestController?.Reset();
            _infos = infoList.ToArray();

            calculateHeight();
		}
		#endregion

		#region Updating overrides



        protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);

            // Mit meiner Forked Version laufen wir in eine Endlos-Loop weil sich die Size ändert!
            Size startSize = this.Parent?.ClientSize ?? Size.Empty;

            // Setting Height below raises SizeChanged again, so height is recomputed only when the
            // parent's client size really changed; comparing against the stored size ends that
            // recursion.
            if(startSize != this._previousParentSize)
            {
                this._previousParentSize = startSize;
                calculateHeight();
            }

			// Redraw so that we don't get artifacts if panel resizes
			this.Invalidate();
			this.Update();
            this.Refresh();  
		}

		void calculateHeight()
		{
            coreCalculateHeight();
        }

        private BackendDimensions.DimensionInfosScaled _dimensionInfosScaled = null;

        private BackendDimensions.DimensionInfosScaled dimensionInfosScaled
        {
            get
            {
                // Computed on first use from the control's current scale and kept until
                // recreateAll clears it.
                return this._dimensionInfosScaled ?? (this._dimensionInfosScaled = BackendDimensions.DimensionInfos.GetScaled(this));
            }
        }

        private Size _previousParentSize;

        private void coreCalculateHeight()
        {
            var infos = this._infos;
            int count = infos?.Length ?? 0;

            // With no widgets or no width there are no rows; height falls back to the parent's
            // client height, or 200 with no parent, which gives EmptyText the visible area to
            // paint in.
            if (infos is null || count <= 0 || this.Width <= 0)
            {
                this.RowsInfo = null;
                this.Height = this.Parent?.ClientSize.Height ?? 200;
                return;
            }

            this.RowsInfo = new ResponsiveCalculationEngine(this).CalcRowHeights(this.Width, infos);
            // Height is the row heights plus one gap per pair of neighbouring rows plus the top
            // and bottom offsets. For example, rows 100 and 80 with gap 10, top 5 and bottom 5
            // give 5 + 180 + 10 + 5 = 200.
            int heightRows = this.RowsInfo?.RowHeights.Sum(h => h.Height) ?? 0;
            int sumDiffBetweenRows = (this.RowsInfo?.RowHeights.Length - 1 ?? 0) * this.dimensionInfosScaled.DistanceBetweenWidgetsY;

            int debugHeight = heightRows + sumDiffBetweenRows;
            this.Height = this.dimensionInfosScaled.ScrollOffsetTop + debugHeight + this.dimensionInfosScaled.ScrollOffsetBottom;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string EmptyText { get; set; }

        protected override void OnPaintBackground(PaintEventArgs args)
        {
            base.OnPaintBackground(args);
            // The skin's canvas color is filled over the clip area after the base background, so
            // it covers BackColor.
            args.Graphics.FillRectangle(ProducerSkinManager.Instance.GetUntranslatedBrush(ProducerSkinManager.Instance.CurrentSkin.WidgetSelectionAppearanceInfos.CanvasBackgroundColor), args.ClipRectangle);

            if(!DesignModeHelper.IsDesignMode)
                checkBind();
        }

        bool _didBindClosingHandler;
        readonly BackendPainters.ImageCache _imageCache;

        private void checkBind()
        {
            if (!this._didBindClosingHandler)
            {
                Form form = this.FindForm();
                if (form is null)
                {
                    return;
                }
                // The handler is added only once per control; closing the form marks the control
                // as closing, so WndProc and the mouse handlers skip their work from then on.
                form.FormClosing += (_, _) => this._isClosing = true;
                this._didBindClosingHandler = true;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (!DesignModeHelper.IsDesignMode)
            {
                // With no widgets and a non-blank EmptyText only the trimmed text is drawn; with
                // blank EmptyText the loop below still runs with a count of zero.
                if (this.ElementCount <= 0)
                {
                    if (!string.IsNullOrWhiteSpace(this.EmptyText))
                    {
                        BackendPainters.EmptyTextPainter.Paint(this, e.Graphics, this.ClientRectangle, this.EmptyText.Trim());
                        return;
                    }
                }

                Rectangle clipRectangle = adjustClipRectangle(e.ClipRectangle);
                // HitTestHelper picks the item indexes for the clip rectangle from the row layout
                // and the item count.
                IEnumerable<int> indexes = HitTestHelper.GetCombinedItemIndexesInRect(this, RowsInfo, clipRectangle, this._infos?.Length ?? 0);

                if (!DesignModeHelper.IsDesignMode)
                {
                    LogCentral.SafeLogInfo($"[Widget] ------------------");
                    Trace.TraceInformation($"[Widget] ------------------");
                }
                foreach (int index in indexes)
                {
                    BackendWidgetInfoWrapper nextWrapper = this._infos?[index];
                    Point pos = HitTestHelper.GetCombinedItemStartPos(this, RowsInfo, index);

                    if (!DesignModeHelper.IsDesignMode)
                    {
                        LogCentral.SafeLogInfo($"[Widget] Index = {index}, pos = ({pos.X}|{pos.Y}).");
                        Trace.TraceInformation($"[Widget] Index = {index}, pos = ({pos.X}|{pos.Y}).");
                    }
                    if (nextWrapper != null)
                    {
                        // There is a widget for this pos
                        BackendPainters.OneWidgetPainter.Paint(this, e.Graphics, nextWrapper, RowsInfo, pos, _imageCache);
                    }
                }

                if (!DesignModeHelper.IsDesignMode)
                {
                    LogCentral.SafeLogInfo($"[Widget] ------------------");
                    Trace.TraceInformation($"[Widget] ------------------");
                }
            }
        }

        private Rectangle adjustClipRectangle(Rectangle clipRectangle)
        {
            return clipRectangle;
        }

        public int GetYScrollPosition()
        {
            // The scroll position comes from the parent only when it is a MyScrollableControl; any
            // other parent reads as 0.
            return (this.Parent as MyScrollableControl)?.AutoScrollPositionY ?? 0;
        }
        public void SetYScrollPosition(int posY, bool animate = true)
        {
            if (animate)
            {
                // Animated scrolling hands the parent and the property name AutoScrollPositionY to
                // a linear transition of 150, which sets the property over time; negative targets
                // become 0.
                var transition = new Transition(new TransitionType_Linear(150));
                if (this.Parent != null)
                {
                    transition.add(this.Parent, "AutoScrollPositionY", posY <= 0 ? 0 : posY);
                    transition.run();
                }
            }
            else
            {
                if (this.Parent is MyScrollableControl aScroller)
                {
                    aScroller.AutoScrollPositionY = posY <= 0 ? 0 : posY;
                }
            }
		}


        #endregion

        #region Mouse Hit test, Mouse & Keyboard events


        protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);

            if (!IsClosing) // 'don't paint if the control has been disposed of
            {
                HitTestResult hitInfo = BackendViewInfos.BaseWidgetInfoViewInfo.HitTest(this, RowsInfo, e.Location, _infos);
				this.HitTestController?.NotifyMouseMove(hitInfo);
			}
		}

        internal BackendInfos.BackendWidgetInfoWrapper GetElementAt(Point clientLocation)
        {
            // Returns the hit result's Widget, which the accessible object's HitTest treats as no
            // widget when null.
            return BackendViewInfos.BaseWidgetInfoViewInfo.HitTest(this, this.RowsInfo, clientLocation, this._infos).Widget;
        }

        protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);

            if (!IsClosing) // 'don't paint if the control has been disposed of
            {
                this.HitTestController?.NotifyMouseLeave();
			}
		}

        protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);

			if(!IsClosing) // 'don't paint if the control has been disposed of
			{
				// Only a left click takes keyboard focus, but a click with any button is passed on
				// to the controller as a hit.
				if (e.Button == MouseButtons.Left)
				{
					this.Select();
					this.Focus();
				}
				HitTestResult hitInfo = BackendViewInfos.BaseWidgetInfoViewInfo.HitTest(this, RowsInfo, e.Location, _infos);
                this.HitTestController?.NotifyMouseClick(hitInfo, true);

            }
		}

		protected override void OnKeyDown(KeyEventArgs e) 
		{
			base.OnKeyDown(e);

			// Handled tells ProcessCmdKey that the key was used, so base processing is skipped.
			if (coreHandleKeyDown(e.KeyCode))
				e.Handled = true;
		}

		private bool coreHandleKeyDown(Keys keyCode)
		{
			if (AllowKeyboard)
			{
                // Navigation keys need at least two widgets; with exactly one only Enter works,
                // and with none no key is handled.
                if (_infos!= null && _infos.Length > 1)
                {
                    switch (keyCode)
                    {
                        // Up and Left both step back and Down and Right both step forward, however
                        // the widgets are arranged in rows.
                        case Keys.Up:
                        case Keys.Left:
                            {
                                this.HitTestController?.KeyboardGoLeft(_infos);
                                return true;
                            }

                        case Keys.Down:
                        case Keys.Right:
                            {
                                this.HitTestController?.KeyboardGoRight(_infos);
                                return true;
                            }

                        case Keys.Home:
                            {
                                this.HitTestController?.KeyboardGoFirst(_infos);
                                return true;
                            }
                        case Keys.End:
                            {
                                this.HitTestController?.KeyboardGoLast(_infos);
                                return true;
                            }

                        // Enter raises WidgetClick without changing the selection; handlers can
                        // read it through GetSelectedWidget.
                        case Keys.Enter:
                            this.NotifyWidgetClick();
                            return true;

                        default:
                            return false;
                    }
                }
                else
                {
                    if (_infos != null && _infos.Length > 0)
                    {
                        if (keyCode == Keys.Enter)
                        {
                            this.NotifyWidgetClick();
                            return true;
                        }
                        return false;
                    }
                    else
                        return false;
                }
			}
            else
			    return false;
		}

        public void SelectFirst()
        {
            if(_infos != null && _infos.Length > 0)
            {
                this.HitTestController?.KeyboardGoFirst(_infos);
            }
        }

		internal void NotifyKeyboard(KeyboardEventArgs args)
		{
			// The handled result is dropped here, unlike in OnKeyDown; the same AllowKeyboard and
			// widget-count rules apply.
			this.coreHandleKeyDown(args.Key);
		}

		#endregion
	}
}
