/*
 * Turns mouse events on the gradient selection control into hover, drag, select, delete, edit and
 * add actions on its stop marks. The owner passes each hit test result to a Notify method. That
 * method updates the hover, selection and drag fields and sets or clears State flags on the
 * wrappers. It then either calls back into the owner or invalidates and repaints it. A drag runs
 * from NotifyMouseDown through NotifyMouseMove to NotifyMouseUp, and hover tracking pauses while
 * it lasts.
 */
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Specialized.Gradient.GradientSelection.BackendInfos;
using NorvoFen.ExtendedControls.Core.Specialized.Gradient.GradientSelection.Frontend;
using NorvoFen.ExtendedControls.Core.Specialized.Gradient.GradientSelection.BackendDimensions;
using NorvoFen.ExtendedControls.Core.Specialized.Gradient.GradientSelection.BackendViewInfos;

namespace NorvoFen.ExtendedControls.Core.Specialized.Gradient.GradientSelection.BackendBase
{
	internal sealed class HitTestController
	{
		public HitTestController(GradientSelectionControl owner)
		{
			_owner = owner;
		}

		/// <summary>
		/// Built on first use and kept until RecreateAll sets the field back to null, so positions
		/// follow a DPI change only after that reset.
		/// </summary>
		private DimensionInfosScaled dimensionInfosScaled => this._dimensionInfosScaled ??= DimensionInfos.GetScaled(_owner);

		/// <summary>
		/// With no drag in progress, only a hit inside the stop mark area moves the hover, and the
		/// last hovered mark stays until NotifyMouseLeave. During a drag, every move repositions
		/// the dragged mark wherever the pointer is.
		/// </summary>
		public void NotifyMouseMove(HitTestResult hitInfo)
		{
			if (this._currentDraggedStopMark == null)
			{
				if (hitInfo.IsOnStopMarkArea)
				{
					this._previousHoverStopMark = this._currentHoverStopMark;
					this._currentHoverStopMark = hitInfo.StopMark;
					// IsEqualTo is an extension method, so it runs even when the previous mark is
					// null; two empty wrappers count as equal.
					if (!this._previousHoverStopMark.IsEqualTo(this._currentHoverStopMark))
					{
						this.handleHoverChanged();
					}
				}
			}
			else
			{
				// DRAGGING
				var percentagePosition = this.calcPercentagePosition(hitInfo);
				this.handleDoDragging(percentagePosition);
			}
		}

		public void NotifyMouseDown(HitTestResult hitInfo, MouseButtons buttons)
		{
			if (hitInfo.IsOnStopMark() && buttons.HasFlag(MouseButtons.Left))
			{
				this._currentDraggedStopMark= hitInfo.StopMark;
				this.handleStartDragging();
			}
		}

		/// <summary>
		/// Ends the drag wherever the button is released; the hit info is not read.
		/// </summary>
		public void NotifyMouseUp(HitTestResult hitInfo)
		{
			if (this._currentDraggedStopMark != null)
			{
				this.handleStopDragging();
				this._currentDraggedStopMark= null;
			}
		}

		public void NotifyMouseLeave()
		{
			this._previousHoverStopMark = this._currentHoverStopMark;
			this._currentHoverStopMark = null;

			if (!this._previousHoverStopMark.IsEqualTo(this._currentHoverStopMark))
			{
				this.handleHoverChanged();
			}
		}

		/// <summary>
		/// Selection moves before the button is checked. A right click asks the owner to delete
		/// that mark, then clears both selection fields. A left click on empty stop mark area adds
		/// a mark at the matching percentage.
		/// </summary>
		public void NotifyMouseClick(HitTestResult hitInfo, MouseButtons buttons)
		{
			if (hitInfo.IsOnStopMark())
			{
				this._previousSelectedStopMark = this._currentSelectedStopMark;
				this._currentSelectedStopMark = hitInfo.StopMark;

				if (buttons.HasFlag(MouseButtons.Left))
				{
					if (!this._previousSelectedStopMark.IsEqualTo(this._currentSelectedStopMark))
					{
						this.handleSelectedChanged();
					}
				}
				else if (buttons.HasFlag(MouseButtons.Right))
				{
					this.handleDeleteSelected();
					this._previousSelectedStopMark = null;
					this._currentSelectedStopMark = null;
				}
			}

			else if (hitInfo.IsOnEmptyStopMarkArea() && buttons.HasFlag(MouseButtons.Left))
			{
				var percentagePosition = this.calcPercentagePosition(hitInfo);
				this.handleAddNewStopMark(percentagePosition);
			}
		}

