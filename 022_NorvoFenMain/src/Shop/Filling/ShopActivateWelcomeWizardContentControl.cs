/*
 * Wizard page that collects one e-mail address. On first fill the address is restored from
 * persisted storage under the "shop-activate-email" key, and each edit requests a UI refresh.
 * FillControlsToItem saves the trimmed address back, and FillInfos copies it into the wizard's
 * Info object. CanNext reports whether the trimmed text is a valid address.
 */
using System;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using Zeta.VoyagerLibrary.Core.Tools.Text;

namespace NorvoFen.Main.Shop.Filling
{
    public partial class ShopActivateWelcomeWizardContentControl : DevExpressXtraUserControlBase
	{
		public ShopActivateWelcomeWizardContentControl()
			: base()
		{
			InitializeComponent();
		}

		public void NotifyShown()
		{
			this.shopEMailAddressControl.Focus();
		}

		private void shopEMailAddressControl_EditValueChanged(object sender, EventArgs e)
		{
			PerformUpdateUI(null);
		}

		public bool CanNext()
		{
			return shopEMailAddressControl.Text.Trim().IsValidEMailAddress();
		}

		public override void InitiallyFillLists()
		{
			base.InitiallyFillLists();

			// The current text is the fallback value, and a null result becomes empty. An invalid
			// stored address is cleared below.
			shopEMailAddressControl.Text = PersistanceHelper.RestoreValue("shop-activate-email", shopEMailAddressControl.Text)?.ToString().Trim() ?? string.Empty;
			if (!shopEMailAddressControl.Text.Trim().IsValidEMailAddress())
			{
				shopEMailAddressControl.Text = string.Empty;
			}

			shopEMailAddressControl.Focus();
		}

		public override void FillControlsToItem()
		{
			base.FillControlsToItem();

			PersistanceHelper.SaveValue("shop-activate-email", shopEMailAddressControl.Text.Trim());
		}

		internal void FillInfos(ShopActivateAndFillWizardForm.Info infos)
		{
			infos.EMail = shopEMailAddressControl.Text.Trim();
		}

		public void NotifySelectedPageChanged()
		{
			this.shopEMailAddressControl.Focus();
		}
	}
}
