/*
 * Lets the user pick one value for a shop option from a fixed drop-down list. The caller passes a
 * view model to Initialize before the form loads. On load, the combo box is filled with the
 * option's drop-down entries, and the entry whose key matches the current value is selected. OK
 * writes the selected entry's key into the model and passes the model to CheckResetIfDefault.
 * Reset clears the selection and then clicks OK.
 */
using System.Linq;
using ZetaShortPaths;

namespace NorvoFen.Main.Shop.OptionValues
{
    public partial class MainShopOptionValueEditSelectListForm : NorvoFen.ExtendedControls.Core.Skinning.CustomForm.DevExpressXtraFormBase
    {
        private NorvoFen.RuntimeBusinessLogic.Shop.ViewModels.ShopOptionValueViewModel _model;

        public MainShopOptionValueEditSelectListForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must run before the form loads, since the load handler reads _model.
        /// </summary>
        public void Initialize(NorvoFen.RuntimeBusinessLogic.Shop.ViewModels.ShopOptionValueViewModel model)
        {
            _model = model;
            var context = NorvoFen.Main.AppHost.MainHost.Instance.ShopContext;
            NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper.ShopOptionValueModelExtensions.Initialize(_model.Model, context);
        }

        protected override async System.Threading.Tasks.Task InitiallyFillLists()
        {
            await base.InitiallyFillLists();
            comboBox.Properties.Items.Clear();
            // The items are the drop-down value objects themselves, not strings, so
            // selectComboBoxByValue and FillControlsToItem can cast them back.
            comboBox.Properties.Items.AddRange(_model.Info.DropDownValues.Cast<object>().ToArray());

            if (!string.IsNullOrEmpty(_model.Info.Placeholder))
            {
                comboBox.Properties.NullValuePrompt = _model.Info.Placeholder;
            }
        }

        protected override async System.Threading.Tasks.Task FillItemToControls()
        {
            await base.FillItemToControls();
            Text = _model.Name;
            selectComboBoxByValue(_model.ValueFullIntelli);
        }

        private void selectComboBoxByValue(string value)
        {
            // Null becomes empty and surrounding spaces are dropped before each key is compared
            // with EqualsNoCase; the first match wins.
            value = (value ?? string.Empty).Trim();
            foreach (RuntimeBusinessLogic.Shop.Models.OptionValues.ShopOptionValueDropDownValue item in comboBox.Properties.Items)
            {
                if (value.EqualsNoCase(item.Key))
                {
                    comboBox.SelectedItem = item;
                    return;
                }
            }

            // With no matching key, nothing is selected.
            comboBox.SelectedIndex = -1;
        }

        protected override async System.Threading.Tasks.Task FillControlsToItem()
        {
            await base.FillControlsToItem();

            var context = NorvoFen.Main.AppHost.MainHost.Instance.ShopContext;
            var item = (RuntimeBusinessLogic.Shop.Models.OptionValues.ShopOptionValueDropDownValue)comboBox.SelectedItem;
            // With no selection, item is null and the stored value becomes null.
            _model.Model.Value = item?.Key;

            NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper.ShopOptionValueModelExtensions.CheckResetIfDefault(_model.Model, context, false);
        }

        public override void DoUpdateUI(NorvoFen.ExtendedControls.Core.General.UIUpdating.UpdateUIInformation information)
        {
            if (NorvoFen.Main.Tools.UpdateUIInformationExtensions.CanDoUpdateUI(information, base.UuiController))
            {
                base.DoUpdateUI(information);
            }
        }

        /// <summary>
        /// Lists must be filled before FillItemToControls, because selecting by key searches the
        /// combo box items.
        /// </summary>
        private async void MainShopOptionValueEditSingleLineHtmlForm_Load(object sender, System.EventArgs e)
        {
            try
            {
                CenterToParent();
                await InitiallyFillLists();
                await FillItemToControls();
                PerformUpdateUI(null);
            }
            catch (System.Exception ex)
            {
                NorvoFen.Main.AppHost.MainHost.Instance.NotifyAboutException(ex);
            }
        }

        private async void buttonOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The designer gives OK the OK result, which would close the form. It is parked as
                // None while the asynchronous save runs and restored only after FillControlsToItem
                // succeeds.
                var dialogResult = DialogResult;
                DialogResult = System.Windows.Forms.DialogResult.None;
                try
                {
                    await FillControlsToItem();
                    DialogResult = dialogResult;
                }
                catch (NorvoFen.RuntimeBase.App.ValidationException)
                {
                    // A validation failure keeps the dialog open; rethrowing lets the outer catch
                    // report it.
                    DialogResult = System.Windows.Forms.DialogResult.None;
                    throw;
                }
            }
            catch (System.Exception ex)
            {
                NorvoFen.Main.AppHost.MainHost.Instance.NotifyAboutException(ex);
            }
        }

        private void buttonReset_Click(object sender, System.EventArgs e)
        {
            using (new Zeta.VoyagerLibrary.Core.WinForms.Common.WaitCursor(this))
            {
                // Clearing the edit value leaves no selected item, so OK stores a null value.
                comboBox.EditValue = null;
                CmdOK.PerformClick();
            }
        }
    }
}
