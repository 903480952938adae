/*
 * Moves the shop's core settings between a ShopEnrichedSettingsModel and the editors on this
 * control: stock management, ordering at zero stock, the help link, and the two reCAPTCHA keys.
 * Initialize stores the model, FillItemToControls loads its CoreModel into the editors, and
 * FillControlsToItem writes the editors back. Both fill methods skip the copying while the model
 * or its CoreModel is null. The info icons and the link run online commands or open the stock
 * dashboard.
 */
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.Main.Shop.Dashboard;
using NorvoFen.Main.Shop.UI.Dashboard;
using NorvoFen.Main.Tools;
using NorvoFen.Main.AppHost;

namespace NorvoFen.Main.Shop.Settings
{
	public partial class ShopSettingsMainCoreOptionsControl : DevExpressXtraUserControlBase
	{
		private ShopEnrichedSettingsModel _model;

		public ShopSettingsMainCoreOptionsControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Must run before either fill method, or they copy nothing because _model is still null.
		/// </summary>
		public void Initialize(ShopEnrichedSettingsModel model)
		{
			_model = model;
		}

		public override void FillControlsToItem()
		{
			base.FillControlsToItem();

			if (_model != null && _model.CoreModel != null)
			{
				_model.CoreModel.UseStockManagement = useStockCheckBox.Checked;
				_model.CoreModel.AllowOrdersWithZeroInStock = allowOrdersWithZeroInStockCheckEdit.Checked;
				_model.CoreModel.ShowHelpMenu = showHelpMenuCheckEdit.Checked;
				// Surrounding whitespace is dropped before storing, so " abc " is saved as "abc".
				_model.CoreModel.ReCaptchaWebsiteKey = recaptchaWebsiteKeyTextBox.Text.Trim();
				_model.CoreModel.ReCaptchaSecretKey = recaptchaSecretKeyTextBox.Text.Trim();
			}

			// Runs even when no model is set and nothing was copied.
			ValidateItem();
		}

		public override void FillItemToControls()
		{
			base.FillItemToControls();

			if (_model != null && _model.CoreModel != null)
			{
				useStockCheckBox.Checked = _model.CoreModel.UseStockManagement;
				allowOrdersWithZeroInStockCheckEdit.Checked = _model.CoreModel.AllowOrdersWithZeroInStock;
				showHelpMenuCheckEdit.Checked = _model.CoreModel.ShowHelpMenu;
				// A null key is shown as an empty box, so the text is never null.
				recaptchaWebsiteKeyTextBox.Text = _model.CoreModel.ReCaptchaWebsiteKey ?? string.Empty;
				recaptchaSecretKeyTextBox.Text = _model.CoreModel.ReCaptchaSecretKey ?? string.Empty;
			}
		}

		public bool CanStore
		{
			get
			{
				return true;
			}
		}

		private void notifyNeedUpdateUI()
		{
			NotifyNeedUpdateUI();
			PerformUpdateUI(null);
		}

		public override void DoUpdateUI(UpdateUIInformation information)
		{
			// The base update only runs when the information allows it for this control's
			// UuiController.
			if (information.CanDoUpdateUI(UuiController))
			{
				base.DoUpdateUI(information);
			}
		}

		/// <summary>
		/// The stock and help-link checkboxes both raise this handler.
		/// </summary>
		private void useStockCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			notifyNeedUpdateUI();
		}

		private void myInfoSmallPictureBox2_Click(object sender, System.EventArgs e)
		{
			MainHost.Instance.ExecuteOnlineCommand("ShopUseInventoryManagement", null);
		}

		private void manageStockOnlineLinkLabel_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
		{
			// Marking the event handled suppresses the editor's own link handling, so only the
			// dashboard opens.
			e.Handled = true;
			ShopDashboardShower.ShowDashboard(ShopDashboardShower.Mode.StockManagement, null);
		}

		private void myInfoSmallPictureBox1_Click(object sender, System.EventArgs e)
		{
			MainHost.Instance.ExecuteOnlineCommand("ShopArticleAllowOrderingWhenZeroInStock", null);
		}

		private void mySimpleSvgPictureControl3_Click(object sender, System.EventArgs e)
		{
			MainHost.Instance.ExecuteOnlineCommand("ShopReCaptcha", null);
		}
	}
}
