/*
 * Shows a shop article model in a dialog with six tab pages, one child control per page: core
 * data, images, Google data, categories, variants and options. Initialize hands the same model to
 * every child. Load restores the saved window state, fills the children's lists, copies the model
 * into the controls and then sets the OK button's state. Whenever a child raises NeedUpdateUI, the
 * OK button is re-enabled only if every child can store. Clicking OK writes the controls back to
 * the model and keeps the dialog open if that fails.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.RuntimeBase.App;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl;
using NorvoFen.Main.Shop.Helper;
using Zeta.VoyagerLibrary.Core.WinForms.Persistance;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shop.ArticleVariants;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.Main.App;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.Common;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomGroup;
using NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.ArrowImage;
using MainShopArticleVariantsControl =  NorvoFen.Main.Shop.ArticleVariants.MainShopArticleVariantsControl ;

namespace NorvoFen.Main.Shop.Articles
{
    public class ShopArticleEditForm : DevExpressXtraFormBase
    {
        #region Member

        /// <summary>
        /// The article being edited. It is null until Initialize runs, which is why
        /// FillControlsToItem guards it with ?. before invalidating its image cache.
        /// </summary>
        private ShopArticleModel _model;
        /// <summary>
        /// Optional category, passed only to the categories control in Initialize; null means no
        /// category is given.
        /// </summary>
        private ShopCategoryModel _categoryToSelect;

        #endregion

        #region Constructor

        public ShopArticleEditForm()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Every child receives the same model instance, so all tabs read and write one shared
        /// object. Only the categories control also gets the category to select.
        /// </summary>
        public void Initialize(ShopArticleModel model,ShopCategoryModel categoryToSelect=null)
        {
            _model = model;
            _categoryToSelect = categoryToSelect;

            editControl.Initialize(model);

             variantsControl.Initialize(model);

            categoriesControl.Initialize(model, categoryToSelect);
            imagesControl.Initialize(model);

            articleOptionsControl.Initialize(model);
            
            shopArticleGoogleControl.Initialize(model);
        }


      
        /// <summary>
        /// The base class runs first. The left list box is then bound to the tab control so
        /// choosing an entry there switches the page. If EffectiveListBox is null, the binding is
        /// skipped.
        /// </summary>
        protected override async Task InitiallyFillLists()
        {
            await base.InitiallyFillLists();


            shopTabPageSelectorControl.EffectiveListBox?.BindToTabControl(tabControl);


            // ------------------------------------------

            editControl.InitiallyFillLists();
            variantsControl.InitiallyFillLists();
            categoriesControl.InitiallyFillLists();
            imagesControl.InitiallyFillLists();
            articleOptionsControl.InitiallyFillLists();
             shopArticleGoogleControl.InitiallyFillLists();
        }
        /// <summary>
        /// Copies model values into the controls, base class first and then each child in turn.
        /// </summary>
        protected override async Task FillItemToControls()
        {
            await base.FillItemToControls();

            editControl.FillItemToControls();
     
            variantsControl.FillItemToControls();
            categoriesControl.FillItemToControls();
            imagesControl.FillItemToControls();
            articleOptionsControl.FillItemToControls();
            shopArticleGoogleControl.FillItemToControls();
        }
        /// <summary>
        /// Runs the reverse direction of FillItemToControls. The edit and Google controls are
        /// awaited because their writes are asynchronous. An exception from any child stops the
        /// children after it, and the cache invalidation at the end is then skipped too.
        /// </summary>
        protected override async Task FillControlsToItem()
        {
            await base.FillControlsToItem();

            await editControl.FillControlsToItemAsync();
            
            variantsControl.FillControlsToItem();
            categoriesControl.FillControlsToItem();
            imagesControl.FillControlsToItem();
            articleOptionsControl.FillControlsToItem();
            await  shopArticleGoogleControl.FillControlsToItemAsync();

            // Runs only after every child has written its values, so the image cache is dropped
            // for the model in its updated state.
            _model?.InvalidateImageCache(new GenericImageCachingContext(), MainHost.Instance.ShopContext);
        }



        

        /// <summary>
        /// Does nothing unless CanDoUpdateUI allows it. The &amp;&amp; chain short-circuits: if the
        /// awaited editControl.CanStore() returns false, the other children are not asked and OK is
        /// disabled.
        /// </summary>
        public async Task DoUpdateUIAsync()
        {
            if (UpdateUIInformationExtensions.CanDoUpdateUI())
            {
                CmdOK.Enabled = await editControl.CanStore() && variantsControl.CanStore && categoriesControl.CanStore && imagesControl.CanStore && articleOptionsControl.CanStore && shopArticleGoogleControl.CanStore;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Because this is async void, any exception must be caught here. Otherwise nothing awaits
        /// it and it cannot be reported. All work is skipped in design mode.
        /// </summary>
        private async void ShopArticleEditForm_Load(object sender, EventArgs e)
        {
            try
            {
                if (!DesignModeHelper.IsDesignMode)
                {
                    // Restores the window state saved by the FormClosing handler, then centers the
                    // form over its parent.
                    WinFormsPersistanceHelper.RestoreState(MainHost.Instance.ApplicationLifetimeStorage, this);
                    this.CenterToParent();

                    // Lists are filled before the model is copied in. The OK state is computed
                    // last, once the controls hold the model's values.
                    await InitiallyFillLists();
                    await FillItemToControls();


                    await DoUpdateUIAsync();
                }
            }
            catch (Exception ex)
            {
                MainHost.Instance.NotifyAboutException(ex);
            }
        }

        /// <summary>
        /// Saves the window state to the same storage that Load restores it from.
        /// </summary>
        private void ShopArticleEditForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            WinFormsPersistanceHelper.SaveState(MainHost.Instance.ApplicationLifetimeStorage, this);
        }

        #endregion






        private async void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // CmdOK's DialogResult is OK, so the form already holds OK when this handler runs.
                // It is saved and replaced by None so the form stays open while the await is
                // pending. For example, before = OK is put back only after FillControlsToItem
                // succeeds, and that closes the dialog. Any exception leaves None in place and is
                // reported.
                DialogResult before = DialogResult;
                DialogResult = DialogResult.None;
                try
                {
                    await FillControlsToItem();
                    DialogResult = before;
                }
                catch (ValidationException)
                {
                    // Keeps the dialog open so the user can correct the input. The rethrow lets
                    // the outer catch report the validation message.
                    DialogResult = DialogResult.None;
                    throw;
                }
            }
            catch (Exception exception)
            {
                MainHost.Instance.NotifyAboutException(exception);
            }
        }

        /// <summary>
        /// Each child's NeedUpdateUI handler follows this pattern: recompute the OK state, and
        /// catch exceptions because the handler is async void.
        /// </summary>
        private async void editControl_NeedUpdateUI(object sender, EventArgs e)
        {
            try
            {
                await DoUpdateUIAsync();
            }
            catch (Exception exception)
            {
                MainHost.Instance.NotifyAboutException(exception);
            }
        }

        private async void variantsControl_NeedUpdateUI(object sender, EventArgs e)
        {
            try
            {
                await DoUpdateUIAsync();
            }
            catch (Exception exception)
            {
                MainHost.Instance.NotifyAboutException(exception);
            }
        }

        private async void shopArticleCategoriesControl1_NeedUpdateUI(object sender, EventArgs e)
        {
            try
            {
                await DoUpdateUIAsync();
            }
            catch (Exception exception)
            {
                MainHost.Instance.NotifyAboutException(exception);
            }
        }

        private async void imagesControl_NeedUpdateUI(object sender, EventArgs e)
        {
            try
            {
                await DoUpdateUIAsync();
            }
            catch (Exception exception)
            {
                MainHost.Instance.NotifyAboutException(exception);
            }
        }

        private async void articleOptionsControl_NeedUpdateUI(object sender, EventArgs e)
        {
            try
            {
                await DoUpdateUIAsync();
            }
            catch (Exception exception)
            {
                MainHost.Instance.NotifyAboutException(exception);
            }
        }

        /// <summary>
        /// Keeps the core edit control informed of the current number of variants whenever the
        /// variants control reports a change.
        /// </summary>
        private void variantsControl_CountChanged(object sender, EventArgs e)
        {
            editControl.NotifyVariantCountChanged(variantsControl.Count);
        }

        private async void shopArticleGoogleControl_NeedUpdateUI(object sender, EventArgs e)
        {
            try
            {
                await DoUpdateUIAsync();
            }
            catch (Exception exception)
            {
                MainHost.Instance.NotifyAboutException(exception);
            }
        }

        #region Designer

        /// <summary>
        /// Holds designer components; they are disposed together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The tab pages are added in the order article, images, Google,
        /// categories, variants, options, with the article page selected. AcceptButton and
        /// CancelButton map Enter to CmdOK, and so to buttonOK_Click, and Escape to CmdCancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.formBottomPanel1 = new FormBottomPanel();
            this.tablePanel1 = new MyFooterTablePanel();
            this.CmdCancel = new MySimpleButton();
            this.CmdOK = new MySimpleButton();
            this.shopTabPageSelectorControl = new MyArrowImageListBoxWithPaddingControl();
            this.tabControl = new MyHelperXtraTabControl();
            this.articleTabPage = new MyHelperXtraTabPage();
            this.groupControl1 = new MyGroupControlForArrowDialogs();
            this.editControl = new ShopArticleCoreEditControl();
            this.imagesTabPage = new MyHelperXtraTabPage();
            this.myGroupControlForArrowDialogs4 = new MyGroupControlForArrowDialogs();
            this.imagesControl = new ShopArticleImagesControl();
            this.seoTabPage = new MyHelperXtraTabPage();
            this.myGroupControlForArrowDialogs3 = new MyGroupControlForArrowDialogs();
            this.shopArticleGoogleControl = new ShopArticleGoogleControl();
            this.categoriesTabPage = new MyHelperXtraTabPage();
            this.myGroupControlForArrowDialogs1 = new MyGroupControlForArrowDialogs();
            this.categoriesControl = new ShopArticleCategoriesControl();
            this.variantsTabPage = new MyHelperXtraTabPage();
            this.groupControl9 = new MyGroupControlForArrowDialogs();
            this.variantsControl = new MainShopArticleVariantsControl();
            this.optionsTabPage = new MyHelperXtraTabPage();
            this.myGroupControlForArrowDialogs2 = new MyGroupControlForArrowDialogs();
            this.articleOptionsControl = new ShopArticleOptionsControl();
            this.shopLimitedInfoControl1 = new ShopLimitedInfoControl();
            this.panelControl1 = new MyPanelControl();
            this.formTopHorizontalLine = new FormTopHorizontalLine();
            this.formBottomPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.shopTabPageSelectorControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.articleTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            this.imagesTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myGroupControlForArrowDialogs4)).BeginInit();
            this.myGroupControlForArrowDialogs4.SuspendLayout();
            this.seoTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myGroupControlForArrowDialogs3)).BeginInit();
            this.myGroupControlForArrowDialogs3.SuspendLayout();
            this.categoriesTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myGroupControlForArrowDialogs1)).BeginInit();
            this.myGroupControlForArrowDialogs1.SuspendLayout();
            this.variantsTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl9)).BeginInit();
            this.groupControl9.SuspendLayout();
            this.optionsTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myGroupControlForArrowDialogs2)).BeginInit();
            this.myGroupControlForArrowDialogs2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // formBottomPanel1
            // 
            this.formBottomPanel1.Controls.Add(this.tablePanel1);
            this.formBottomPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.formBottomPanel1.Location = new System.Drawing.Point(0, 659);
            this.formBottomPanel1.Name = "formBottomPanel1";
            this.formBottomPanel1.Size = new System.Drawing.Size(934, 44);
            this.formBottomPanel1.TabIndex = 1;
            // 
            // tablePanel1
            // 
            this.tablePanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tablePanel1.Appearance.Options.UseBackColor = true;
            this.tablePanel1.AutoSize = false;
            this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F)});
            this.tablePanel1.Controls.Add(this.CmdOK);
            this.tablePanel1.Controls.Add(this.CmdCancel);
            this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel1.Location = new System.Drawing.Point(15, 9);
            this.tablePanel1.Name = "tablePanel1";
            this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.tablePanel1.Size = new System.Drawing.Size(904, 26);
            this.tablePanel1.TabIndex = 5;
            // 
            // CmdCancel
            // 
            this.CmdCancel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.CmdCancel.Appearance.Options.UseFont = true;
            this.CmdCancel.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.CmdCancel.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.CmdCancel, 2);
            this.CmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CmdCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CmdCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.CmdCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.CmdCancel.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.CmdCancel.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.CmdCancel.Location = new System.Drawing.Point(811, 0);
            this.CmdCancel.Margin = new System.Windows.Forms.Padding(0);
            this.CmdCancel.Name = "CmdCancel";
            this.tablePanel1.SetRow(this.CmdCancel, 0);
            this.CmdCancel.Size = new System.Drawing.Size(93, 26);
            this.CmdCancel.TabIndex = 1;
            this.CmdCancel.Text = "ABBRECHEN";
            this.CmdCancel.WantDrawFocusRectangle = true;
            // 
            // CmdOK
            // 
            this.CmdOK.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.CmdOK.Appearance.Options.UseFont = true;
            this.CmdOK.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.CmdOK.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.CmdOK, 1);
            this.CmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.CmdOK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CmdOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.CmdOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.CmdOK.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.CmdOK.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.CmdOK.Location = new System.Drawing.Point(713, 0);
            this.CmdOK.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.CmdOK.Name = "CmdOK";
            this.tablePanel1.SetRow(this.CmdOK, 0);
            this.CmdOK.Size = new System.Drawing.Size(93, 26);
            this.CmdOK.TabIndex = 0;
            this.CmdOK.Text = "OK";
            this.CmdOK.WantDrawFocusRectangle = true;
            this.CmdOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // shopTabPageSelectorControl
            // 
            this.shopTabPageSelectorControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.shopTabPageSelectorControl.Location = new System.Drawing.Point(0, 0);
            this.shopTabPageSelectorControl.Margin = new System.Windows.Forms.Padding(3, 3, 3, 9);
            this.shopTabPageSelectorControl.Name = "shopTabPageSelectorControl";
            this.shopTabPageSelectorControl.Size = new System.Drawing.Size(171, 625);
            this.shopTabPageSelectorControl.TabIndex = 0;
            // 
            // tabControl
            // 
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(171, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedTabPage = this.articleTabPage;
            this.tabControl.Size = new System.Drawing.Size(763, 625);
            this.tabControl.TabIndex = 22;
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.articleTabPage,
            this.imagesTabPage,
            this.seoTabPage,
            this.categoriesTabPage,
            this.variantsTabPage,
            this.optionsTabPage});
            // 
            // articleTabPage
            // 
            this.articleTabPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(235, 236, 239);
            this.articleTabPage.Appearance.PageClient.Options.UseBackColor = true;
            this.articleTabPage.Controls.Add(this.groupControl1);
            this.articleTabPage.Margin = new System.Windows.Forms.Padding(0);
            this.articleTabPage.Name = "articleTabPage";
            this.articleTabPage.Size = new System.Drawing.Size(761, 600);
            this.articleTabPage.Text = "Artikel";
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.editControl);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl1.Location = new System.Drawing.Point(0, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(761, 600);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "Artikel";
            // 
            // editControl
            // 
            this.editControl.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.editControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.editControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.editControl.Appearance.Options.UseBackColor = true;
            this.editControl.Appearance.Options.UseFont = true;
            this.editControl.Appearance.Options.UseForeColor = true;
            this.editControl.AutoScrollPositionX = 0;
            this.editControl.AutoScrollPositionY = 0;
            this.editControl.AutoSize = true;
            this.editControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.editControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editControl.Location = new System.Drawing.Point(40, 40);
            this.editControl.Margin = new System.Windows.Forms.Padding(0);
            this.editControl.Name = "editControl";
            this.editControl.Size = new System.Drawing.Size(680, 519);
            this.editControl.TabIndex = 0;
            this.editControl.NeedUpdateUI += new System.EventHandler(this.editControl_NeedUpdateUI);
            // 
            // imagesTabPage
            // 
            this.imagesTabPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.imagesTabPage.Appearance.PageClient.Options.UseBackColor = true;
            this.imagesTabPage.Controls.Add(this.myGroupControlForArrowDialogs4);
            this.imagesTabPage.Margin = new System.Windows.Forms.Padding(0);
            this.imagesTabPage.Name = "imagesTabPage";
            this.imagesTabPage.Size = new System.Drawing.Size(761, 600);
            this.imagesTabPage.Text = "Bilder";
            // 
            // myGroupControlForArrowDialogs4
            // 
            this.myGroupControlForArrowDialogs4.Controls.Add(this.imagesControl);
            this.myGroupControlForArrowDialogs4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myGroupControlForArrowDialogs4.Location = new System.Drawing.Point(0, 0);
            this.myGroupControlForArrowDialogs4.Margin = new System.Windows.Forms.Padding(0);
            this.myGroupControlForArrowDialogs4.Name = "myGroupControlForArrowDialogs4";
            this.myGroupControlForArrowDialogs4.Size = new System.Drawing.Size(761, 600);
            this.myGroupControlForArrowDialogs4.TabIndex = 1;
            this.myGroupControlForArrowDialogs4.Text = "Bilder";
            // 
            // imagesControl
            // 
            this.imagesControl.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.imagesControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.imagesControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.imagesControl.Appearance.Options.UseBackColor = true;
            this.imagesControl.Appearance.Options.UseFont = true;
            this.imagesControl.Appearance.Options.UseForeColor = true;
            this.imagesControl.AutoScrollPositionX = 0;
            this.imagesControl.AutoScrollPositionY = 0;
            this.imagesControl.AutoSize = true;
            this.imagesControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.imagesControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imagesControl.Location = new System.Drawing.Point(40, 40);
            this.imagesControl.Name = "imagesControl";
            this.imagesControl.Size = new System.Drawing.Size(680, 519);
            this.imagesControl.TabIndex = 0;
            this.imagesControl.NeedUpdateUI += new System.EventHandler(this.imagesControl_NeedUpdateUI);
            // 
            // seoTabPage
            // 
            this.seoTabPage.Controls.Add(this.myGroupControlForArrowDialogs3);
            this.seoTabPage.Margin = new System.Windows.Forms.Padding(0);
            this.seoTabPage.Name = "seoTabPage";
            this.seoTabPage.Size = new System.Drawing.Size(761, 600);
            this.seoTabPage.Text = "Google";
            // 
            // myGroupControlForArrowDialogs3
            // 
            this.myGroupControlForArrowDialogs3.Controls.Add(this.shopArticleGoogleControl);
            this.myGroupControlForArrowDialogs3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myGroupControlForArrowDialogs3.Location = new System.Drawing.Point(0, 0);
            this.myGroupControlForArrowDialogs3.Margin = new System.Windows.Forms.Padding(0);
            this.myGroupControlForArrowDialogs3.Name = "myGroupControlForArrowDialogs3";
            this.myGroupControlForArrowDialogs3.Size = new System.Drawing.Size(761, 600);
            this.myGroupControlForArrowDialogs3.TabIndex = 2;
            this.myGroupControlForArrowDialogs3.Text = "Google";
            // 
            // shopArticleGoogleControl
            // 
            this.shopArticleGoogleControl.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.shopArticleGoogleControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.shopArticleGoogleControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.shopArticleGoogleControl.Appearance.Options.UseBackColor = true;
            this.shopArticleGoogleControl.Appearance.Options.UseFont = true;
            this.shopArticleGoogleControl.Appearance.Options.UseForeColor = true;
            this.shopArticleGoogleControl.AutoScrollPositionX = 0;
            this.shopArticleGoogleControl.AutoScrollPositionY = 0;
            this.shopArticleGoogleControl.AutoSize = true;
            this.shopArticleGoogleControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.shopArticleGoogleControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.shopArticleGoogleControl.Location = new System.Drawing.Point(40, 40);
            this.shopArticleGoogleControl.Name = "shopArticleGoogleControl";
            this.shopArticleGoogleControl.Size = new System.Drawing.Size(680, 519);
            this.shopArticleGoogleControl.TabIndex = 0;
            this.shopArticleGoogleControl.NeedUpdateUI += new System.EventHandler(this.shopArticleGoogleControl_NeedUpdateUI);
            // 
            // categoriesTabPage
            // 
            this.categoriesTabPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.categoriesTabPage.Appearance.PageClient.Options.UseBackColor = true;
            this.categoriesTabPage.Controls.Add(this.myGroupControlForArrowDialogs1);
            this.categoriesTabPage.Margin = new System.Windows.Forms.Padding(0);
            this.categoriesTabPage.Name = "categoriesTabPage";
            this.categoriesTabPage.Size = new System.Drawing.Size(761, 600);
            this.categoriesTabPage.Text = "Kategorien";
            // 
            // myGroupControlForArrowDialogs1
            // 
            this.myGroupControlForArrowDialogs1.Controls.Add(this.categoriesControl);
            this.myGroupControlForArrowDialogs1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myGroupControlForArrowDialogs1.Location = new System.Drawing.Point(0, 0);
            this.myGroupControlForArrowDialogs1.Name = "myGroupControlForArrowDialogs1";
            this.myGroupControlForArrowDialogs1.Size = new System.Drawing.Size(761, 600);
            this.myGroupControlForArrowDialogs1.TabIndex = 1;
            this.myGroupControlForArrowDialogs1.Text = "Kategorien";
            // 
            // categoriesControl
            // 
            this.categoriesControl.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.categoriesControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.categoriesControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.categoriesControl.Appearance.Options.UseBackColor = true;
            this.categoriesControl.Appearance.Options.UseFont = true;
            this.categoriesControl.Appearance.Options.UseForeColor = true;
            this.categoriesControl.AutoScrollPositionX = 0;
            this.categoriesControl.AutoScrollPositionY = 0;
            this.categoriesControl.AutoSize = true;
            this.categoriesControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.categoriesControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.categoriesControl.Location = new System.Drawing.Point(40, 40);
            this.categoriesControl.Margin = new System.Windows.Forms.Padding(0);
            this.categoriesControl.Name = "categoriesControl";
            this.categoriesControl.Size = new System.Drawing.Size(680, 519);
            this.categoriesControl.TabIndex = 0;
            this.categoriesControl.NeedUpdateUI += new System.EventHandler(this.shopArticleCategoriesControl1_NeedUpdateUI);
            // 
            // variantsTabPage
            // 
            this.variantsTabPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(235, 236, 239);
            this.variantsTabPage.Appearance.PageClient.Options.UseBackColor = true;
            this.variantsTabPage.Controls.Add(this.groupControl9);
            this.variantsTabPage.Margin = new System.Windows.Forms.Padding(0);
            this.variantsTabPage.Name = "variantsTabPage";
            this.variantsTabPage.Size = new System.Drawing.Size(761, 600);
            this.variantsTabPage.Text = "Kodierung";
            // 
            // groupControl9
            // 
            this.groupControl9.Controls.Add(this.variantsControl);
            this.groupControl9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl9.Location = new System.Drawing.Point(0, 0);
            this.groupControl9.Name = "groupControl9";
            this.groupControl9.Size = new System.Drawing.Size(761, 600);
            this.groupControl9.TabIndex = 0;
            this.groupControl9.Text = "Varianten";
            // 
            // variantsControl
            // 
            this.variantsControl.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.variantsControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.variantsControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.variantsControl.Appearance.Options.UseBackColor = true;
            this.variantsControl.Appearance.Options.UseFont = true;
            this.variantsControl.Appearance.Options.UseForeColor = true;
            this.variantsControl.AutoScrollPositionX = 0;
            this.variantsControl.AutoScrollPositionY = 0;
            this.variantsControl.AutoSize = true;
            this.variantsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.variantsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.variantsControl.Location = new System.Drawing.Point(40, 40);
            this.variantsControl.Margin = new System.Windows.Forms.Padding(0);
            this.variantsControl.Name = "variantsControl";
            this.variantsControl.Size = new System.Drawing.Size(680, 519);
            this.variantsControl.TabIndex = 0;
            this.variantsControl.CountChanged += new System.EventHandler(this.variantsControl_CountChanged);
            this.variantsControl.NeedUpdateUI += new System.EventHandler(this.variantsControl_NeedUpdateUI);
            // 
            // optionsTabPage
            // 
            this.optionsTabPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.optionsTabPage.Appearance.PageClient.Options.UseBackColor = true;
            this.optionsTabPage.Controls.Add(this.myGroupControlForArrowDialogs2);
            this.optionsTabPage.Margin = new System.Windows.Forms.Padding(0);
            this.optionsTabPage.Name = "optionsTabPage";
            this.optionsTabPage.Size = new System.Drawing.Size(761, 600);
            this.optionsTabPage.Text = "Optionen";
            // 
            // myGroupControlForArrowDialogs2
            // 
            this.myGroupControlForArrowDialogs2.AutoSize = true;
            this.myGroupControlForArrowDialogs2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.myGroupControlForArrowDialogs2.Controls.Add(this.articleOptionsControl);
            this.myGroupControlForArrowDialogs2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myGroupControlForArrowDialogs2.Location = new System.Drawing.Point(0, 0);
            this.myGroupControlForArrowDialogs2.Margin = new System.Windows.Forms.Padding(0);
            this.myGroupControlForArrowDialogs2.Name = "myGroupControlForArrowDialogs2";
            this.myGroupControlForArrowDialogs2.Size = new System.Drawing.Size(761, 600);
            this.myGroupControlForArrowDialogs2.TabIndex = 0;
            this.myGroupControlForArrowDialogs2.Text = "Optionen";
            // 
            // articleOptionsControl
            // 
            this.articleOptionsControl.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.articleOptionsControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.articleOptionsControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.articleOptionsControl.Appearance.Options.UseBackColor = true;
            this.articleOptionsControl.Appearance.Options.UseFont = true;
            this.articleOptionsControl.Appearance.Options.UseForeColor = true;
            this.articleOptionsControl.AutoScrollPositionX = 0;
            this.articleOptionsControl.AutoScrollPositionY = 0;
            this.articleOptionsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.articleOptionsControl.Location = new System.Drawing.Point(40, 40);
            this.articleOptionsControl.Name = "articleOptionsControl";
            this.articleOptionsControl.Size = new System.Drawing.Size(680, 519);
            this.articleOptionsControl.TabIndex = 0;
            this.articleOptionsControl.NeedUpdateUI += new System.EventHandler(this.articleOptionsControl_NeedUpdateUI);
            // 
            // shopLimitedInfoControl1
            // 
            this.shopLimitedInfoControl1.BackColor = System.Drawing.Color.White;
            this.shopLimitedInfoControl1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.shopLimitedInfoControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.shopLimitedInfoControl1.Location = new System.Drawing.Point(0, 1);
            this.shopLimitedInfoControl1.Name = "shopLimitedInfoControl1";
            this.shopLimitedInfoControl1.Size = new System.Drawing.Size(934, 33);
            this.shopLimitedInfoControl1.TabIndex = 0;
            this.shopLimitedInfoControl1.TabStop = false;
            // 
            // panelControl1
            // 
            this.panelControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.tabControl);
            this.panelControl1.Controls.Add(this.shopTabPageSelectorControl);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 34);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(934, 625);
            this.panelControl1.TabIndex = 1;
            // 
            // formTopHorizontalLine
            // 
            this.formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
            this.formTopHorizontalLine.Name = "formTopHorizontalLine";
            this.formTopHorizontalLine.Size = new System.Drawing.Size(934, 1);
            this.formTopHorizontalLine.TabIndex = 3;
            // 
            // ShopArticleEditForm
            // 
            this.AcceptButton = this.CmdOK;
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CmdCancel;
            this.ClientSize = new System.Drawing.Size(934, 703);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.shopLimitedInfoControl1);
            this.Controls.Add(this.formBottomPanel1);
            this.Controls.Add(this.formTopHorizontalLine);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(936, 735);
            this.Name = "ShopArticleEditForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Artikel";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ShopArticleEditForm_FormClosing);
            this.Load += new System.EventHandler(this.ShopArticleEditForm_Load);
            this.formBottomPanel1.ResumeLayout(false);
            this.formBottomPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.shopTabPageSelectorControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.articleTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            this.imagesTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myGroupControlForArrowDialogs4)).EndInit();
            this.myGroupControlForArrowDialogs4.ResumeLayout(false);
            this.myGroupControlForArrowDialogs4.PerformLayout();
            this.seoTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myGroupControlForArrowDialogs3)).EndInit();
            this.myGroupControlForArrowDialogs3.ResumeLayout(false);
            this.myGroupControlForArrowDialogs3.PerformLayout();
            this.categoriesTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myGroupControlForArrowDialogs1)).EndInit();
            this.myGroupControlForArrowDialogs1.ResumeLayout(false);
            this.myGroupControlForArrowDialogs1.PerformLayout();
            this.variantsTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl9)).EndInit();
            this.groupControl9.ResumeLayout(false);
            this.groupControl9.PerformLayout();
            this.optionsTabPage.ResumeLayout(false);
            this.optionsTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myGroupControlForArrowDialogs2)).EndInit();
            this.myGroupControlForArrowDialogs2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private FormBottomPanel formBottomPanel1;
        private MySimpleButton CmdCancel;
        private MySimpleButton CmdOK;
        private MyArrowImageListBoxWithPaddingControl shopTabPageSelectorControl;
        private MyHelperXtraTabControl tabControl;
        private MyHelperXtraTabPage articleTabPage;
        private MyGroupControlForArrowDialogs groupControl1;
        private MyHelperXtraTabPage variantsTabPage;
        private MyGroupControlForArrowDialogs groupControl9;
        private MainShopArticleVariantsControl variantsControl;
        private ShopArticleCoreEditControl editControl;
        private MyHelperXtraTabPage categoriesTabPage;
        private MyGroupControlForArrowDialogs myGroupControlForArrowDialogs1;
        private ShopArticleCategoriesControl categoriesControl;
        private MyHelperXtraTabPage imagesTabPage;
        private MyGroupControlForArrowDialogs myGroupControlForArrowDialogs4;
        private ShopArticleImagesControl imagesControl;
        private ShopLimitedInfoControl shopLimitedInfoControl1;
        private MyPanelControl panelControl1;
        private MyHelperXtraTabPage optionsTabPage;
        private MyGroupControlForArrowDialogs myGroupControlForArrowDialogs2;
        private ShopArticleOptionsControl articleOptionsControl;
        private FormTopHorizontalLine formTopHorizontalLine;
        private MyHelperXtraTabPage seoTabPage;
        private MyGroupControlForArrowDialogs myGroupControlForArrowDialogs3;
        private ShopArticleGoogleControl shopArticleGoogleControl;
        private MyFooterTablePanel tablePanel1;

        #endregion
    }
}