		public void NotifyMouseDoubleClick(HitTestResult hitInfo, MouseButtons buttons)
		{
			if (hitInfo.IsOnStopMark() && buttons.HasFlag(MouseButtons.Left))
			{
				this._previousSelectedStopMark = this._currentSelectedStopMark;
				this._currentSelectedStopMark = hitInfo.StopMark;
				this.handleEditSelected();
			}
		}

		public void KeyboardGoLeft(BackendStopMarkWrapper[] infos)
		{
		}

		public void KeyboardGoRight(BackendStopMarkWrapper[] infos)
		{
		}

		public void KeyboardGoFirst(BackendStopMarkWrapper[] infos)
		{
		}

		/// <summary>
		/// Clears Hover on the old mark and sets it on the new one, invalidating only their
		/// rectangles. It then calls Update once, so both repaint at once.
		/// </summary>
		private void handleHoverChanged()
		{
			var refreshIt = false;

			if (this._previousHoverStopMark.WasChanged(this._currentHoverStopMark))
			{
				if (this._previousHoverStopMark != null)
				{
					var rectOne = this.calcDrawRectangle(this._previousHoverStopMark);
					this._previousHoverStopMark.State &= ~StopMarkState.Hover;
					_owner.Invalidate(rectOne);
					refreshIt = true;
				}
				if (this._currentHoverStopMark != null)
				{
					var rectTwo = this.calcDrawRectangle(this._currentHoverStopMark);
					this._currentHoverStopMark.State |= StopMarkState.Hover;
					_owner.Invalidate(rectTwo);
					refreshIt = true;
				}
			}

			if (refreshIt)
			{
				_owner.Update();
			}
		}

		private Rectangle calcDrawRectangle(BackendStopMarkWrapper stopMark)
		{
			return stopMark.GetDrawRect(_owner, _owner.Width);
		}

		private void handleSelectedChanged()
		{
		}

		private void handleDeleteSelected()
		{
			_owner.DeleteStopMark(this._currentSelectedStopMark);
		}

		private void handleEditSelected()
		{
			_owner.EditStopMark(this._currentSelectedStopMark);
		}

		private void handleAddNewStopMark(float percentagePosition)
		{
			_owner.AddNewStopMark(percentagePosition);
		}

		private void handleStartDragging()
		{
			if (this._currentDraggedStopMark != null)
			{
				this._currentDraggedStopMark.State |= StopMarkState.Pressed;
			}

			_owner.Invalidate();
			_owner.Update();
		}

		private void handleDoDragging(float percentagePosition)
		{
			if (this._currentDraggedStopMark?.UnderlyingStopMark != null)
			{
				// The stop mark's setter clamps the position to 0..100, so dragging past either end
				// stops at that end.
				this._currentDraggedStopMark.UnderlyingStopMark.PercentagePosition = percentagePosition;
			}

			// Sorting after each move keeps the owner's stop mark order in step with positions as
			// a dragged mark passes its neighbours.
			this._owner.SortStopMarks();

			_owner.Invalidate();
			_owner.Update();
		}

		private void handleStopDragging()
		{
			if (this._currentDraggedStopMark != null)
			{
				this._currentDraggedStopMark.State &= ~(StopMarkState.Pressed);
			}

			_owner.Invalidate();
			_owner.Update();
		}

		/// <summary>
		/// Maps the pointer's x between the scaled paddings to 0..100. Example: width 200, paddings
		/// 8 and 8, x 100 gives (92 / 184) * 100 = 50. Points inside a padding give values below 0
		/// or above 100.
		/// </summary>
		private float calcPercentagePosition(HitTestResult hitInfo)
		{
			var xStart = (float)(hitInfo.Location.X - this.dimensionInfosScaled.GradientAreaPaddingLeft);
			var w = (float)(this._owner.Width - this.dimensionInfosScaled.GradientAreaPaddingLeft - this.dimensionInfosScaled.GradientAreaPaddingRight);
			return (xStart / w) * 100f;
		}

		public void RecreateAll()
		{
			this._dimensionInfosScaled = null;
		}

		private BackendStopMarkWrapper _previousHoverStopMark;
		private BackendStopMarkWrapper _currentHoverStopMark;
		private BackendStopMarkWrapper _previousSelectedStopMark;
		private BackendStopMarkWrapper _currentSelectedStopMark;
		private BackendStopMarkWrapper _currentDraggedStopMark;
		private DimensionInfosScaled? _dimensionInfosScaled;

		private readonly GradientSelectionControl _owner;
	}
}
