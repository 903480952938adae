/*
 * Edits a manual payment method in a dialog that hosts one edit control. Each fill step runs the
 * base class step first and then forwards to the control. On load, lists are filled before the
 * item is written into the controls, and then the UI is refreshed. The OK button is enabled only
 * while the control reports that it can store.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace NorvoFen.Main.Shop.PaymentMethods.ViaManual
{
   using AppHost;
   using Base;
   using ExtendedControls.Core;
   using ExtendedControls.Core.General.UIUpdating;
   using RuntimeBase.App;
   using Tools;

   public partial class ShopPaymentMethodViaManualEditForm : PaymentMethodEditFormBase
   {
      public ShopPaymentMethodViaManualEditForm()
      {
         InitializeComponent();
      }

      public override void DoInitialize()
      {
         editControl.Initialize(this.Model);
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
         if (information.CanDoUpdateUI(this.UuiController))
         {
            base.DoUpdateUI(information);

            // Re-evaluated whenever the edit control raises NeedUpdateUI, so OK tracks the
            // control's current state.
            this.CmdOK.Enabled = editControl.CanStore;
         }
      }


      private async void ShopPaymentMethodEditForm_Load(object sender, EventArgs e)
      {
         try
         {
            if (DesignModeHelper.IsDesignMode)
               return;

            this.CenterToParent();

            await this.InitiallyFillLists();

            await this.FillItemToControls();

            PerformUpdateUI();
         }
         catch (Exception exc)
         {
            MainHost.Instance.NotifyAboutException(exc);
         }
      }


      private async void buttonOK_Click(object sender, EventArgs e)
      {
         try
         {
            // CmdOK carries DialogResult.OK, which would close the form as soon as this async
            // handler yields. Clearing it keeps the dialog open until the controls are written to
            // the item; restoring it afterwards closes the dialog.
            DialogResult before = this.DialogResult;
            this.DialogResult = DialogResult.None;

            try
            {
               await this.FillControlsToItem();
               this.DialogResult = before;
            }
            catch (ValidationException)
            {
               this.DialogResult = DialogResult.None;
               throw;
            }
         }
         catch (Exception exc)
         {
            // On any failure DialogResult stays None, so the dialog remains open after the error
            // is reported.
            MainHost.Instance.NotifyAboutException(exc);
            return;
         }
      }


      private void legalEntityControl_NeedUpdateUI(object sender, EventArgs e)
      {
         PerformUpdateUI();
      }
   }
}
