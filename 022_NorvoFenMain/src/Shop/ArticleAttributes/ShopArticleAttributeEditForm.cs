using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.Main.Tools;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;

namespace NorvoFen.Main.Shop.ArticleAttributes
{
    public partial class ShopArticleAttributeEditForm : DevExpressXtraFormBase
    {
        private ShopArticleAttributeModel _model;

        public ShopArticleAttributeEditForm()
        {
            InitializeComponent();
        }

        public void Initialize(ShopArticleAttributeModel model)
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
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);
                // OK stays disabled until the edit control reports that the entry can be saved
                // (the name in the default language is given).
                updateOkEnabled();
            }
        }

        private async void ShopArticleAttributeEditForm_Load(object sender, EventArgs e)
        {
            try
            {
                if (DesignModeHelper.IsDesignMode == false)
                {
                    CenterToParent();
                    // The lists are filled before the current values so that those values can be
                    // matched against populated lists.
                    await InitiallyFillLists();
                    await FillItemToControls();
                    // Runs once after loading so that the OK button reflects whether the loaded
                    // entry can be saved.
                    PerformUpdateUI(null);
                }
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
                // The button's DialogResult has already set the form's result by now; clearing it
                // keeps the modal dialog open while the asynchronous write-back runs.
                var valueBefore = DialogResult;
                DialogResult = DialogResult.None;
                try
                {
                    await FillControlsToItem();
                    // Restoring the earlier result only after a successful write-back closes the
                    // dialog with it.
                    DialogResult = valueBefore;
                }
                catch (ValidationException)
                {
                    // On invalid input the dialog stays open, and the rethrow sends the error to
                    // the outer handler to be reported.
                    DialogResult = DialogResult.None;
                    throw;
                }
            }
            catch (Exception ex)
            {
                MainHost.Instance.NotifyAboutException(ex);
            }
        }

        private async void updateOkEnabled()
        {
            try
            {
                CmdOK.Enabled = await editControl.CanStore();
            }
            catch (Exception ex)
            {
                MainHost.Instance.NotifyAboutException(ex);
            }
        }

        private void editControl_NeedUpdateUI(object sender, EventArgs e)
        {
            PerformUpdateUI(null);
        }
    }
}
