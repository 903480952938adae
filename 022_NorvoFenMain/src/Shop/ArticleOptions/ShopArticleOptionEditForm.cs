/*
 * Hosts an article option edit control in a fixed dialog and forwards each form step to it.
 * Initialize hands the model to the control. The load steps then fill lists and controls, and the
 * save step writes the controls back to the model. DoUpdateUIAsync enables OK from the control's
 * CanStore result and runs again whenever the control raises NeedUpdateUI.
 */
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.App;
using DevExpress.XtraEditors.Controls;

namespace NorvoFen.Main.Shop.ArticleOptions
{
    public partial class ShopArticleOptionEditForm : DevExpressXtraFormBase
    {
        private ShopArticleOptionModel _model;

        public ShopArticleOptionEditForm()
        {
            InitializeComponent();
        }

        public void Initialize(ShopArticleOptionModel model)
        {
            _model = model;
            this.editControl.Initialize(model);
        }

        /// <summary>
        /// Each of these overrides runs the base step first and then the same step on the edit
        /// control.
        /// </summary>
        protected override async Task InitiallyFillLists()
        {
            await base.InitiallyFillLists();
            this.editControl.InitiallyFillLists();
        }

        protected override async Task FillItemToControls()
        {
            await base.FillItemToControls();
            this.editControl.FillItemToControls();
        }

        protected override async Task FillControlsToItem()
        {
            await base.FillControlsToItem();
            this.editControl.FillControlsToItem();
        }

        public async Task DoUpdateUIAsync()
        {
            // When the update check fails, the method returns and leaves the OK button's state
            // unchanged.
            if (UpdateUIInformationExtensions.CanDoUpdateUI() == false)
                return;
            // OK is enabled only when the edit control reports that the option can be stored.
            this.CmdOK.Enabled = await this.editControl.CanStore();
        }

        /// <summary>
        /// The edit control raises this event so that OK follows its content; exceptions are
        /// reported here because an async void handler cannot pass them to a caller.
        /// </summary>
        private async void editControl_NeedUpdateUI(object sender, System.EventArgs e)
        {
            try
            {
                await this.DoUpdateUIAsync();
            }
            catch (System.Exception exp)
            {
                MainHost.Instance.NotifyAboutException(exp);
            }
        }
    }
}
