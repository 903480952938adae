/*
 * Loads six menu-link editors from a project folder and writes them back. The owning form calls
 * Initialize and SetElementToEdit; FillItemToControls and FillControlsToItem then pass the
 * editors, in a fixed order, to static helpers on ExtraMenuEditForm together with the stored
 * folder. The editors and their captions are laid out in the designer partial as a six-row table.
 */
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.Main.Project.Configuration;
using NorvoFen.Main.Tools;

namespace NorvoFen.Main.Pages.ProjectFolder
{
    public partial class ProjectFolderExtraMenuContentControl : MyUserControl
    {
        private ProjectFolderEditForm _owner;
        /// <summary>
        /// The folder that both fill methods read from and write to; it stays null until
        /// SetElementToEdit is called.
        /// </summary>
        private WebProjectFolder _elementToEdit;


        public ProjectFolderExtraMenuContentControl()
        {
            InitializeComponent();

            if (DesignModeHelper.IsDesignMode == true)
                return;
        }

    

        public void Initialize(ProjectFolderEditForm owner)
        {
            _owner = owner;
        }

        public void SetElementToEdit(WebProjectFolder value)
        {
            _elementToEdit = value;
        }

        public void NotifyLoad()
        {
        }

        #region UI Updates

        /// <summary>
        /// Runs the base update only when the information allows this control's UuiController to
        /// update; otherwise the whole refresh is skipped for this control.
        /// </summary>
        public override void DoUpdateUI(NorvoFen.ExtendedControls.Core.General.UIUpdating.UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(this.UuiController) == true)
            {
                base.DoUpdateUI(information);
            }
        }

        #endregion

        /// <summary>
        /// The base fill runs before the link editors are loaded from the folder. The folder is
        /// passed as it is, so SetElementToEdit must come first.
        /// </summary>
        public override void FillItemToControls()
        {
            base.FillItemToControls();

            ExtraMenuEditForm.FillProjectFolderMenuItemToControls(getLinkSelectButtonEdits(), _elementToEdit);
        }

        /// <summary>
        /// The editors are read in the same order as in FillItemToControls, so each link goes back
        /// to the position it was loaded from.
        /// </summary>
        public override void FillControlsToItem()
        {
            base.FillControlsToItem();

            ExtraMenuEditForm.FillProjectFolderControlsToMenuItem(getLinkSelectButtonEdits(), _elementToEdit);
        }

        /// <summary>
        /// The list is ordered by table row rather than by field declaration, so index 0 is "Link
        /// 1" and index 5 is "Link 6"; a new list is built on each call.
        /// </summary>
        private List<ExtraMenuLinkSelectButtonEdit> getLinkSelectButtonEdits()
        {
            List<ExtraMenuLinkSelectButtonEdit> list = new List<ExtraMenuLinkSelectButtonEdit>();

            list.Add(name1TextBox);
            list.Add(name2TextBox);
            list.Add(name3TextBox);
            list.Add(name4TextBox);
            list.Add(name5TextBox);
            list.Add(name6TextBox);

            return list;
        }

        private void name1TextBox_EditValueChanged(object? sender, System.EventArgs e)
        {

        }

        private void name2TextBox_EditValueChanged(object? sender, System.EventArgs e)
        {

        }

        private void name3TextBox_EditValueChanged(object? sender, System.EventArgs e)
        {

        }

        private void name4TextBox_EditValueChanged(object? sender, System.EventArgs e)
        {

        }

        private void name5TextBox_EditValueChanged(object? sender, System.EventArgs e)
        {

        }

        private void name6TextBox_EditValueChanged(object? sender, System.EventArgs e)
        {

        }

        private void buttonSelectLink1_Changed(object? sender, System.EventArgs e)
        {
        }

        private void buttonSelectLink2_Changed(object? sender, System.EventArgs e)
        {
        }

        private void buttonSelectLink3_Changed(object? sender, System.EventArgs e)
        {
        }

        private void name4TextBox_Changed(object? sender, System.EventArgs e)
        {

        }

        private void name5TextBox_Changed(object? sender, System.EventArgs e)
        {

        }

        private void name6TextBox_Changed(object? sender, System.EventArgs e)
        {

        }

    }
}
