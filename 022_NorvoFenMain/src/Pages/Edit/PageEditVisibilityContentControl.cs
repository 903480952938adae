/*
 * Edits a page's visibility settings: whether it shows in the navigation menu, whether it is
 * published always, never or between two dates, and whether texts are typographically formatted.
 * Initialize must hand over the owning form first, because FillItemToControls reads the owner's
 * PageToEdit into the controls and FillControlsToItem writes them back to it. Without an owner the
 * reads fall back to unchecked boxes and the write-back is skipped. Each publish choice change
 * triggers a UI update that enables or disables the date pickers.
 */
using System;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Rendering.Texturizing;
using NorvoFen.Main.AppHost;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.Pages.Edit
{
    /// <summary>
    /// Ansicht, um die sichtbarkeit zu bearbeiten.
    /// </summary>
    public partial class PageEditVisibilityContentControl : DevExpressXtraUserControlBase
    {
        /// <summary>
        /// Owning edit form, set by Initialize; every access goes through null checks so a missing
        /// owner or page is tolerated.
        /// </summary>
        PageEditForm _owner;

        /// <summary>
        /// Neuen Steuerelement aufbauen.
        /// </summary>
        public PageEditVisibilityContentControl()
        {
            InitializeComponent();

            if (DesignModeHelper.IsDesignMode)
                return;
        }

        /// <summary>
        /// Initialisieren.
        /// </summary>
        public void Initialize(PageEditForm owner)
        {
            _owner = owner;
        }

        ///<inheritdoc/>
        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (!information.CanDoUpdateUI(UuiController))
                return;

            base.DoUpdateUI(information);

            // Both date pickers stay editable only while scheduled publishing is selected; the
            // three radio handlers re-run this via PerformUpdateUI.
            this.activeBeginDateTimePicker.Enabled =
                    this.activeEndDateTimePicker.Enabled =
                                this.publishScheduled.Checked;
        }

        ///<inheritdoc/>
        public override void FillItemToControls()
        {
            base.FillItemToControls();

            isVisibleCheckBox.Checked = _owner?.PageToEdit?.IsVisible ?? false;

            publishRadio.Checked = _owner?.PageToEdit?.IsActive ?? false;
            // The lifted negation keeps null as null when no page is loaded, so both radios end up
            // unchecked rather than one of them.
            doNotPublishRadio.Checked = !_owner?.PageToEdit?.IsActive ?? false;

            // The three choices share RadioGroupIndex 1, so checking the scheduled option here
            // deselects whichever radio was set just above.
            if (DateTimeHelper.IsDateValid(_owner?.PageToEdit?.ActiveBegin))
            {
                this.publishScheduled.Checked = true;
                this.activeBeginDateTimePicker.DateTime = _owner?.PageToEdit?.ActiveBegin ?? DateTime.MinValue;
            }
            else
                this.activeBeginDateTimePicker.EditValue = null;

            if (DateTimeHelper.IsDateValid(_owner?.PageToEdit?.ActiveEnd))
            {
                this.publishScheduled.Checked = true;
                this.activeEndDateTimePicker.DateTime = _owner?.PageToEdit?.ActiveEnd ?? DateTime.MinValue;
            }
            else
                this.activeEndDateTimePicker.EditValue = null;

            // The texturizing flag is stored per page through a helper bound to the page's web
            // project.
            var page = _owner?.PageToEdit;
            if(page is not null)
            {
                var helper = new TexturizerHelper(_owner?.PageToEdit?.WebProject);
                var values = helper.GetValues(page);
                texturizeCheckEdit.Checked = values.WantApply;
            }

            // When texturizing is globally off, the checkbox and its info icon are hidden.
            if(!TexturizerHelper.IsEnabled)
            {
                texturizeCheckEdit.Visible = false;
                texturizeInfoBox.Visible = false;
            }
        }

        ///<inheritdoc/>
        public override void FillControlsToItem()
        {
            base.FillControlsToItem();

            if (_owner != null && _owner.PageToEdit != null)
            {
                // A scheduled page still counts as active; the dates limit when it shows.
                _owner.PageToEdit.IsActive = publishRadio.Checked ||
                                                   publishScheduled.Checked;

                _owner.PageToEdit.IsVisible = isVisibleCheckBox.Checked;

                // Dates are kept only for scheduled publishing with a filled picker; otherwise
                // MinValue is stored. Example: with publishRadio checked and the picker at a set
                // date, ActiveBegin still becomes MinValue.
                _owner.PageToEdit.ActiveBegin = activeBeginDateTimePicker.EditValue == null ||
                            publishRadio.Checked || doNotPublishRadio.Checked ?
                                DateTime.MinValue : activeBeginDateTimePicker.DateTime;

                _owner.PageToEdit.ActiveEnd = activeEndDateTimePicker.EditValue == null ||
                            publishRadio.Checked || doNotPublishRadio.Checked ?
                                DateTime.MinValue : activeEndDateTimePicker.DateTime;

                var helper = new TexturizerHelper(_owner.PageToEdit.WebProject);
                helper.SetValues(new TexturizerValuesModel()
                {
                    WantApply = texturizeCheckEdit.Checked
                }, _owner.PageToEdit);
            }
        }

        /// <summary>
        /// Benachrichtigen, zum aufbauen der GUI.
        /// </summary>
        public void NotifyLoad()
        {

        }

        private void publishScheduled_CheckedChanged(object sender, EventArgs e)
        {
            PerformUpdateUI();
        }

        private void doNotPublishRadio_CheckedChanged(object sender, EventArgs e)
        {
            PerformUpdateUI();
        }

        private void publishRadio_CheckedChanged(object sender, EventArgs e)
        {
            PerformUpdateUI();
        }

        private void texturizeInfoBox_Click(object sender, EventArgs e)
        {
            // Opens the online help topic for texturizing; nothing happens if no main host exists.
            MainHost.Instance?.ExecuteOnlineCommand("Texturize-Page", null);
        }
    }
}
