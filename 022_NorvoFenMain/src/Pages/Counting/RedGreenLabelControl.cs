/*
 * A picture-box dot that shows a None, Red or Green state next to a MyButtonEdit, and can pop up a
 * tooltip beside itself while that editor has focus. SetState is the single entry point: it moves
 * the Enter, Leave and form Closed subscriptions to the given editor, stores the state and tooltip
 * text, swaps the image and re-shows the hint if the editor is focused. Entering the editor shows
 * the hint again. Leaving it, closing the form or destroying the handle hides it. The tooltip
 * controller exists only outside design mode, so every use of it is null-conditional.
 */
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButtonEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomToolTip;

using System;
using System.Windows.Forms;

namespace NorvoFen.Main.Pages.Counting
{
    public class RedGreenLabelControl : PictureBox
    {
        private readonly MyToolTipController _toolTipController;

        private RedGreenState _state;

        private MyButtonEdit _attachedControl;

        private string _toolTipText;

        public RedGreenLabelControl()
        {
            if (!DesignModeHelper.IsDesignMode)
            {
                // Zero delays and an AutoPopDelay of int.MaxValue make the hint appear at once and
                // stay until it is hidden explicitly.
                this._toolTipController = new MyToolTipController
                {
                    Rounded = true,
                    RoundRadius = 3,
                    ShowBeak = true,
                    ToolTipLocation = DevExpress.Utils.ToolTipLocation.RightCenter,
                    AutoPopDelay = int.MaxValue,
                    ReshowDelay = 0,
                    InitialDelay = 0,
                };
            }

            this.doInitializeComponent();
            this.BackColor = System.Drawing.Color.Transparent;
            this.SizeMode = PictureBoxSizeMode.CenterImage;

            if (!DesignModeHelper.IsDesignMode)
            {
                this.TabStop = false;
            }
        }

        public enum RedGreenState
        {
            None,

            Red,

            Green,
        }

        public void SetState(MyButtonEdit attachedControl, RedGreenState value, string tooltipText = null)
        {
            // Detaching before reassigning keeps handlers from stacking. Calling SetState twice
            // with the same editor still leaves exactly one subscription of each.
            this.checkDetachEvents();

            this._attachedControl = attachedControl;

            this.checkAttachEvents();

            this._state = value;

            this._toolTipText = tooltipText;
            this.setImage(value);

            // The old hint is hidden first. A call with empty text or an unfocused editor
            // therefore just clears any visible tooltip.
            this._toolTipController?.HideHint();

            if (!string.IsNullOrEmpty(this._toolTipText) && isFocused(attachedControl))
            {
                this.doShowToolTip();
            }
        }

        private static bool isFocused(DevExpress.XtraEditors.TextEdit attachedControl)
        {
            // The inner MaskBox is checked too, because focus may sit in the editor's embedded
            // text box rather than in the editor itself.
            return attachedControl != null
                && attachedControl.IsHandleCreated
                && (attachedControl.Focused || attachedControl.MaskBox.Focused || attachedControl.ContainsFocus || attachedControl.MaskBox.ContainsFocus);
        }

        private void checkAttachEvents()
        {
            if (this._attachedControl != null)
            {
                this._attachedControl.Enter += this._attachedControl_Enter;

                this._attachedControl.Leave += this._attachedControl_Leave;

                // FindForm returns null when the editor is not yet on a form. In that case the
                // Closed handler is not attached, and the detach step skips it as well.
                var form = this._attachedControl.FindForm();
                if (form != null)
                {
                    form.Closed += this.RedGreenLabelControl_Closed;
                }
            }
        }

        private void checkDetachEvents()
        {
            if (this._attachedControl != null)
            {
                this._attachedControl.Enter -= this._attachedControl_Enter;
                this._attachedControl.Leave -= this._attachedControl_Leave;
                var form = this._attachedControl.FindForm();
                if (form != null)
                {
                    form.Closed -= this.RedGreenLabelControl_Closed;
                }
            }
        }

        private void RedGreenLabelControl_Closed(object sender, EventArgs e)
        {
            this._toolTipController?.HideHint();
        }

        private void _attachedControl_Leave(object sender, EventArgs e)
        {
            this._toolTipController?.HideHint();
        }

        private void _attachedControl_Enter(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this._toolTipText))
            {
                this.doShowToolTip();
            }
        }

        /// <summary>
        /// Hides the hint before the handle goes away, because the hint is anchored to this
        /// control.
        /// </summary>
        protected override void DestroyHandle()
        {
            this._toolTipController?.HideHint();
            base.DestroyHandle();
        }

        private void doShowToolTip()
        {
            this._toolTipController?.ShowHint(this._toolTipText, this, DevExpress.Utils.ToolTipLocation.RightCenter);
        }

        /// <summary>
        /// Returns the value from the last SetState call, which is None right after construction
        /// outside design mode.
        /// </summary>
        public RedGreenState GetState()
        {
            return this._state;
        }

        private void setImage(RedGreenState state)
        {
            switch (state)
            {
                case RedGreenState.None:
                    this.Image = ColorGradientImagesController.GetImageNone();
                    break;
                case RedGreenState.Red:
                    this.Image = ColorGradientImagesController.GetImageRed();
                    break;
                case RedGreenState.Green:
                    this.Image = ColorGradientImagesController.GetImageGreen();
                    break;
                default:
                    // Only the three defined values are accepted. Any other cast enum value
                    // throws.
                    throw new ArgumentOutOfRangeException(nameof(state));
            }
        }

        /// <summary>
        /// Called from the constructor. Outside design mode it starts the control in None with no
        /// editor and no tooltip; in design mode no image is set.
        /// </summary>
        private void doInitializeComponent()
        {
            if (!DesignModeHelper.IsDesignMode)
            {
                this.SetState(null, RedGreenState.None);
            }
        }
    }
}
