/*
 * A modal dialog edits one shop category model across four tab pages (core data, image, Google,
 * articles), each hosted by a child control that receives the same model instance. On load the
 * form fills lists, then copies the model into the controls, then sets the OK button's enabled
 * state. Each child raises NeedUpdateUI, which reruns DoUpdateUIAsync, so OK is enabled only while
 * all four children report they can store. On OK the controls are copied back into the model, and
 * a ValidationException keeps the dialog open. The articles control also gets a callback that can
 * store a category that has not been saved yet.
 */
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomGroup;
using NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.ArrowImage;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shop.Helper;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.Main.Shop.Categories
{
    public class ShopCategoryEditForm : DevExpressXtraFormBase
    {
        /// <summary>
        /// Set only by Initialize and read by checkNeedCanStoreCategory, so Initialize has to run
        /// before the articles control can invoke that callback.
        /// </summary>
        private ShopCategoryModel _model;
        private IContainer? components;

        private FormBottomPanel? formBottomPanel1;
        private MySimpleButton CmdCancel;
        private MySimpleButton CmdOK;
        private MyArrowImageListBoxWithPaddingControl selectorControl;
        private MyHelperXtraTabControl tabControl;
        private MyHelperXtraTabPage categoryTabPage;
        private MyGroupControlForArrowDialogs groupControl1;
        private ShopCategoryCoreEditControl categoryControl;
        private MyHelperXtraTabPage imageTabPage;
        private MyGroupControlForArrowDialogs myGroupControlForArrowDialogs2;
        private ShopCategoryImageEditControl imageControl;
        private MyHelperXtraTabPage articlesTabPage;
        private MyGroupControlForArrowDialogs myGroupControlForArrowDialogs3;
        private ShopCategoryArticlesEditControl articlesControl;
        private ShopLimitedInfoControl shopLimitedInfoControl1;
        private MyPanelControl panelControl1;
        private FormTopHorizontalLine formTopHorizontalLine;
        private MyHelperXtraTabPage seoTabPage;
        private MyGroupControlForArrowDialogs myGroupControlForArrowDialogs1;
        private ShopCategoryGoogleControl shopCategoryGoogleControl;
        private MyFooterTablePanel tablePanel1;

        public ShopCategoryEditForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hands the same model reference to every child control. The articles control also
        /// receives checkNeedCanStoreCategory to call before it needs a stored category.
        /// </summary>
        public void Initialize(ShopCategoryModel model)
        {
            _model = model;

            categoryControl.Initialize(model);
            imageControl.Initialize(model);
            articlesControl.Initialize(model, checkNeedCanStoreCategory);
            shopCategoryGoogleControl.Initialize(model);
        }

        /// <summary>
        /// Returns true at once when the model has a positive Id. For a null Id or one of 0 or
        /// less, it refreshes the OK state. If OK ends up enabled, it copies the controls into the
        /// model, stores it through the controller inside ShopStoreHelper.ProtectStore, and returns
        /// true. Otherwise it returns false without storing. Example: a new category with Id null
        /// and valid input on every tab is stored, and the method returns true.
        /// </summary>
        private async Task<bool> checkNeedCanStoreCategory()
        {
            if (_model.Id == null || _model.Id <= 0)
            {
                await DoUpdateUIAsync();
                // CmdOK.Enabled serves as the combined validity flag. When CanDoUpdateUI returns
                // false, DoUpdateUIAsync leaves it untouched, so this reads the previous value.
                if (CmdOK.Enabled)
                {
                    // Copying first makes the stored model hold the current input instead of the
                    // values loaded at start.
                    await FillControlsToItem();
                    ShopStoreHelper.ProtectStore(
                        () =>
                        {
                            new ShopCategoryController(MainHost.Instance.ShopContext).Store(_model);
                        }
                    );
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        protected override async Task InitiallyFillLists()
        {
            await base.InitiallyFillLists();

            // The selector is bound to the tab pages only when EffectiveListBox is non-null;
            // otherwise this step is skipped silently.
            selectorControl.EffectiveListBox?.BindToTabControl(tabControl);
            categoryControl.InitiallyFillLists();
            imageControl.InitiallyFillLists();
            articlesControl.InitiallyFillLists();
            shopCategoryGoogleControl.InitiallyFillLists();
        }

        protected override async Task FillItemToControls()
        {
            await base.FillItemToControls();

            categoryControl.FillItemToControls();
            imageControl.FillItemToControls();
            articlesControl.FillItemToControls();
            shopCategoryGoogleControl.FillItemToControls();
        }

        /// <summary>
        /// The children run in order: category, image, articles, Google. An exception from one
        /// stops the rest, leaving the model partly updated.
        /// </summary>
        protected override async Task FillControlsToItem()
        {
            await base.FillControlsToItem();

            await categoryControl.FillControlsToItemAsync();
            imageControl.FillControlsToItem();
            articlesControl.FillControlsToItem();
            await shopCategoryGoogleControl.FillControlsToItemAsync();
        }

        /// <summary>
        /// The &amp;&amp; chain short-circuits. If the awaited category check returns false, the
        /// CanStore of the image, articles and Google controls is never read.
        /// </summary>
        public async Task DoUpdateUIAsync()
        {
            if (UpdateUIInformationExtensions.CanDoUpdateUI())
            {
                CmdOK.Enabled = await categoryControl.CanStore()
                    && imageControl.CanStore
                    && articlesControl.CanStore
                    && shopCategoryGoogleControl.CanStore;
            }
        }

        /// <summary>
        /// Because the handler is async void, exceptions are caught here and reported instead of
        /// escaping. In design mode nothing runs.
        /// </summary>
        private async void ShopCategoryEditForm_Load(object sender, EventArgs e)
        {
            try
            {
                if (DesignModeHelper.IsDesignMode == false)
                {

                    this.CenterToParent();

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

        private async void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Keeps the result the button set (OK) and clears it to None, so the dialog stays
                // open while FillControlsToItem is awaited. The result is restored only after that
                // call succeeds. Any other exception also leaves it at None.
                DialogResult r = this.DialogResult;
                this.DialogResult = DialogResult.None;
                try
                {
                    await FillControlsToItem();
                    this.DialogResult = r;
                }
                catch (ValidationException)
                {
                    // Keeps the dialog open for correction and rethrows, so the outer catch
                    // reports the validation message.
                    this.DialogResult = DialogResult.None;
                    throw;
                }
            }
            catch (Exception ex)
            {
                MainHost.Instance.NotifyAboutException(ex);
            }
        }

        /// <summary>
        /// This handler and the three like it for the image, articles and Google controls each
        /// recompute the OK state when a child signals a change, reporting any exception.
        /// </summary>
        private async void categoryControl_NeedUpdateUI(object sender, EventArgs e)
        {
            try
            {
                await DoUpdateUIAsync();
            }
            catch (Exception ex)
            {
                MainHost.Instance.NotifyAboutException(ex);
            }
        }

        private async void imageControl_NeedUpdateUI(object sender, EventArgs e)
        {
            try
            {
                await DoUpdateUIAsync();
            }
            catch (Exception ex)
            {
                MainHost.Instance.NotifyAboutException(ex);
            }
        }

        private async void articlesControl_NeedUpdateUI(object sender, EventArgs e)
        {
            try
            {
                await DoUpdateUIAsync();
            }
            catch (Exception ex)
            {
                MainHost.Instance.NotifyAboutException(ex);
            }
        }

        /// <summary>
        /// The ! only silences the nullable warning; whatever the articles control returns, null
        /// included, is passed through unchanged.
        /// </summary>
        public int[] GetArticleIds()
        {
            return articlesControl.GetArticleIds()!;
        }

        private async void shopCategoryGoogleControl_NeedUpdateUI(object sender, EventArgs e)
        {
            try
            {
                await DoUpdateUIAsync();
            }
            catch (Exception ex)
            {
                MainHost.Instance.NotifyAboutException(ex);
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

        /// <summary>
        /// Builds the layout: the selector on the left drives the four tab pages, and OK and Cancel
        /// sit in the footer. It wires the Load, OK Click and four NeedUpdateUI handlers, and makes
        /// OK and Cancel the Accept and Cancel buttons.
        /// </summary>
        private void InitializeComponent()
        {
            formBottomPanel1 = new FormBottomPanel();
            tablePanel1 = new MyFooterTablePanel();
            CmdCancel = new MySimpleButton();
            CmdOK = new MySimpleButton();
            selectorControl = new MyArrowImageListBoxWithPaddingControl();
            tabControl = new MyHelperXtraTabControl();
            categoryTabPage = new MyHelperXtraTabPage();
            groupControl1 = new MyGroupControlForArrowDialogs();
            categoryControl = new ShopCategoryCoreEditControl();
            imageTabPage = new MyHelperXtraTabPage();
            myGroupControlForArrowDialogs2 = new MyGroupControlForArrowDialogs();
            imageControl = new ShopCategoryImageEditControl();
            seoTabPage = new MyHelperXtraTabPage();
            myGroupControlForArrowDialogs1 = new MyGroupControlForArrowDialogs();
            shopCategoryGoogleControl = new ShopCategoryGoogleControl();
            articlesTabPage = new MyHelperXtraTabPage();
            myGroupControlForArrowDialogs3 = new MyGroupControlForArrowDialogs();
            articlesControl = new ShopCategoryArticlesEditControl();
            shopLimitedInfoControl1 = new ShopLimitedInfoControl();
            panelControl1 = new MyPanelControl();
            formTopHorizontalLine = new FormTopHorizontalLine();
            formBottomPanel1.SuspendLayout();
            ((ISupportInitialize)tablePanel1).BeginInit();
            tablePanel1.SuspendLayout();
            ((ISupportInitialize)selectorControl).BeginInit();
            ((ISupportInitialize)tabControl).BeginInit();
            tabControl.SuspendLayout();
            categoryTabPage.SuspendLayout();
            ((ISupportInitialize)groupControl1).BeginInit();
            groupControl1.SuspendLayout();
            imageTabPage.SuspendLayout();
            ((ISupportInitialize)myGroupControlForArrowDialogs2).BeginInit();
            myGroupControlForArrowDialogs2.SuspendLayout();
            seoTabPage.SuspendLayout();
            ((ISupportInitialize)myGroupControlForArrowDialogs1).BeginInit();
            myGroupControlForArrowDialogs1.SuspendLayout();
            articlesTabPage.SuspendLayout();
            ((ISupportInitialize)myGroupControlForArrowDialogs3).BeginInit();
            myGroupControlForArrowDialogs3.SuspendLayout();
            ((ISupportInitialize)panelControl1).BeginInit();
            panelControl1.SuspendLayout();
            SuspendLayout();
            // 
            // formBottomPanel1
            // 
            formBottomPanel1.Controls.Add(tablePanel1);
            formBottomPanel1.Dock = DockStyle.Bottom;
            formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            formBottomPanel1.Location = new System.Drawing.Point(0, 437);
            formBottomPanel1.Name = "formBottomPanel1";
            formBottomPanel1.Size = new System.Drawing.Size(692, 44);
            formBottomPanel1.TabIndex = 2;
            // 
            // tablePanel1
            // 
            tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Percent, 100F) });
            tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Percent, 100F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F) });
            tablePanel1.Controls.Add(CmdOK);
            tablePanel1.Controls.Add(CmdCancel);
            tablePanel1.Dock = DockStyle.Fill;
            tablePanel1.Location = new System.Drawing.Point(15, 9);
            tablePanel1.Name = "tablePanel1";
            tablePanel1.Size = new System.Drawing.Size(662, 26);
            tablePanel1.TabIndex = 0;
            tablePanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            tablePanel1.Appearance.Options.UseBackColor = true;
            tablePanel1.AutoSize = false;
            // 
            // CmdCancel
            // 
            CmdCancel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            CmdCancel.Appearance.Options.UseFont = true;
            CmdCancel.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            CmdCancel.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel1.SetColumn(CmdCancel, 2);
            CmdCancel.DialogResult = DialogResult.Cancel;
            CmdCancel.Dock = DockStyle.Fill;
            CmdCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
            CmdCancel.ImeMode = ImeMode.NoControl;
            CmdCancel.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            CmdCancel.InternalImageOffset = new System.Drawing.Point(0, 0);
            CmdCancel.Location = new System.Drawing.Point(569, 0);
            CmdCancel.Margin = new Padding(0);
            CmdCancel.Name = "CmdCancel";
            tablePanel1.SetRow(CmdCancel, 0);
            CmdCancel.Size = new System.Drawing.Size(93, 26);
            CmdCancel.TabIndex = 1;
            CmdCancel.Text = "ABBRECHEN";
            CmdCancel.WantDrawFocusRectangle = true;
            // 
            // CmdOK
            // 
            CmdOK.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            CmdOK.Appearance.Options.UseFont = true;
            CmdOK.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            CmdOK.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel1.SetColumn(CmdOK, 1);
            CmdOK.DialogResult = DialogResult.OK;
            CmdOK.Dock = DockStyle.Fill;
            CmdOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
            CmdOK.ImeMode = ImeMode.NoControl;
            CmdOK.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            CmdOK.InternalImageOffset = new System.Drawing.Point(0, 0);
            CmdOK.Location = new System.Drawing.Point(471, 0);
            CmdOK.Margin = new Padding(0, 0, 5, 0);
            CmdOK.Name = "CmdOK";
            tablePanel1.SetRow(CmdOK, 0);
            CmdOK.Size = new System.Drawing.Size(93, 26);
            CmdOK.TabIndex = 0;
            CmdOK.Text = "OK";
            CmdOK.WantDrawFocusRectangle = true;
            CmdOK.Click += buttonOK_Click;
            // 
            // selectorControl
            // 
            selectorControl.Dock = DockStyle.Left;
            selectorControl.Location = new System.Drawing.Point(0, 0);
            selectorControl.Margin = new Padding(3, 3, 3, 9);
            selectorControl.Name = "selectorControl";
            selectorControl.Size = new System.Drawing.Size(140, 403);
            selectorControl.TabIndex = 2;
            // 
            // tabControl
            // 
            tabControl.Dock = DockStyle.Fill;
            tabControl.Location = new System.Drawing.Point(140, 0);
            tabControl.Name = "tabControl";
            tabControl.SelectedTabPage = categoryTabPage;
            tabControl.Size = new System.Drawing.Size(552, 403);
            tabControl.TabIndex = 23;
            tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { categoryTabPage, imageTabPage, seoTabPage, articlesTabPage });
            // 
            // categoryTabPage
            // 
            categoryTabPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(235, 236, 239);
            categoryTabPage.Appearance.PageClient.Options.UseBackColor = true;
            categoryTabPage.Controls.Add(groupControl1);
            categoryTabPage.Margin = new Padding(0);
            categoryTabPage.Name = "categoryTabPage";
            categoryTabPage.Size = new System.Drawing.Size(550, 378);
            categoryTabPage.Text = "Kategorie";
            // 
            // groupControl1
            // 
            groupControl1.Controls.Add(categoryControl);
            groupControl1.Dock = DockStyle.Fill;
            groupControl1.Location = new System.Drawing.Point(0, 0);
            groupControl1.Name = "groupControl1";
            groupControl1.Size = new System.Drawing.Size(550, 378);
            groupControl1.TabIndex = 0;
            groupControl1.Text = "Kategorie";
            // 
            // categoryControl
            // 
            categoryControl.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            categoryControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            categoryControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            categoryControl.Appearance.Options.UseBackColor = true;
            categoryControl.Appearance.Options.UseFont = true;
            categoryControl.Appearance.Options.UseForeColor = true;
            categoryControl.AutoScrollPositionX = 0;
            categoryControl.AutoScrollPositionY = 0;
            categoryControl.AutoSize = true;
            categoryControl.Dock = DockStyle.Fill;
            categoryControl.Location = new System.Drawing.Point(40, 40);
            categoryControl.Margin = new Padding(0);
            categoryControl.Name = "categoryControl";
            categoryControl.Size = new System.Drawing.Size(469, 297);
            categoryControl.TabIndex = 0;
            categoryControl.NeedUpdateUI += categoryControl_NeedUpdateUI;
            // 
            // imageTabPage
            // 
            imageTabPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            imageTabPage.Appearance.PageClient.Options.UseBackColor = true;
            imageTabPage.Controls.Add(myGroupControlForArrowDialogs2);
            imageTabPage.Margin = new Padding(0);
            imageTabPage.Name = "imageTabPage";
            imageTabPage.Size = new System.Drawing.Size(550, 378);
            imageTabPage.Text = "Bild";
            // 
            // myGroupControlForArrowDialogs2
            // 
            myGroupControlForArrowDialogs2.Controls.Add(imageControl);
            myGroupControlForArrowDialogs2.Dock = DockStyle.Fill;
            myGroupControlForArrowDialogs2.Location = new System.Drawing.Point(0, 0);
            myGroupControlForArrowDialogs2.Name = "myGroupControlForArrowDialogs2";
            myGroupControlForArrowDialogs2.Size = new System.Drawing.Size(550, 378);
            myGroupControlForArrowDialogs2.TabIndex = 2;
            myGroupControlForArrowDialogs2.Text = "Bild";
            // 
            // imageControl
            // 
            imageControl.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            imageControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            imageControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            imageControl.Appearance.Options.UseBackColor = true;
            imageControl.Appearance.Options.UseFont = true;
            imageControl.Appearance.Options.UseForeColor = true;
            imageControl.AutoScrollPositionX = 0;
            imageControl.AutoScrollPositionY = 0;
            imageControl.AutoSize = true;
            imageControl.Dock = DockStyle.Fill;
            imageControl.Location = new System.Drawing.Point(40, 40);
            imageControl.Margin = new Padding(0);
            imageControl.Name = "imageControl";
            imageControl.Size = new System.Drawing.Size(469, 297);
            imageControl.TabIndex = 0;
            imageControl.NeedUpdateUI += imageControl_NeedUpdateUI;
            // 
            // seoTabPage
            // 
            seoTabPage.Controls.Add(myGroupControlForArrowDialogs1);
            seoTabPage.Name = "seoTabPage";
            seoTabPage.Size = new System.Drawing.Size(550, 378);
            seoTabPage.Text = "Google";
            // 
            // myGroupControlForArrowDialogs1
            // 
            myGroupControlForArrowDialogs1.Controls.Add(shopCategoryGoogleControl);
            myGroupControlForArrowDialogs1.Dock = DockStyle.Fill;
            myGroupControlForArrowDialogs1.Location = new System.Drawing.Point(0, 0);
            myGroupControlForArrowDialogs1.Name = "myGroupControlForArrowDialogs1";
            myGroupControlForArrowDialogs1.Size = new System.Drawing.Size(550, 378);
            myGroupControlForArrowDialogs1.TabIndex = 1;
            myGroupControlForArrowDialogs1.Text = "Google";
            // 
            // shopCategoryGoogleControl
            // 
            shopCategoryGoogleControl.Appearance.BackColor = System.Drawing.Color.Transparent;
            shopCategoryGoogleControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            shopCategoryGoogleControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            shopCategoryGoogleControl.Appearance.Options.UseBackColor = true;
            shopCategoryGoogleControl.Appearance.Options.UseFont = true;
            shopCategoryGoogleControl.Appearance.Options.UseForeColor = true;
            shopCategoryGoogleControl.AutoScrollPositionX = 0;
            shopCategoryGoogleControl.AutoScrollPositionY = 0;
            shopCategoryGoogleControl.AutoSize = true;
            shopCategoryGoogleControl.Dock = DockStyle.Fill;
            shopCategoryGoogleControl.Location = new System.Drawing.Point(40, 40);
            shopCategoryGoogleControl.Margin = new Padding(0);
            shopCategoryGoogleControl.Name = "shopCategoryGoogleControl";
            shopCategoryGoogleControl.Size = new System.Drawing.Size(469, 297);
            shopCategoryGoogleControl.TabIndex = 0;
            shopCategoryGoogleControl.NeedUpdateUI += shopCategoryGoogleControl_NeedUpdateUI;
            // 
            // articlesTabPage
            // 
            articlesTabPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            articlesTabPage.Appearance.PageClient.Options.UseBackColor = true;
            articlesTabPage.Controls.Add(myGroupControlForArrowDialogs3);
            articlesTabPage.Margin = new Padding(0);
            articlesTabPage.Name = "articlesTabPage";
            articlesTabPage.Size = new System.Drawing.Size(550, 378);
            articlesTabPage.Text = "Artikel";
            // 
            // myGroupControlForArrowDialogs3
            // 
            myGroupControlForArrowDialogs3.Controls.Add(articlesControl);
            myGroupControlForArrowDialogs3.Dock = DockStyle.Fill;
            myGroupControlForArrowDialogs3.Location = new System.Drawing.Point(0, 0);
            myGroupControlForArrowDialogs3.Name = "myGroupControlForArrowDialogs3";
            myGroupControlForArrowDialogs3.Size = new System.Drawing.Size(550, 378);
            myGroupControlForArrowDialogs3.TabIndex = 1;
            myGroupControlForArrowDialogs3.Text = "Artikel";
            // 
            // articlesControl
            // 
            articlesControl.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            articlesControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            articlesControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            articlesControl.Appearance.Options.UseBackColor = true;
            articlesControl.Appearance.Options.UseFont = true;
            articlesControl.Appearance.Options.UseForeColor = true;
            articlesControl.AutoScrollPositionX = 0;
            articlesControl.AutoScrollPositionY = 0;
            articlesControl.AutoSize = true;
            articlesControl.Dock = DockStyle.Fill;
            articlesControl.Location = new System.Drawing.Point(40, 40);
            articlesControl.Margin = new Padding(0);
            articlesControl.Name = "articlesControl";
            articlesControl.Size = new System.Drawing.Size(469, 297);
            articlesControl.TabIndex = 0;
            articlesControl.NeedUpdateUI += articlesControl_NeedUpdateUI;
            // 
            // shopLimitedInfoControl1
            // 
            shopLimitedInfoControl1.BackColor = System.Drawing.Color.White;
            shopLimitedInfoControl1.Cursor = Cursors.Hand;
            shopLimitedInfoControl1.Dock = DockStyle.Top;
            shopLimitedInfoControl1.Location = new System.Drawing.Point(0, 1);
            shopLimitedInfoControl1.Name = "shopLimitedInfoControl1";
            shopLimitedInfoControl1.Size = new System.Drawing.Size(692, 33);
            shopLimitedInfoControl1.TabIndex = 0;
            shopLimitedInfoControl1.TabStop = false;
            // 
            // panelControl1
            // 
            panelControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            panelControl1.Appearance.Options.UseBackColor = true;
            panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl1.Controls.Add(tabControl);
            panelControl1.Controls.Add(selectorControl);
            panelControl1.Dock = DockStyle.Fill;
            panelControl1.Location = new System.Drawing.Point(0, 34);
            panelControl1.Name = "panelControl1";
            panelControl1.Size = new System.Drawing.Size(692, 403);
            panelControl1.TabIndex = 1;
            // 
            // formTopHorizontalLine
            // 
            formTopHorizontalLine.Dock = DockStyle.Top;
            formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
            formTopHorizontalLine.Name = "formTopHorizontalLine";
            formTopHorizontalLine.Size = new System.Drawing.Size(692, 1);
            formTopHorizontalLine.TabIndex = 3;
            // 
            // ShopCategoryEditForm
            // 
            AcceptButton = CmdOK;
            Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = CmdCancel;
            ClientSize = new System.Drawing.Size(692, 481);
            Controls.Add(panelControl1);
            Controls.Add(shopLimitedInfoControl1);
            Controls.Add(formBottomPanel1);
            Controls.Add(formTopHorizontalLine);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ShopCategoryEditForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Kategorie";
            Load += ShopCategoryEditForm_Load;
            formBottomPanel1.ResumeLayout(false);
            formBottomPanel1.PerformLayout();
            ((ISupportInitialize)tablePanel1).EndInit();
            tablePanel1.ResumeLayout(false);
            ((ISupportInitialize)selectorControl).EndInit();
            ((ISupportInitialize)tabControl).EndInit();
            tabControl.ResumeLayout(false);
            categoryTabPage.ResumeLayout(false);
            ((ISupportInitialize)groupControl1).EndInit();
            groupControl1.ResumeLayout(false);
            groupControl1.PerformLayout();
            imageTabPage.ResumeLayout(false);
            ((ISupportInitialize)myGroupControlForArrowDialogs2).EndInit();
            myGroupControlForArrowDialogs2.ResumeLayout(false);
            myGroupControlForArrowDialogs2.PerformLayout();
            seoTabPage.ResumeLayout(false);
            ((ISupportInitialize)myGroupControlForArrowDialogs1).EndInit();
            myGroupControlForArrowDialogs1.ResumeLayout(false);
            myGroupControlForArrowDialogs1.PerformLayout();
            articlesTabPage.ResumeLayout(false);
            ((ISupportInitialize)myGroupControlForArrowDialogs3).EndInit();
            myGroupControlForArrowDialogs3.ResumeLayout(false);
            myGroupControlForArrowDialogs3.PerformLayout();
            ((ISupportInitialize)panelControl1).EndInit();
            panelControl1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
