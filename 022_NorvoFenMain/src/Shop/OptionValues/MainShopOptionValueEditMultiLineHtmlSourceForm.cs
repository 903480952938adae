/*
 * Edits one shop option value's multi-line HTML source in a syntax-coloring editor dialog. The
 * caller passes the view model to Initialize before showing the form. Load then fills the title
 * and editor from the model. OK writes the trimmed editor text back and keeps the dialog open if
 * validation fails. Reset clears the editor and then goes through the same OK path.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;

namespace NorvoFen.Main.Shop.OptionValues
{
    public partial class MainShopOptionValueEditMultiLineHtmlSourceForm : ExtendedControls.Core.Skinning.CustomForm.DevExpressXtraFormBase
    {
        private ShopOptionValueViewModel _model = null!;

        public MainShopOptionValueEditMultiLineHtmlSourceForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must run before the form loads, since _model stays unset until here and the Load handler
        /// reads it.
        /// </summary>
        public void Initialize(ShopOptionValueViewModel model)
        {
            _model = model;

            var shopContext = MainHost.Instance.ShopContext;
            _model.Model.Initialize(shopContext);
        }

        protected override async Task FillItemToControls()
        {
            await base.FillItemToControls();

            Text = _model.Name;
            await textTextBox.SetControlValueAsync(_model.ValueFullIntelli);
        }

        protected override async Task FillControlsToItem()
        {
            await base.FillControlsToItem();

            var project = MainHost.Instance.ShopContext;

            // result
            _model.Model.Value = (await textTextBox.GetControlValueAsync())?.Trim();
            // Value was just replaced with the trimmed editor text, or null if the editor returned
            // null, so the check sees the new value.
            _model.Model.CheckResetIfDefault(project, false);
        }

        public override void DoUpdateUI(UpdateUIInformation? information)
        {
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);
            }
        }

        /// <summary>
        /// The async void handler needs this try/catch so exceptions are reported instead of
        /// escaping.
        /// </summary>
        private async void MainShopOptionValueEditSingleLineHtmlForm_Load(object? sender, EventArgs e)
        {
            try
            {
                CenterToParent();

                await InitiallyFillLists();
                await FillItemToControls();

                PerformUpdateUI(null);
            }
            catch (Exception ex)
            {
                MainHost.Instance.NotifyAboutException(ex);
            }
        }

        private async void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Bevor die folgende ValidationException eintritt, muss
                // die Form darüber informiert werden (Wieso auch immer) gar
                // kein OK-Ergebnis gehabt zu haben.
                var result = DialogResult;
                // CmdOK carries DialogResult.OK, so without this the form would close before the
                // awaited save finishes.
                DialogResult = DialogResult.None;

                try
                {
                    await FillControlsToItem();

                    // Danach soll die Form zurückkehren.
                    DialogResult = result;
                }
                catch (ValidationException)
                {
                    // Keeps the dialog open on validation failure, then rethrows so the outer
                    // catch reports it.
                    DialogResult = DialogResult.None;
                    throw;
                }
            }
            catch (Exception ex)
            {
                MainHost.Instance.NotifyAboutException(ex);
            }
        }

        private void buttonReset_Click(object sender, EventArgs e)
        {
            using var wc = new WaitCursor(this, WaitCursorOption.Inside);
            ((IGetSetValue)textTextBox).ControlValue = null;

            // Saves the cleared editor as null through the normal OK path.
            CmdOK.PerformClick();
        }
    }
}
