/*
 * Edits an article's stock-management, zero-stock-ordering and free-shipping flags against
 * shop-wide defaults. Initialize must run first: it stores the model, reads the shop settings into
 * _stock and _allow0, and hides the stock controls when stock management is off.
 * FillItemToControls shows each model value, or the shop default where the model holds null.
 * FillControlsToItem writes back null whenever a box matches the default, so the article keeps
 * following the shop setting. Checkbox changes request a UI refresh, and the icons and link open
 * help or the dashboard.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using System;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shop.Dashboard;
using NorvoFen.Main.Shop.UI.Dashboard;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.Main.Shop.Articles
{
    public partial class ShopArticleOptionsControl : DevExpressXtraUserControlBase
    {
        private ShopArticleModel _model;
        private System.ComponentModel.IContainer components = null;

        public ShopArticleOptionsControl()
        {
            InitializeComponent();
            if (DesignModeHelper.IsDesignMode)
                return;
        }

        /// <summary>
        /// Shop-wide defaults read in Initialize; a null on the matching model field means the
        /// article uses these.
        /// </summary>
        bool _stock;
        bool _allow0;

        public void Initialize(ShopArticleModel model)
        {
            _model = model;
            var ctx = MainHost.Instance.ShopContext;
            var settings = new ShopSettingsController(ctx).GetSettings(true);
            _stock = settings.CoreModel.UseStockManagement;
            _allow0 = settings.CoreModel.AllowOrdersWithZeroInStock;
            useStockCheckEdit.Visible = _stock;
            allowOrdersWithZeroInStockCheckEdit.Visible = _stock;
            myInfoSmallPictureBox2.Visible = _stock;
            manageStockOnlineLinkLabel.Visible = _stock;
            myInfoSmallPictureBox1.Visible = _stock;
            // With the stock rows hidden, free shipping and its icon are moved up to the first
            // row's position.
            if (!_stock)
            {
                freeShippingCheckEdit.Top = useStockCheckEdit.Top;
                freeShippingInfoBox.Top = myInfoSmallPictureBox2.Top;
            }
            notifyNeedUpdateUI();
        }

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            // Returns early when UuiController does not allow this update.
            if (!information.CanDoUpdateUI(UuiController))
                return;

            base.DoUpdateUI(information);
        }

        public override void FillItemToControls()
        {
            base.FillItemToControls();
            // A null on the model falls back to the shop default; for example, null with _stock
            // true shows the box checked.
            useStockCheckEdit.Checked = _model.UseStockManagement ?? _stock;
            allowOrdersWithZeroInStockCheckEdit.Checked = _model.AllowOrdersWithZeroInStock ?? _allow0;
            freeShippingCheckEdit.Checked = _model.FreeShipping;
        }

        public override void FillControlsToItem()
        {
            base.FillControlsToItem();
            // Checked equals the shop default, so null is stored and only an explicit opt-out is
            // stored as false; with shop stock management off the value is always null.
            if (_stock)
            {
                if (useStockCheckEdit.Checked)
                    _model.UseStockManagement = null;
                else
                    _model.UseStockManagement = false;
            }
            else
            {
                _model.UseStockManagement = null;
            }

            // For example, with _allow0 false, checking the box stores true and unchecking it
            // stores null.
            if (_allow0 == allowOrdersWithZeroInStockCheckEdit.Checked)
                _model.AllowOrdersWithZeroInStock = null;
            else
                _model.AllowOrdersWithZeroInStock = allowOrdersWithZeroInStockCheckEdit.Checked;

            _model.FreeShipping = freeShippingCheckEdit.Checked;
            // Runs only after every field has been written, so validation sees the complete edit.
            ValidateItem();
        }

        public bool CanStore => true;

        private void notifyNeedUpdateUI()
        {
            // Marks the control as needing an update and then performs it at once.
            this.NotifyNeedUpdateUI();
            this.PerformUpdateUI(null);
        }

        private void ShopArticleOptionsControl_Load(object sender, EventArgs e)
        {
        }

        private void isActiveCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            notifyNeedUpdateUI();
        }

        private void manageStockOnlineLinkLabel_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            // Marks the link as handled so the editor does no default link processing; the stock
            // dashboard opens instead.
            e.Handled = true;
            ShopDashboardShower.ShowDashboard(ShopDashboardShower.Mode.StockManagement, null);
        }

        private void myInfoSmallPictureBox2_Click(object sender, EventArgs e)
        {
            // Each info icon runs its own named online command.
            MainHost.Instance.ExecuteOnlineCommand("ShopArticleUseInventoryManagement", null);
        }

        private void myInfoSmallPictureBox1_Click(object sender, EventArgs e)
        {
            MainHost.Instance.ExecuteOnlineCommand("ShopArticleAllowOrderingWhenZeroInStock", null);
        }

        private void cloudProjectInfoBox_Click(object sender, EventArgs e)
        {
            MainHost.Instance.ExecuteOnlineCommand("ShopArticleFreeShipping", null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
