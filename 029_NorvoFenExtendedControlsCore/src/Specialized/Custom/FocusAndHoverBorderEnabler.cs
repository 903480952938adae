/*
 * Colors a target control's one-pixel padding band to show focus and hover state: the target gets
 * padding 1, and its back color becomes the border color. Attach sets the target once. AttachEvent
 * registers controls whose focus, enter/leave and mouse events trigger a recheck, and an optional
 * 150 ms timer rechecks every registered control and poll provider. Each recheck picks the focused
 * color when the checked control or the target holds focus, the hover color when the mouse is over
 * the target, and the thin border color otherwise. Attach must run before the sibling hooks, since
 * they walk the target's children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using Newtonsoft.Json;


namespace NorvoFen.ExtendedControls.Core.Specialized.Custom
{
	public sealed class FocusAndHoverBorderEnabler
	{

		private System.Windows.Forms.Timer _pollTimer;
		/// <summary>
		/// The control whose back color is recolored; null until Attach.
		/// </summary>
		private Control _borderTo;
		private bool _initialized = false;
		/// <summary>
		/// Snapshot of the first Attach call, added to the exception raised by a second call.
		/// </summary>
		private object _previouslyAttachedInfo = null;

		public void Attach(Control borderTo, bool wantEnablePolling = false, bool wantAttachOthersInvers = false)
		{

			if (DesignModeHelper.IsDesignMode)
				return;

			// A second call throws. If the first call passed null, the field stays null and
			// another call is accepted.
			if (_borderTo != null)
			{
				var ex = new Exception("Only call 'Attach' once.");
				// The serialized info carries the first call's stack trace, control type, control
				// name and both flags.
				ex.Data["Previously attached info"] = _previouslyAttachedInfo == null ? "(null)" : JsonConvert.SerializeObject(_previouslyAttachedInfo, Formatting.Indented);
				throw ex;
			}

			_borderTo = borderTo;

			if (_borderTo != null)
			{
				// Padding 1 keeps a one-pixel ring of the target's back color visible around its
				// content, and that ring acts as the border.
				_borderTo.Padding = new Padding(1, 1, 1, 1);
				// The null-conditional reads fall back to Transparent when the skin or its dialog
				// info is missing.
				Color borderColor = ProducerSkinManager.Instance.CurrentSkin?.DialogElementAppearanceInfos?.FormElementThinBorderColor ?? Color.Transparent;
				_borderTo.HandleCreated += (_, _) => checkChangeBorderColor(_borderTo);
				_borderTo.BackColor = borderColor;
				if (_borderTo is ISetBackColor setBackColor)
				{
					setBackColor.DoSetBackColor(borderColor);
				}
				// Only the first visibility change rechecks, to settle any color set before the
				// control was shown; later changes are left to the other events and the timer.
				_borderTo.VisibleChanged += (c, d) =>
				{
					if (!_initialized)
					{
						// to fix any earlier changes
						_initialized = true;
						checkChangeBorderColor(_borderTo);
					}
				};
			}

			AttachEvent(borderTo);

			if (wantEnablePolling)
			{
				enablePolling();
			}

			if (wantAttachOthersInvers)
			{
				attachOthersInvers(borderTo);
			}

			_previouslyAttachedInfo = buildPreviouslyAttachedInfo(borderTo, wantEnablePolling, wantAttachOthersInvers);

		}


		private static object buildPreviouslyAttachedInfo(Control borderTo, bool wantEnablePolling, bool wantAttachOthersInvers)
		{
			return new
				{
					StackTrace = Environment.StackTrace,
					Type = borderTo?.GetType(),
					borderTo?.Name,
					wantEnablePolling,
					wantAttachOthersInvers
				};
		}


		/// <summary>
		/// Registers the control, even when it is null, hooks six events to recheck it, and applies
		/// the current state at once. Rechecks of unregistered controls are ignored, so the list
		/// entry is what makes the hooks take effect.
		/// </summary>
		public void AttachEvent(Control control, bool wantAttachOthersInvers = false)
		{

			_controls.Add(control);

			if (control != null)
			{

				control.Enter += (_, _) => checkChangeBorderColor(control);
				control.Leave += (_, _) => checkChangeBorderColor(control);
				control.GotFocus += (_, _) => checkChangeBorderColor(control);
				control.LostFocus += (_, _) => checkChangeBorderColor(control);
				control.MouseMove += (_, _) => checkChangeBorderColor(control);
				control.MouseLeave += (_, _) => checkChangeBorderColor(control);

				checkChangeBorderColor(control);

				if (wantAttachOthersInvers)
				{
					attachOthersInvers(control);
				}
			}

		}


		/// <summary>
		/// Hooks every tab-stop descendant of the target except the given control, so focus or
		/// mouse moves among siblings recheck the given control; that check sees the focus through
		/// the target's ContainsFocus. The target itself is not collected, because the walk starts
		/// at its children.
		/// </summary>
		private void attachOthersInvers(Control control)
		{

			List<Control> all = new List<Control>();

			if (_borderTo != null)
			{
				foreach (Control tcontrol in _borderTo.Controls)
				{
					getAllControls(tcontrol, all);
				}
			}

			foreach (Control tcontrol in all)
			{
				if (tcontrol != control)
				{
					tcontrol.Enter += (_, _) => checkChangeBorderColor(control);
					tcontrol.Leave += (_, _) => checkChangeBorderColor(control);
					tcontrol.GotFocus += (_, _) => checkChangeBorderColor(control);
					tcontrol.LostFocus += (_, _) => checkChangeBorderColor(control);
					tcontrol.MouseMove += (_, _) => checkChangeBorderColor(control);
					tcontrol.MouseLeave += (_, _) => checkChangeBorderColor(control);
				}
			}

		}


		/// <summary>
		/// Collects controls that have TabStop set but still descends through those without it: a
		/// panel without tab stop that holds a text box adds only the text box.
		/// </summary>
		private static void getAllControls(Control control, List<Control> all)
		{
			if (control.TabStop)
			{
				all.Add(control);
			}
			foreach (Control tcontrol in control.Controls)
			{
				getAllControls(tcontrol, all);
			}
		}


		/// <summary>
		/// Registers the provider's control and the provider itself, and always turns polling on,
		/// since the provider's own HasFocus is only checked by the timer.
		/// </summary>
		public void AttachEvent(IFocusAndHoverBorderPollProvider control)
		{

			AttachEvent(control.Control);

			_pollProviders.Add(control);

			enablePolling();

		}


		/// <summary>
		/// Creates at most one timer; calling again while it runs does nothing.
		/// </summary>
		private void enablePolling()
		{
			if (_pollTimer == null)
			{
				_pollTimer = new System.Windows.Forms.Timer()
				{
					Interval = 150,
				};
				_pollTimer.Tick += (_, _) =>
				{
					// Once every attached control is gone there is nothing left to poll.
					if (this._controls.All(c => c == null || c.IsDisposed))
					{
						_pollTimer.Stop();
						_pollTimer.Dispose();
						// Nulling the field lets a later enablePolling call create a fresh timer.
						_pollTimer = null;
						return;
					}
					// Registered controls are rechecked first, then each provider. All of them
					// write to the same target, so the last check in a tick decides the color
					// shown until the next tick.
					foreach (Control control in this._controls)
					{
						checkChangeBorderColor(control);
					}
					foreach (IFocusAndHoverBorderPollProvider pollProvider in this._pollProviders)
					{
						checkChangeBorderColor(pollProvider);
					}
				};
				_pollTimer.Enabled = true;
			}
		}


		/// <summary>
		/// Registers the editor and its MaskBox, so focus in the inner edit box also counts.
		/// </summary>
		public void AttachEvent(TextEdit control)
		{

			AttachEvent(control, false);
			AttachEvent(control.MaskBox);

		}


		/// <summary>
		/// Null is allowed and skips the registration test; disposed or unregistered controls leave
		/// the color untouched.
		/// </summary>
		private void checkChangeBorderColor(Control control)
		{

			if (control != null)
			{
				if (control.IsDisposed)
					return;
				if (!this._controls.Contains(control))
					return;
			}

			Color borderColor;

			if (_borderTo != null && control != null && (control.Focused || control.ContainsFocus || _borderTo.Focused || _borderTo.ContainsFocus))
			{
				borderColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.TextBoxAppearanceInfos.DialogTextBoxFocusedBorderColor;
			}
			else if (_borderTo != null && _borderTo.ClientRectangle.IntersectsWith(new Rectangle(_borderTo.PointToClient(Control.MousePosition), size: new Size(1, 1))))
			{
				// The mouse position is converted to target client coordinates and tested as a 1 x
				// 1 rectangle. For a 100 x 20 target, point (50, 10) counts as hover, while (100,
				// 10) does not because the right edge is exclusive.
				borderColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.TextBoxAppearanceInfos.DialogTextBoxHoverBorderColor;
			}
			else
			{
				borderColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.FormElementThinBorderColor;
			}

			if (_borderTo != null)
			{
				_borderTo.BackColor = borderColor;
				if (_borderTo is ISetBackColor setBackColor)
				{
					setBackColor.DoSetBackColor(borderColor);
				}
			}
		}


		/// <summary>
		/// Makes the same choice as the control overload, except that the provider's HasFocus also
		/// counts as focus. It returns early unless the provider's control is in the registered
		/// list.
		/// </summary>
		private void checkChangeBorderColor(IFocusAndHoverBorderPollProvider control)
		{

			if (!this._controls.Contains(control?.Control))
				return;

			Color borderColor;

			if (_borderTo != null && control != null && control.Control != null && (control.HasFocus || control.Control.Focused || control.Control.ContainsFocus || _borderTo.Focused || _borderTo.ContainsFocus))
			{
				borderColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.TextBoxAppearanceInfos.DialogTextBoxFocusedBorderColor;
			}
			else if (_borderTo != null && _borderTo.ClientRectangle.IntersectsWith(new Rectangle(_borderTo.PointToClient(Control.MousePosition), size: new Size(1, 1))))
			{
				borderColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.TextBoxAppearanceInfos.DialogTextBoxHoverBorderColor;
			}
			else
			{
				borderColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.FormElementThinBorderColor;
			}

			if (_borderTo != null)
			{
				_borderTo.BackColor = borderColor;
				if (_borderTo is ISetBackColor setBackColor)
				{
					setBackColor.DoSetBackColor(borderColor);
				}
			}
		}


		/// <summary>
		/// Registered controls, read by every recheck and by the timer's stop condition.
		/// </summary>
		private readonly List<Control> _controls = new List<Control>();
		private readonly List<IFocusAndHoverBorderPollProvider> _pollProviders = new List<IFocusAndHoverBorderPollProvider>();


	}
}
