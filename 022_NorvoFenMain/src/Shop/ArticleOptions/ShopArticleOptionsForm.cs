/*
 * Hosts the article options control in a fixed modal dialog and passes the form's fill steps
 * through to it. Initialize must be called with the model before the form loads. On load, the
 * lists are filled and then the model's values are copied into the controls. Each change the
 * control reports re-runs the UI update, which keeps OK enabled only while the control says it can
 * store. OK copies the control values back into the model before the dialog closes.
 */
using System.Windows.Forms;
namespace NorvoFen.Main.Shop.ArticleOptions
{
    /// <summary>
    /// Dialog für Artikel-Optionen.
    /// </summary>
    public partial class ShopArticleOptionsForm : ExtendedControls.Core.Skinning.CustomForm.DevExpressXtraFormBase
    {
        public ShopArticleOptionsForm()
        {
            InitializeComponent();
        }

        private RuntimeBusinessLogic.Shop.Models.Primary.ShopArticleModel _model = null!;

        /// <summary>
        /// Muss vor InitiallyFillLists/FillItemToControls aufgerufen werden.
        /// </summary>
        public void Initialize(RuntimeBusinessLogic.Shop.Models.Primary.ShopArticleModel model)
        {
            _model = model;
            // The child control needs the model before the Load handler calls its fill methods.
            optionsControl.Initialize(model);
        }

        protected override async Task InitiallyFillLists()
        {
            await base.InitiallyFillLists();
            optionsControl.InitiallyFillLists();
        }

        protected override async Task FillItemToControls()
        {
            await base.FillItemToControls();
            optionsControl.FillItemToControls();
        }

        protected override async Task FillControlsToItem()
        {
            await base.FillControlsToItem();
            optionsControl.FillControlsToItem();
        }

        public override void DoUpdateUI(ExtendedControls.Core.General.UIUpdating.UpdateUIInformation information)
        {
            if (Tools.UpdateUIInformationExtensions.CanDoUpdateUI(information, UuiController) == true)
            {
                base.DoUpdateUI(information);

                // Blocks confirming while the options control reports that it cannot store.
                CmdOK.Enabled = optionsControl.CanStore;
            }
        }

        private void editControl_NeedUpdateUI(object? sender, EventArgs e)
        {
            PerformUpdateUI();
        }

        private async void ShopArticleOptionsForm_Load(object? sender, EventArgs e)
        {
            try
            {
                // Skips filling while the form is shown in the designer, where no model is set.
                if (ExtendedControls.Core.DesignModeHelper.IsDesignMode == false)
                {
                    CenterToParent();

                    // Lists are filled before the item values, so selections have entries to
                    // match.
                    await InitiallyFillLists();
                    await FillItemToControls();

                    PerformUpdateUI();
                }
            }
            catch (Exception ex)
            {
                NorvoFen.Main.AppHost.MainHost.Instance.NotifyAboutException(ex);
            }
        }

        private async void buttonOK_Click(object? sender, EventArgs e)
        {
            try
            {
                // The button has already set the form's DialogResult to OK, so clearing it keeps
                // the dialog open while saving is awaited.
                var before = DialogResult;
                DialogResult = DialogResult.None;
                try
                {
                    await FillControlsToItem();
                    // Putting OK back closes the dialog only after the save succeeded.
                    DialogResult = before;

                    return;
                }
                catch (RuntimeBase.App.ValidationException)
                {
                    // On a validation failure the dialog stays open, and the rethrow sends the
                    // message to the outer handler.
                    DialogResult = DialogResult.None;

                    throw;
                }
            }
            catch (Exception ex)
            {
                NorvoFen.Main.AppHost.MainHost.Instance.NotifyAboutException(ex);
            }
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
