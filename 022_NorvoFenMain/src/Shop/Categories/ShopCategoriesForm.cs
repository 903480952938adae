using System.ComponentModel;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.Main.Shop.Categories
{
    /// <summary>
    /// The shop's category tree (<see cref="MainShopCategoriesControl"/>) as a dialog of the WinForms editors; in
    /// selection mode the caller reads the checked category after OK.
    /// </summary>
    public class ShopCategoriesForm : DevExpressXtraFormBase
    {
        private IContainer? components;
        private FormBottomPanel formBottomPanel1;
        private MyFooterTablePanel tablePanel1;
        private MySimpleButton CmdOK;
        private MySimpleButton CmdCancel;
        private MainShopCategoriesControl categoriesControl;

        public ShopCategoriesForm()
        {
            InitializeComponent();
        }

        /// <summary>Call before the form is shown. Outside selection mode there is nothing to confirm: only "SCHLIESSEN".</summary>
        public void Initialize(ShopCategoryModel initialCategoryToSelect, bool selectMode)
        {
            categoriesControl.Initialize(initialCategoryToSelect, selectMode);
            if (!selectMode)
            {
                CmdCancel.SetParentTablePanelColumnVisibility(false, true);
                CmdOK.Text = "SCHLIESSEN";
                CancelButton = CmdOK;
            }
        }

        /// <summary>The category checked in selection mode; null when none is.</summary>
        public ShopCategoryModel GetSelectedCategory() => categoriesControl.GetSelectedCategory();

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            formBottomPanel1 = new FormBottomPanel();
            tablePanel1 = new MyFooterTablePanel();
            CmdOK = new MySimpleButton();
            CmdCancel = new MySimpleButton();
            categoriesControl = new MainShopCategoriesControl();
            formBottomPanel1.SuspendLayout();
            ((ISupportInitialize)tablePanel1).BeginInit();
            tablePanel1.SuspendLayout();
            SuspendLayout();
            formBottomPanel1.Controls.Add(tablePanel1);
            formBottomPanel1.Dock = DockStyle.Bottom;
            formBottomPanel1.Name = "formBottomPanel1";
            formBottomPanel1.Size = new System.Drawing.Size(600, 44);
            formBottomPanel1.TabIndex = 1;
            tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Percent, 100F) });
            tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Percent, 100F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F) });
            tablePanel1.Controls.Add(CmdOK);
            tablePanel1.Controls.Add(CmdCancel);
            tablePanel1.Dock = DockStyle.Fill;
            tablePanel1.Name = "tablePanel1";
            tablePanel1.TabIndex = 0;
            tablePanel1.SetColumn(CmdOK, 1);
            tablePanel1.SetRow(CmdOK, 0);
            CmdOK.DialogResult = DialogResult.OK;
            CmdOK.Dock = DockStyle.Fill;
            CmdOK.Margin = new Padding(0, 0, 5, 0);
            CmdOK.Name = "CmdOK";
            CmdOK.TabIndex = 0;
            CmdOK.Text = "OK";
            tablePanel1.SetColumn(CmdCancel, 2);
            tablePanel1.SetRow(CmdCancel, 0);
            CmdCancel.DialogResult = DialogResult.Cancel;
            CmdCancel.Dock = DockStyle.Fill;
            CmdCancel.Margin = new Padding(0);
            CmdCancel.Name = "CmdCancel";
            CmdCancel.TabIndex = 1;
            CmdCancel.Text = "ABBRECHEN";
            categoriesControl.Dock = DockStyle.Fill;
            categoriesControl.Name = "categoriesControl";
            categoriesControl.TabIndex = 0;
            AcceptButton = CmdOK;
            CancelButton = CmdCancel;
            ClientSize = new System.Drawing.Size(600, 500);
            Controls.Add(categoriesControl);
            Controls.Add(formBottomPanel1);
            Name = "ShopCategoriesForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Kategorien";
            formBottomPanel1.ResumeLayout(false);
            ((ISupportInitialize)tablePanel1).EndInit();
            tablePanel1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
