/*
 * Lets the user edit a headline's level, alignment and text color. It keeps a shared
 * SingleHeadlineUserControlNew.Infos object in step with two groups of check buttons and a color
 * picker. Initialize stores the object and calls FillItemToControls, which copies its values into
 * the controls while _ignoreChanges is set. After that, every button toggle or color change runs
 * FillControlsToItem, which writes the whole control state back into the object and raises
 * AlignChanged. Dialog events from the color picker are passed on to this control's own listeners.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EldaFen;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.ColorSelection;
using NorvoFen.Main.ColorSelection.Environment;
using NorvoFen.Main.Tools;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Headline
{
    public partial class ConfigureHeadlineControl : DevExpressXtraUserControlBase, IParentPopupButtonAdditionalDialogNotifer
    {

        #region Constructors and Destructors

        public ConfigureHeadlineControl()
        {
            InitializeComponent();
            // The picker setup is skipped in the designer, so opening the control there does not
            // call ColorSchemeCentral.
            if (!DesignModeHelper.IsDesignMode)
            {
                selectColorControl.SetAdditionalButtonText("Vorgabewert", Color.Transparent);
                selectColorControl.SetColorScheme(ColorSchemeCentral.GetCurrentColorScheme);
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// Headline data being edited. It is null until Initialize runs, and both
        /// FillItemToControls and FillControlsToItem dereference it.
        /// </summary>
        private SingleHeadlineUserControlNew.Infos _infos;
        /// <summary>
        /// True while FillItemToControls pushes values into the controls. Each assignment there
        /// still fires a CheckedChanged or ValueChanged handler, but FillControlsToItem then skips
        /// writing. This keeps a half-updated button state out of _infos and stops AlignChanged
        /// from being raised during loading.
        /// </summary>
        private bool _ignoreChanges;

        #endregion

        #region Events

        public event EventHandler AlignChanged;

        #endregion

        #region Properties

        /// <summary>
        /// Read from the checked align button, not from _infos. Left, center and right give their
        /// name; the default button, or no checked button at all, gives an empty string.
        /// </summary>
        public string Align
        {
            get
            {
                if (alignLeftButton.Checked)
                {
                    return "left";
                }
                else if (alignCenterButton.Checked)
                {
                    return "center";
                }
                else if (alignRightButton.Checked)
                {
                    return "right";
                }
                else if (alignDefaultButton.Checked)
                {
                    return string.Empty;
                }
                return string.Empty;
            }
        }

        #endregion

        #region General Methods

        private void notifyAlignChanged()
        {
            AlignChanged?.Invoke(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        /// <param name="infos">The informations.</param>
        internal void Initialize(SingleHeadlineUserControlNew.Infos infos)
        {
            // _infos must be assigned before FillItemToControls, because that method reads it.
            _infos = infos;
            InitiallyFillLists();
            FillItemToControls();
            PerformUpdateUI();
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Jeder abgeleitete Code kann das Update der UI-Elemente diesen Kontrolls anstoßen.
        /// </summary>
        /// <param name="information">The information.</param>
        public override void DoUpdateUI(UpdateUIInformation information)
        {
            // The base update runs only when the passed information allows it for this control's
            // UuiController; otherwise the call does nothing.
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);
            }
        }

        /// <summary>
        /// Fills the item to controls.
        /// </summary>
        public override void FillItemToControls()
        {
            base.FillItemToControls();
            _ignoreChanges = true;
            // Level
            switch ((_infos.Level ?? string.Empty).ToLowerInvariant())
            {
                // The level is compared in lower case, so "H3" selects h3Button. Null, empty or
                // any other value falls back to h2, not to h1, which the designer checks at start.
                case "h1":
                    h1Button.Checked = true;
                    break;
                case "h2":
                    h2Button.Checked = true;
                    break;
                case "h3":
                    h3Button.Checked = true;
                    break;
                default:
                    h2Button.Checked = true;
                    break;
            }
            // Align
            switch ((_infos.Align ?? string.Empty).ToLowerInvariant())
            {
                // A missing or unknown alignment checks the default button, so Align then reports
                // an empty string.
                case "left":
                    alignLeftButton.Checked = true;
                    break;
                case "center":
                    alignCenterButton.Checked = true;
                    break;
                case "right":
                    alignRightButton.Checked = true;
                    break;
                default:
                    alignDefaultButton.Checked = true;
                    break;
            }
            // Color
            selectColorControl.ControlValue = string.IsNullOrEmpty(_infos.Color) ? "transparent" : _infos.Color;
            // A null or empty color has just been shown as "transparent". The flag is cleared only
            // here, so every handler fired by the assignments above has already been ignored.
            _ignoreChanges = false;
        }

        /// <summary>
        /// Fills the controls to item.
        /// </summary>
        public override void FillControlsToItem()
        {
            base.FillControlsToItem();
            // Writing is skipped during FillItemToControls, but the base call above still runs
            // every time.
            if (!_ignoreChanges)
            {
                // Level
                if (h1Button.Checked)
                {
                    _infos.Level = "h1";
                }
                else if (h2Button.Checked)
                {
                    _infos.Level = "h2";
                }
                else if (h3Button.Checked)
                {
                    _infos.Level = "h3";
                }
                else
                {
                    // Reached only when no level button is checked; h2 is stored, matching the
                    // fallback used on load.
                    _infos.Level = "h2";
                }
                // Align
                if (alignLeftButton.Checked)
                {
                    _infos.Align = "left";
                }
                else if (alignCenterButton.Checked)
                {
                    _infos.Align = "center";
                }
                else if (alignRightButton.Checked)
                {
                    _infos.Align = "right";
                }
                else if (alignDefaultButton.Checked)
                {
                    // The default button and the no-selection case both store an empty string, the
                    // same value the Align property returns.
                    _infos.Align = string.Empty;
                }
                else
                {
                    _infos.Align = string.Empty;
                }
                // Color
                _infos.Color = selectColorControl.ControlValue as string;
                // ControlValue is read with "as string", so a non-string value gives null. Any
                // value the helper reports as transparent or empty is stored as null rather than
                // as text.
                if (ColorConvertingHelper.Instance.IsTransparentOrEmptyColor(_infos.Color))
                {
                    _infos.Color = null;
                }
                // Raised after every write-back, including level and color changes, not only when
                // the alignment changed.
                notifyAlignChanged();
            }
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// Each handler rereads every control instead of using the sender, so it does not matter
        /// which button of a group raised the event.
        /// </summary>
        private void h1Button_CheckedChanged(object sender, System.EventArgs e)
        {
            FillControlsToItem();
        }

        private void h2Button_CheckedChanged(object sender, System.EventArgs e)
        {
            FillControlsToItem();
        }

        private void h3Button_CheckedChanged(object sender, System.EventArgs e)
        {
            FillControlsToItem();
        }

        private void alignLeftButton_CheckedChanged(object sender, System.EventArgs e)
        {
            FillControlsToItem();
        }

        private void alignCenterButton_CheckedChanged(object sender, System.EventArgs e)
        {
            FillControlsToItem();
        }

        private void alignRightButton_CheckedChanged(object sender, System.EventArgs e)
        {
            FillControlsToItem();
        }

        private void alignDefaultButton_CheckedChanged(object sender, EventArgs e)
        {
            FillControlsToItem();
        }

        /// <summary>
        /// Color edits take the same write-back path as the button toggles.
        /// </summary>
        private void selectColorControl_EditControlValueChanged(object sender, System.EventArgs eventArgs)
        {
            FillControlsToItem();
        }


        #endregion

        private void ConfigureHeadlineControl_Load(object sender, EventArgs e)
        {

        }

        // interface IParentPopupButtonAdditionalDialogNotifer
        public event EventHandler BeforeShowAdditionalDialog;
        public event EventHandler AfterShowAdditionalDialog;

        /// <summary>
        /// Selects the color control before show additional dialog.
        /// Bubbling Event
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void SelectColorControlBeforeShowAdditionalDialog(object sender, EventArgs e)
        {
            // Re-raised with this control as sender and empty args, so listeners see the headline
            // control rather than the inner picker. The picker's original event arguments are
            // dropped.
            BeforeShowAdditionalDialog?.Invoke(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// Selects the color control after show additional dialog.
        /// Bubbling Event
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void SelectColorControlAfterShowAdditionalDialog(object sender, EventArgs e)
        {
            // Same re-raise for the picker's AfterShowAdditionalDialog event.
            AfterShowAdditionalDialog?.Invoke(this, System.EventArgs.Empty);
        }
    }
}
