/*
 * Hosts the attribute editor for the page held by a PageEditForm, plus a hidden "always build"
 * checkbox. The owner set by Initialize supplies the page: FillItemToControls copies its ID and
 * AlwaysBuild flag into the checkbox and passes the page to the editor, and FillControlsToItem
 * writes the flag back. A timer started in the designer shows the checkbox only while Control is
 * held in the foreground window.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.Attributes;
using NorvoFen.Main.Pages.TemplateSelection;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.CommonMessageBox;
using NorvoFen.RuntimeBusinessLogic;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.Pages.Edit
{
    public partial class PageEditAttributesContentControl : DevExpressXtraUserControlBase
    {
        private PageEditForm _owner;

        public PageEditAttributesContentControl()
        {
            this.InitializeComponent();

            if (!DesignModeHelper.IsDesignMode)
            {
                // Keeps the checkbox drawn above the attributes editor, which fills the whole
                // control.
                this.alwaysBuildCheckBox.BringToFront();
            }
        }

        public void Initialize(PageEditForm owner)
        {
            this._owner = owner;
        }

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(this.UuiController))
            {
                base.DoUpdateUI(information);
            }
        }

        public override void FillItemToControls()
        {
            base.FillItemToControls();

            // Without a page the replacement is null, which removes the placeholder; once
            // replaced, later calls leave the caption unchanged.
            this.alwaysBuildCheckBox.Text = this.alwaysBuildCheckBox.Text.Replace("{ID}", this._owner?.PageToEdit?.ID.ToString(CultureInfo.InvariantCulture));
            this.alwaysBuildCheckBox.Checked = this._owner?.PageToEdit?.AlwaysBuild == true;

            this.attributesEditControl.Initialize(this._owner?.PageToEdit);
        }

        public override void FillControlsToItem()
        {
            base.FillControlsToItem();

            if (this._owner != null && this._owner.PageToEdit != null)
            {
                this._owner.PageToEdit.AlwaysBuild = this.alwaysBuildCheckBox.Checked;
            }
        }

        public void NotifyLoad()
        {
            this.attributesEditControl.AddCheckbox(this.alwaysBuildCheckBox);
        }

        private void keyTimer_Tick(object sender, EventArgs e)
        {
            if (!DesignModeHelper.IsDesignMode)
            {
                // True only when Control is the sole modifier pressed, so Control+Shift hides the
                // checkbox again.
                this.alwaysBuildCheckBox.Visible = (ModifierKeys == Keys.Control && this.IsForegroundWindow);
            }
        }
    }
}
