/*
 * Shows a ShopShipmentCostSetCoreEditControl in a dialog and passes the model, list filling and
 * data copying through to it. On load it restores the saved window state, centers the form, fills
 * the lists, then fills the item into the controls, and refreshes the UI. OK is enabled only while
 * the edit control reports CanStore. Clicking OK copies the controls back into the item before the
 * dialog may close. Update requests from the edit control go through PerformUpdateUI.
 */
#pragma warning disable 1591

using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using Zeta.VoyagerLibrary.Core.WinForms.Persistance;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.Main.Shop.ShipmentCosts
{
    public partial class ShopShipmentCostSetEditForm : DevExpressXtraFormBase
    {
        private ShopShipmentCostSetModel _model;

        public ShopShipmentCostSetEditForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set the model before the form loads, because Load then fills the edit control's lists
        /// and controls.
        /// </summary>
        public void Initialize(ShopShipmentCostSetModel model)
        {
            _model = model;
            editControl.Initialize(model);
        }

        protected override async Task InitiallyFillLists()
        {
            await base.InitiallyFillLists();
            editControl.InitiallyFillLists();
        }

        protected override async Task FillItemToControls()
        {
            await base.FillItemToControls();

            editControl.FillItemToControls();
        }

        protected override async Task FillControlsToItem()
        {
            await base.FillControlsToItem();

            editControl.FillControlsToItem();
        }

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            // Does nothing while the controller disallows updates; otherwise OK follows
            // editControl.CanStore.
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);
                CmdOK.Enabled = editControl.CanStore;
            }
        }

        private async void ShopShipmentCostEditForm_Load(object sender, EventArgs e)
        {
            try
            {
                if (!DesignModeHelper.IsDesignMode)
                {
                    WinFormsPersistanceHelper.RestoreState(MainHost.Instance.ApplicationLifetimeStorage, this, (RestoreInformation)null);
                    this.CenterToParent();
                    // Lists are filled before the item, so its values go into controls that
                    // already hold their lists.
                    await InitiallyFillLists();
                    await FillItemToControls();
                    PerformUpdateUI();
                }
            }
            catch (Exception exc)
            {
                MainHost.Instance.NotifyAboutException(exc);
            }
        }

        private void ShopShipmentCostSetEditForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close, whether by OK, Cancel or the window frame.
            WinFormsPersistanceHelper.SaveState(MainHost.Instance.ApplicationLifetimeStorage, this, (SaveInformation)null);
        }

        private async void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                var before = DialogResult;
                // The handler returns at the first await, so None keeps the form open. Setting the
                // saved result afterwards closes it only after the copy succeeds.
                DialogResult = DialogResult.None;
                try
                {
                    await FillControlsToItem();
                    DialogResult = before;
                }
                catch (ValidationException)
                {
                    // A failed validation keeps the dialog open; the rethrow reaches the outer
                    // catch, which reports it.
                    DialogResult = DialogResult.None;
                    throw;
                }
            }
            catch (Exception exc)
            {
                MainHost.Instance.NotifyAboutException(exc);
            }
        }

        private void editControl_NeedUpdateUI(object sender, EventArgs e)
        {
            PerformUpdateUI();
        }
    }
}
