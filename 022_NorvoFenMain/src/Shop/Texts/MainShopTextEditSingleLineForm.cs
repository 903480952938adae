using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.App;
using NorvoFen.Main.Shop.MultiLanguageOrCurrencyEditor;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using Zeta.VoyagerLibrary.Core.WinForms.Persistance;
using NorvoFen.ExtendedControls.Core;

namespace NorvoFen.Main.Shop.Texts
{
    public partial class MainShopTextEditSingleLineForm : DevExpressXtraFormBase
    {
        private ShopTextViewModel? _model;

        public MainShopTextEditSingleLineForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Must be called before the form loads; the save and load handlers rely on the model set
        /// here.
        /// </summary>
        public void Initialize(ShopTextViewModel model)
        {
            _model = model;
            ShopContext context = MainHost.Instance.ShopContext;
            this._model.Model.Initialize(context);

            this.nameLegalEntityControl.ConnectWith(new ConnectInformation()
            {
                BindingInformation = new ConnectBindingInformation[]{
                    new ConnectBindingInformation()
                    {
                        BindedControl = this.textTextBox,
                        BindedText = this._model.Model.ToMultiLanguageText(context)["Value"]
                    },
                },
                DisplayKind = DisplayKind.Language,

                IgnoreModifyCheck = true
            });

            if (new ShopSettingsController(MainHost.Instance.ShopContext).CalculatedUseSimpleOnlineShop)
            {
                // In simple shop mode the language switch row is hidden and the text box loses its
                // right margin, so it fills the freed width.
                nameLegalEntityControl.SetParentTablePanelRowVisibility(false, true);
                textTextBox.Margin = textTextBox.Margin with { Right = 0 };
                // Raises the selection change without user action, so the bound text box still
                // shows the selected language's text while the switch is hidden.
                this.nameLegalEntityControl.SimulateSelectedIndexChanged();
            }
        }

        protected override async Task FillItemToControls()
        {
            await base.FillItemToControls();
            this.Text = this._model?.Name ?? string.Empty;
        }

        protected override async Task FillControlsToItem()
        {
            await base.FillControlsToItem();
            ShopContext context = MainHost.Instance.ShopContext;
            this._model.Model.FromMultiLanguageText(await this.nameLegalEntityControl.GetBindedTextGroupAsync(true), context);

            // Runs after the entries are written back, so each language is checked against the
            // values just saved; the final argument is passed as true for every language.
            this._model.Model.Languages.ForEach(l => l.CheckResetIfDefault(this._model.Model, context, true));
        }

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            // Skips the base update while the controller reports that updating is not allowed.
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);
            }
        }

        private async void MainShopTextEditSingleLineForm_Load(object sender, EventArgs e)
        {
            try
            {
                if (!DesignModeHelper.IsDesignMode)
                {
                    // Restores the saved size and position before centering, then the lists are
                    // filled before the item so its values can be shown.
                    WinFormsPersistanceHelper.RestoreState(MainHost.Instance.ApplicationLifetimeStorage, this);
                    CenterToParent();
                    await this.InitiallyFillLists();
                    await this.FillItemToControls();
                    PerformUpdateUI();
                }
            }
            catch (Exception error)
            {
                MainHost.Instance.NotifyAboutException(error);
            }
        }
        private async void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                var oldResult = this.DialogResult;
                // Clears the dialog result while saving, so a failed or unfinished save cannot
                // close the form through the OK button's preset DialogResult.OK; the original
                // result is restored only after FillControlsToItem completes.
                this.DialogResult = DialogResult.None;

                try
                {
                    await this.FillControlsToItem();
                    this.DialogResult = oldResult;
                }
                catch (ValidationException)
                {
                    // On a validation failure the result stays None so the form remains open, and
                    // the exception is rethrown to the outer handler, which reports it.
                    this.DialogResult = DialogResult.None;
                    throw;
                }
            }
            catch (Exception error)
            {
                MainHost.Instance.NotifyAboutException(error);
            }

        }

        private async void buttonReset_Click(object sender, EventArgs e)
        {
            try
            {
                using (new WaitCursor(this))
                {
                    await this.nameLegalEntityControl.ClearAll();
                    // Reset empties every language entry and then saves through the OK path, so
                    // the cleared values are written back and the dialog closes as if OK had been
                    // pressed.
                    this.CmdOK.PerformClick();
                }
            }
            catch (Exception error)
            {
                MainHost.Instance.NotifyAboutException(error);
            }
        }

        private void MainShopTextEditSingleLineForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            WinFormsPersistanceHelper.SaveState(MainHost.Instance.ApplicationLifetimeStorage, this);
        }
    }
}
