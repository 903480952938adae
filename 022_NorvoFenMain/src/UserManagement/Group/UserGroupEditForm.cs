/*
 * Edits a WebUserGroup through three content controls for the group, its members and information.
 * The constructor wires each control so its NeedUpdateUI event triggers the form's
 * PerformUpdateUI, then initializes each control with the form. Each fill step runs the base step
 * first, then the same step on the three controls in a fixed order. On load the form fills the
 * lists, copies the item into the controls, binds the side selector to the tabs and refreshes the
 * UI.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement;

namespace NorvoFen.Main.UserManagement.Group
{
    public partial class UserGroupEditForm : DevExpressXtraFormBase
    {
        #region Constructors

        public UserGroupEditForm()
        {
            this.InitializeComponent();

            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;

            // At runtime only, the information tab is taken out of the tab control, yet its
            // content control is still wired, initialized, filled and refreshed like the other
            // two.
            if (!DesignModeHelper.IsDesignMode)
            {
                // Information - Bereich verstecken

                this.tabControl.TabPages.Remove(this.informationTabPage);

                // EventHandler

                {
                    this.groupContent.NeedUpdateUI += (a, b) =>
                    {
                        this.PerformUpdateUI(null);
                    };
                }
                {
                    this.memberContent.NeedUpdateUI += (a, b) =>
                    {
                        this.PerformUpdateUI(null);
                    };
                }
                {
                    this.informationContent.NeedUpdateUI += (a, b) =>
                    {
                        this.PerformUpdateUI(null);
                    };
                }

                // Initialize

                {
                    this.groupContent.Initialize(this);
                }
                {
                    this.memberContent.Initialize(this);
                }
                {
                    this.informationContent.Initialize(this);
                }
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Can be null, in which case the OK handler skips validation.
        /// </summary>
        public WebUserGroup UserGroup { get; set; }

        #endregion

        #region UpdateUI

        /// <summary>
        /// Runs only when the UUI controller allows it. After the base refresh, each content
        /// control refreshes, and OK is enabled only while the group control reports CanOK, so the
        /// member and information controls have no say in it.
        /// </summary>
        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(this.UuiController))
            {
                base.DoUpdateUI(information);

                this.groupContent.PerformUpdateUI(null);
                this.memberContent.PerformUpdateUI(null);
                this.informationContent.PerformUpdateUI(null);

                // OK

                this.buttonOK.Enabled = this.groupContent.CanOK();
            }
        }

        #endregion

        #region Control <-> Item

        protected override async Task InitiallyFillLists()
        {
            await base.InitiallyFillLists();

            this.groupContent.InitiallyFillLists();
            this.memberContent.InitiallyFillLists();
            this.informationContent.InitiallyFillLists();
        }

        protected override async Task FillItemToControls()
        {
            await base.FillItemToControls();

            this.groupContent.FillItemToControls();
            this.memberContent.FillItemToControls();
            this.informationContent.FillItemToControls();
        }

        protected override async Task FillControlsToItem()
        {
            await base.FillControlsToItem();

            this.groupContent.FillControlsToItem();
            this.memberContent.FillControlsToItem();
            this.informationContent.FillControlsToItem();
        }

        #endregion

        #region Events

        /// <summary>
        /// As an async void handler nothing awaits this method, so any exception from the fill
        /// steps is caught here and reported through MainHost.
        /// </summary>
        private async void UserGroupEditForm_Load(object sender, EventArgs e)
        {
            try
            {
                if (!DesignModeHelper.IsDesignMode)
                {
                    this.CenterToParent();

                    // Controls initialisieren

                    await this.InitiallyFillLists();
                    await this.FillItemToControls();

                    // Binden der Navigationsleiste an die Tabs
                    // Nach dem initialen befüllen aufzurufen,
                    // damit nicht die ge-updateUIT wird und immer der erste Tab im EditDialog auswählt wird.

                    this.optionsTabPageSelectorControl.EffectiveListBox.BindToTabControl(this.tabControl);

                    // DataPanel updaten Bedienbarkeit

                    this.PerformUpdateUI(null);
                }
            }
            catch (Exception ex)
            {
                MainHost.Instance.NotifyAboutException(ex);
            }
        }

        private void UserGroupEditForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private async void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The designer gives buttonOK the DialogResult OK, so this captures that result
                // and clears it, which keeps the modal dialog open while the await runs. The
                // result is restored only after filling and validation succeed.
                var dlgBefore = this.DialogResult;
                this.DialogResult = DialogResult.None;

                try
                {
                    await this.FillControlsToItem();
                    this.UserGroup?.Validate(true);

                    this.DialogResult = dlgBefore;
                }
                catch (RuntimeBase.App.ValidationException)
                {
                    // A failed validation leaves DialogResult at None so the dialog stays open,
                    // and rethrowing lets the outer handler report the validation exception.
                    this.DialogResult = DialogResult.None;
                    throw;
                }
            }
            catch (Exception ex)
            {
                MainHost.Instance.NotifyAboutException(ex);
            }
        }

        #endregion
    }
}
