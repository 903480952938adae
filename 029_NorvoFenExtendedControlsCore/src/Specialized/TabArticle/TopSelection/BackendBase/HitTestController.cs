/*
 * Tracks which tab item of a TopSelectionRootControl is hovered and which is selected, driven by
 * hit-test results from mouse moves, mouse leaves, clicks and keyboard moves. Each change swaps
 * the Hover or Selected flag in the items' State from the previous item to the current one and
 * repaints the owner. A click on a new item first raises a cancellable changing event, then
 * records the item, raises the changed event, updates the flags and scrolls the item into view.
 * Keyboard moves compute a clamped target index and go through NotifyMouseClick as a left click.
 * Scaled dimensions are cached on first use and dropped by RecreateAll.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Specialized.TabArticle.TopSelection.BackendDimensions;
using NorvoFen.ExtendedControls.Core.Specialized.TabArticle.TopSelection.BackendInfos;
using NorvoFen.ExtendedControls.Core.Specialized.TabArticle.TopSelection.BackendViewInfos;
using NorvoFen.ExtendedControls.Core.Specialized.TabArticle.TopSelection.Frontend;

namespace NorvoFen.ExtendedControls.Core.Specialized.TabArticle.TopSelection.BackendBase
{
	internal sealed class HitTestController
	{
		#region Objects
		private TopSelectionRootControl _owner;
		#endregion
		
		#region Variables
		private bool? _previousPlusHover;
		private bool? _currentPlusHover;

		private BackendTabItemWrapper? _previousHoverLayout;
		private BackendTabItemWrapper? _currentHoverLayout;

		private BackendTabItemWrapper? _previousSelectedLayout;
		private BackendTabItemWrapper? _currentSelectedLayout;

		private DimensionInfosScaled? _dimensionInfosScaled;
		#endregion

		#region Contructor
		public HitTestController(TopSelectionRootControl owner)
		{
			this._owner = owner;
		}
		#endregion

		#region Helper
		/// <summary>
		/// Computes the scaled dimensions on first access and caches them; after RecreateAll sets
		/// the cache to null, the next access computes them again.
		/// </summary>
		private DimensionInfosScaled dimensionInfosScaled =>
			this._dimensionInfosScaled ?? (this._dimensionInfosScaled = DimensionInfos.GetScaled(this._owner));
		#endregion

		#region RemoveSelection
		/// <summary>
		/// Only forgets which items were selected; the State flags already set on the items are
		/// left unchanged.
		/// </summary>
		public void RemoveSelection()
		{
			this._previousSelectedLayout = null;
			this._currentSelectedLayout = null;
		}
		#endregion

		#region handle result changes
		private void handlePlusChanged()
		{
			this._owner.Refresh();
		}

		/// <summary>
		/// Runs on every mouse move, even when the hovered item is the same; the flag is then
		/// cleared and set again on one object, so it ends up set.
		/// </summary>
		private void handleHoverChanged()
		{
			if (this._previousHoverLayout != null)
				this._previousHoverLayout.State = this._previousHoverLayout.State & ~(ItemState.Hover);

			if (this._currentHoverLayout != null)
				this._currentHoverLayout.State = this._currentHoverLayout.State | ItemState.Hover;

			this._owner.Refresh();
		}

		/// <summary>
		/// With force the WasChanged check is skipped; changed becomes true only if at least one of
		/// the two items is non-null, and only then is the owner notified, repainted and scrolled.
		/// </summary>
		private void handleSelectedChanged(bool force)
		{
			var changed = false;

			if (force || this._previousSelectedLayout.WasChanged(this._currentSelectedLayout))
			{
				if (this._previousSelectedLayout != null)
				{
					this._previousSelectedLayout.State = this._previousSelectedLayout.State & ~(ItemState.Selected);
					changed = true;
				}

				if (this._currentSelectedLayout != null)
				{
					this._currentSelectedLayout.State = this._currentSelectedLayout.State | ItemState.Selected;
					changed = true;
				}
			}

			if (changed)
			{
				this._owner.NotifyNeedUpdateUI();
				this._owner.Refresh();
				this.ensureLayoutVisible(this._currentSelectedLayout);
			}
		}
		#endregion

		/// <summary>
		/// The visible window is taken in content coordinates, starting at the current scroll X and
		/// as large as the parent's client area. If the item starts at or left of that window, the
		/// scroll moves to its left edge minus the left padding. Otherwise it moves right by the
		/// overflow plus padding plus an extra offset; for example, with scroll 0, width 300, item
		/// right 350 and right padding 10, the new position is 60 plus
		/// calcAdditionalScrollOffset().
		/// </summary>
		private void ensureLayoutVisible(BackendTabItemWrapper layout)
		{
			if (layout != null)
			{
				var layoutBounds = this.calcDrawRectangle(layout);
				var controlRect = new Rectangle(
					this._owner.GetXScrollPosition(),
					0,
					this._owner.Parent?.ClientRectangle.Width ?? 0,
					this._owner.Parent?.ClientRectangle.Height ?? 0
				);
				if (!controlRect.Contains(layoutBounds))
				{
					var addOffset = this.calcAdditionalScrollOffset();
					if (layoutBounds.Left <= controlRect.Left)
					{
						this._owner.SetXScrollPosition(
							layoutBounds.Left - this.dimensionInfosScaled.InnerControlPaddingLeft,
							animate: true
						);
					}
					else
					{
						var offsetLeft =
							layoutBounds.Right - controlRect.Right
							+ this.dimensionInfosScaled.InnerControlPaddingRight;
						this._owner.SetXScrollPosition(
							this._owner.GetXScrollPosition() + offsetLeft + addOffset,
							animate: true
						);
					}
				}
			}
		}

		/// <summary>
		/// Returns the leftover width that does not fill a whole block, plus one gap. For example,
		/// with parent width 530, block width 90 and gap 10, the result is 530 % 100 + 10 = 40.
		/// </summary>
		private int calcAdditionalScrollOffset()
		{
			var parentWidth = this._owner.Parent?.ClientRectangle.Width ?? 0;
			var blockWidth =
				this.dimensionInfosScaled.OneLayoutBlockWidth
				+ this.dimensionInfosScaled.OneLayoutBlockDistanceX;
			return (Math.Abs(parentWidth % blockWidth))
				+ this.dimensionInfosScaled.OneLayoutBlockDistanceX;
		}

		private Rectangle calcDrawRectangle(BackendTabItemWrapper layout)
		{
			return OneTabItemViewInfo.CalcDrawRectangle(layout, this._owner);
		}

		#region NotifyMouseMove
		/// <summary>
		/// The hover update and repaint run on every call, while the plus-button repaint runs only
		/// when the over-plus state changes.
		/// </summary>
		public void NotifyMouseMove(HitTestResult hitInfo)
		{
			this._previousHoverLayout = this._currentHoverLayout;
			this._currentHoverLayout = hitInfo.Layout;
			this.handleHoverChanged();

			this._previousPlusHover = this._currentPlusHover;
			this._currentPlusHover = hitInfo.OverPlus;
			if (this._previousPlusHover != this._currentPlusHover)
			{
				this.handlePlusChanged();
			}
		}
		#endregion

		#region NotifyMouseLeave
		public void NotifyMouseLeave()
		{
			// The current hover is set to null just before the check, so only a previously
			// hovered item needs its Hover flag cleared and a repaint.
			this._previousHoverLayout = this._currentHoverLayout;
			this._currentHoverLayout = null;

			if (this._previousHoverLayout != null)
			{
				this.handleHoverChanged();
			}
		}
		#endregion

		#region NotifyMouseClick
		public event EventHandler<RightClickOnItemEventArgs> RightClickOnItem;
		public event EventHandler<SelectedTabItemChangingEventArgs> SelectedTabChanging;
		public event EventHandler<SelectedTabItemChangedEventArgs> SelectedTabChanged;

		/// <summary>
		/// Does nothing unless the hit is on something. A hit that is on something but not on a
		/// layout leaves the current selection unchanged, so no selection events fire; a right
		/// click still raises RightClickOnItem, with index -1.
		/// </summary>
		public void NotifyMouseClick(
			HitTestResult hitInfo,
			MouseButtons buttons = MouseButtons.Left,
			Point? pos = null
		)
		{
			if (hitInfo.IsOnAny())
			{
				this._previousSelectedLayout = this._currentSelectedLayout;

				if (hitInfo.IsOnLayout())
				{
					// The changing event is raised only when the target differs from the
					// selection. Cancelling returns before the current selection is replaced, so
					// both fields then refer to the same item.
					if (!this._previousSelectedLayout.IsEqualTo(hitInfo.Layout))
					{
						var args = new SelectedTabItemChangingEventArgs(
							this._previousSelectedLayout?.UnderlyingInfo,
							hitInfo.Layout?.Index ?? -1,
							hitInfo.Layout?.UnderlyingInfo,
							buttons, pos
						);
						this.OnSelectedTabItemChanging(args);
						if (args.Cancel)
							return;
					}

					this._currentSelectedLayout = hitInfo.Layout;
				}

				if (!this._previousSelectedLayout.IsEqualTo(this._currentSelectedLayout))
				{
					var args = new SelectedTabItemChangedEventArgs(
						this._previousSelectedLayout?.UnderlyingInfo,
						hitInfo.Layout?.Index ?? -1,
						hitInfo.Layout?.UnderlyingInfo,
						buttons, pos
					);
					this.OnSelectedTabItemChanged(args);
					// force is true because the IsEqualTo check just above has already established
					// that the selection differs.
					this.handleSelectedChanged(force: true);
					this._owner.Refresh();
				}

				// The right-click event follows any selection change. The click position is
				// converted to screen coordinates, and Point.Empty is converted when no position
				// was passed.
				if (buttons == MouseButtons.Right)
				{
					var args = new RightClickOnItemEventArgs(
						hitInfo.Layout?.Index ?? -1,
						hitInfo.Layout?.UnderlyingInfo,
						buttons,
						this._owner.PointToScreen(pos ?? Point.Empty)
					);
					this.handleRightClick(args);
				}
			}
		}

		private void OnSelectedTabItemChanging(SelectedTabItemChangingEventArgs args)
		{
			this.SelectedTabChanging?.Invoke(this, args);
		}

		private void OnSelectedTabItemChanged(SelectedTabItemChangedEventArgs args)
		{
			this.SelectedTabChanged?.Invoke(this, args);
		}

		private void handleRightClick(RightClickOnItemEventArgs args)
		{
			this.RightClickOnItem?.Invoke(sender: this, args);
		}
		#endregion

		#region Keyboard
		/// <summary>
		/// The selected wrapper's Index is used as a position in infos. With the first item
		/// selected, Max(0 - 1, 0) gives 0 again, so the click lands on the same item and no
		/// selection event fires.
		/// </summary>
		public void KeyboardGoLeft(BackendTabItemWrapper[] infos)
		{
			if (infos != null && infos.Length > 0)
			{
				var infoIndex = SelectionHelper.GetSelectedLayoutIndex(infos);
				var toIndex = Math.Max(infoIndex - 1, 0);
				var toInfo = SelectionHelper.MakeHiInfoForIndex(toIndex, infos);
				this.NotifyMouseClick(toInfo);
			}
		}

		/// <summary>
		/// For example, with 5 items and index 4 selected, Min(5, 4) keeps the selection on the
		/// last item.
		/// </summary>
		public void KeyboardGoRight(BackendTabItemWrapper[] infos)
		{
			if (infos != null && infos.Length > 0)
			{
				var infoIndex = SelectionHelper.GetSelectedLayoutIndex(infos);
				var toIndex = Math.Min(infoIndex + 1, infos.Length - 1);
				var toInfo = SelectionHelper.MakeHiInfoForIndex(toIndex, infos);
				this.NotifyMouseClick(toInfo);
			}
		}

		public void KeyboardGoFirst(BackendTabItemWrapper[] infos)
		{
			if (infos != null && infos.Length > 0)
			{
				const int toIndex = 0;
				var toInfo = SelectionHelper.MakeHiInfoForIndex(toIndex, infos);
				this.NotifyMouseClick(toInfo);
			}
		}

		public void KeyboardGoLast(BackendTabItemWrapper[] infos)
		{
			if (infos != null && infos.Length > 0)
			{
				var toIndex = infos.Length - 1;
				var toInfo = SelectionHelper.MakeHiInfoForIndex(toIndex, infos);
				this.NotifyMouseClick(toInfo);
			}
		}
		#endregion
		
		#region RecreateAll
		/// <summary>
		/// Only invalidates the cached scaled dimensions so they are read again from the owner.
		/// </summary>
		public void RecreateAll()
		{
			this._dimensionInfosScaled = null;
		}
		#endregion
	}
}
