/*
 * Shows a dialog with a category tree beside an article list. It lets the user create, edit,
 * import and sort articles, or pick one article when the dialog runs in select mode. A caller runs
 * Initialize with the article to preselect and the mode, shows the form, and can then read
 * GetSelectedArticleId. Selection changes in either control and every ribbon click pass through
 * this form. The form forwards each command to the matching control and then refreshes the button
 * states through DoUpdateUI.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Layout;
using DevExpress.Utils.Svg;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomBar;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomMisc;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomRibbon;
using NorvoFen.ExtendedControls.Core.Skinning.CustomSplitContainer;
using NorvoFen.ExtendedControls.Core.Specialized.AssetManagementImages;
using NorvoFen.ExtendedControls.Core.Specialized.General;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shop.Helper;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using Zeta.VoyagerLibrary.Core.WinForms.Common;

namespace NorvoFen.Main.Shop.CategoriesAndArticles.Main
{
    public class CombinedCategoryArticleManagementForm : DevExpressXtraFormBase
    {
        /// <summary>
        /// Preselection state set by Initialize; the category is derived from the article rather
        /// than passed in.
        /// </summary>
        private ShopArticleModel? _initialArticleToSelect;
        private bool _selectMode;

        private ShopCategoryModel? _initialCategoryToSelect;

        private IContainer? components;
        private MyRibbonControl ribbon;
        private RibbonPage fileRibbonPage;
        private RibbonPageGroup ribbonPageGroup2;
        private BarButtonItem buttonEditArticle;
        private MyBarManager barManager;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private FormBottomPanel formBottomPanel1;
        private BarSubItem barSubItem1;
        private OnePixelVerticalSeparatorLeft onePixelVerticalSeparatorLeft1;
        private MyMainFormSplitContainerControl mySimpleSplitContainerControl1;
        private BarButtonItem buttonNewArticle;
        private BarButtonItem buttonImportArticles;
        private CoreCategoriesControl categoriesControl;
        private CoreArticlesControl articlesControl;
        private MySimpleButton buttonOK;
        private MySimpleButton buttonCancel;
        private ShopLimitedInfoControl shopLimitedInfoControl1;
        private BarButtonItem buttonExportFull;
        private BarButtonItem buttonNewCategory;
        private BarButtonItem buttonEditCategory;
        private FormTopHorizontalLine formTopHorizontalLine;
        private BelowMainFormRibbonLineUserControl belowMainFormRibbonLineUserControl1;
        private HeaderBoxPanel headerBoxPanel1;
        private MyFooterTablePanel tablePanel1;

        public CombinedCategoryArticleManagementForm()
        {
            this.InitializeComponent();
            if (DesignModeHelper.IsDesignMode)
            {
                return;
            }
        }

        /// <summary>
        /// Runs only when CanDoUpdateUI allows it for this form's controller. New Article, Import
        /// and both category buttons take their state from the categories control; only Edit
        /// Article reads the articles control.
        /// </summary>
        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(this.UuiController))
            {
                base.DoUpdateUI(information);

                this.buttonNewArticle.Enabled = this.categoriesControl.CanNewArticle;
                this.buttonEditArticle.Enabled = this.articlesControl.CanEditArticle;
                this.buttonImportArticles.Enabled = this.categoriesControl.CanImportArticles;

                this.buttonEditCategory.Enabled = this.categoriesControl.CanEditCategory;
                this.buttonNewCategory.Enabled = this.categoriesControl.CanNewCategory;
            }
        }

        /// <summary>
        /// Sizes the form from the factors 0.95 and 0.85 relative to the main form, awaits the two
        /// fill steps in order, then refreshes button states once both are done. Because the
        /// handler is async void, no caller could observe an escaping exception, so it is caught
        /// here and reported through MainHost.
        /// </summary>
        private async void assetManagementFilesForm_Load(object sender, EventArgs e)
        {
            try
            {
                if (!DesignModeHelper.IsDesignMode)
                {
                    ProducerFormHelper.MakeSomewhatSmallerThanMainForm(this, 0.95, 0.85);

                    await this.InitiallyFillLists();
                    await this.FillItemToControls();
                    this.PerformUpdateUI();
                }
            }
            catch (Exception exception)
            {
                MainHost.Instance.NotifyAboutException(exception);
            }
        }

        private void assetManagementFilesForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
        }

        private void buttonNewArticle_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.articlesControl.PerformNewArticle();
        }

        private void buttonEditArticle_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.articlesControl.PerformEditArticle();
        }

        private void buttonImportArticles_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.articlesControl.PerformImportArticles(this.categoriesControl.SelectedCategory);
        }

        /// <summary>
        /// When the filter node is selected, the articles control is only notified and does not
        /// receive SelectedCategory. In both cases button states are refreshed, since their enable
        /// rules depend on the selection.
        /// </summary>
        private void categoriesControl_SelectedCategoryChanged(object sender, EventArgs e)
        {
            if (this.categoriesControl.IsFilterNodeSelected)
            {
                this.articlesControl.NotifyFilterNodeSelected();
            }
            else
            {
                this.articlesControl.SelectedCategory = this.categoriesControl.SelectedCategory;
            }

            this.PerformUpdateUI();
        }

        /// <summary>
        /// Sorting is skipped while the filter node is selected. The controller sorts the category
        /// the articles control currently holds, using the requested type and direction.
        /// SelectedCategory is then assigned again from the categories control, so the articles
        /// control receives it after the sort has finished.
        /// </summary>
        private void categoriesControl_NeedSortArticles(object sender, NeedSortArticlesEventArgs e)
        {
            if (!this.categoriesControl.IsFilterNodeSelected)
            {
                using (new WaitCursor(this))
                {
                    ShopArticleController articleController =
                        new ShopArticleController(MainHost.Instance.ShopContext);
                    articleController.SortArticlesForCategory(this.articlesControl.SelectedCategory,
                        e.Type, e.Asc);

                    this.articlesControl.SelectedCategory = this.categoriesControl.SelectedCategory;

                    this.PerformUpdateUI();
                }

                this.PerformUpdateUI();
            }
        }

        private void articlesControl_SelectedArticleChanged(object sender, EventArgs e)
        {
            this.PerformUpdateUI();
        }

        /// <summary>
        /// The category to preselect is the first one the controller returns for the article. A
        /// null article leaves both fields null, and an article with a null Id is looked up as 0.
        /// Outside select mode the Cancel column is hidden and OK is relabelled and also made the
        /// CancelButton, so Escape closes with DialogResult.OK.
        /// </summary>
        public void Initialize(ShopArticleModel? initialArticleToSelect, bool selectMode)
        {
            this._initialArticleToSelect = initialArticleToSelect;
            this._initialCategoryToSelect =
                initialArticleToSelect == null
                    ? null
                    : new ShopArticleController(MainHost.Instance.ShopContext)
                        .GetCategoriesForArticle(initialArticleToSelect.Id.GetValueOrDefault())
                        .FirstOrDefault();
            this._selectMode = selectMode;

            if (!selectMode)
            {
                this.buttonCancel.SetParentTablePanelColumnVisibility(false, true);
                this.buttonOK.Text = "SCHLIESSEN";
                this.CancelButton = this.buttonOK;
            }

            this.articlesControl.Initialize(this._initialArticleToSelect, selectMode);

            this.categoriesControl.Initialize(this._initialCategoryToSelect, selectMode);
        }

        /// <summary>
        /// Returns the articles control's current SelectedArticleId, for example after the dialog
        /// has closed.
        /// </summary>
        public int GetSelectedArticleId()
        {
            return this.articlesControl.SelectedArticleId;
        }

        /// <summary>
        /// Both controls are notified while an overlay holder owned by this form exists; the holder
        /// is disposed only after both notifications have run.
        /// </summary>
        private void CombinedCategoryArticleManagementForm_Shown(object sender, EventArgs e)
        {
            MyOverlayFormHolderConfiguration configuration = new()
            {
                Owner = this
            };

            using (new MyOverlayFormHolder(configuration))
            {
                this.categoriesControl.NotifyFormShown();
                this.articlesControl.NotifyFormShown();
            }
        }

        private void buttonExportFull_ItemClick(object sender, ItemClickEventArgs e)
        {
            EditShopController.ExportFullLocalShop();
        }

        private void buttonNewCategory_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.categoriesControl.PerformNewRootCategory();
        }

        private void buttonEditCategory_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.categoriesControl.PerformEditCategory();
        }

        /// <summary>
        /// The designer container was created before the bar manager, which was given it, so it is
        /// disposed here before the base form disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The ribbon has one group whose Aktionen submenu links Import and Export Full. The split
        /// container puts the categories (minimum and initial width 230) left of the articles. The
        /// footer table places OK in column 1 (98 px) and Cancel in column 2 (93 px) after a
        /// stretching column. The Fill split container is added to Controls first, so it gets the
        /// space left after the later-added docked controls are laid out.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CombinedCategoryArticleManagementForm));
            this.ribbon = new MyRibbonControl();
            this.buttonEditArticle = new BarButtonItem();
            this.barSubItem1 = new BarSubItem();
            this.buttonImportArticles = new BarButtonItem();
            this.buttonExportFull = new BarButtonItem();
            this.buttonNewArticle = new BarButtonItem();
            this.buttonNewCategory = new BarButtonItem();
            this.buttonEditCategory = new BarButtonItem();
            this.fileRibbonPage = new RibbonPage();
            this.ribbonPageGroup2 = new RibbonPageGroup();
            this.barManager = new MyBarManager(this.components);
            this.barDockControlTop = new BarDockControl();
            this.barDockControlBottom = new BarDockControl();
            this.barDockControlLeft = new BarDockControl();
            this.barDockControlRight = new BarDockControl();
            this.formBottomPanel1 = new FormBottomPanel();
            this.buttonOK = new MySimpleButton();
            this.buttonCancel = new MySimpleButton();
            this.onePixelVerticalSeparatorLeft1 = new OnePixelVerticalSeparatorLeft();
            this.mySimpleSplitContainerControl1 = new MyMainFormSplitContainerControl();
            this.categoriesControl = new CoreCategoriesControl();
            this.headerBoxPanel1 = new HeaderBoxPanel();
            this.articlesControl = new CoreArticlesControl();
            this.shopLimitedInfoControl1 = new ShopLimitedInfoControl();
            this.formTopHorizontalLine = new FormTopHorizontalLine();
            this.belowMainFormRibbonLineUserControl1 = new BelowMainFormRibbonLineUserControl();
            this.tablePanel1 = new MyFooterTablePanel();
            ((ISupportInitialize)this.ribbon).BeginInit();
            ((ISupportInitialize)this.barManager).BeginInit();
            this.formBottomPanel1.SuspendLayout();
            ((ISupportInitialize)this.mySimpleSplitContainerControl1).BeginInit();
            ((ISupportInitialize)this.mySimpleSplitContainerControl1.Panel1).BeginInit();
            this.mySimpleSplitContainerControl1.Panel1.SuspendLayout();
            ((ISupportInitialize)this.mySimpleSplitContainerControl1.Panel2).BeginInit();
            this.mySimpleSplitContainerControl1.Panel2.SuspendLayout();
            this.mySimpleSplitContainerControl1.SuspendLayout();
            ((ISupportInitialize)this.tablePanel1).BeginInit();
            this.tablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.AllowMinimizeRibbon = false;
            this.ribbon.ApplicationButtonText = null;
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.ribbon.Items.AddRange(new BarItem[]
            {
                this.ribbon.ExpandCollapseItem,
                this.buttonEditArticle,
                this.barSubItem1,
                this.buttonNewArticle,
                this.buttonImportArticles,
                this.buttonExportFull,
                this.buttonNewCategory,
                this.buttonEditCategory,
                this.ribbon.SearchEditItem
            });
            this.ribbon.Location = new Point(0, 1);
            this.ribbon.MaxItemId = 31;
            this.ribbon.Name = "ribbon";
            this.ribbon.Pages.AddRange(new RibbonPage[] { this.fileRibbonPage });
            this.ribbon.RibbonStyle = RibbonControlStyle.Office2010;
            this.ribbon.ShowApplicationButton = DefaultBoolean.False;
            this.ribbon.ShowExpandCollapseButton = DefaultBoolean.False;
            this.ribbon.ShowPageHeadersMode = ShowPageHeadersMode.Show;
            this.ribbon.Size = new Size(614, 126);
            this.ribbon.ToolbarLocation = RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // buttonEditArticle
            // 
            this.buttonEditArticle.Caption = "Artikel bearbeiten";
            this.buttonEditArticle.Id = 0;
            this.buttonEditArticle.ImageOptions.SvgImage = (SvgImage)resources.GetObject("buttonEditArticle.ImageOptions.SvgImage");
            this.buttonEditArticle.ItemAppearance.Disabled.Options.UseTextOptions = true;
            this.buttonEditArticle.ItemAppearance.Disabled.TextOptions.WordWrap = WordWrap.Wrap;
            this.buttonEditArticle.ItemAppearance.Hovered.Options.UseTextOptions = true;
            this.buttonEditArticle.ItemAppearance.Hovered.TextOptions.WordWrap = WordWrap.Wrap;
            this.buttonEditArticle.ItemAppearance.Normal.Options.UseTextOptions = true;
            this.buttonEditArticle.ItemAppearance.Normal.TextOptions.WordWrap = WordWrap.Wrap;
            this.buttonEditArticle.ItemAppearance.Pressed.Options.UseTextOptions = true;
            this.buttonEditArticle.ItemAppearance.Pressed.TextOptions.WordWrap = WordWrap.Wrap;
            this.buttonEditArticle.Name = "buttonEditArticle";
            this.buttonEditArticle.RibbonStyle = RibbonItemStyles.Large;
            this.buttonEditArticle.ItemClick += new ItemClickEventHandler(this.buttonEditArticle_ItemClick);
            // 
            // barSubItem1
            // 
            this.barSubItem1.Caption = "Aktionen";
            this.barSubItem1.Id = 24;
            this.barSubItem1.ImageOptions.SvgImage = (SvgImage)resources.GetObject("barSubItem1.ImageOptions.SvgImage");
            this.barSubItem1.ItemAppearance.Disabled.Options.UseTextOptions = true;
            this.barSubItem1.ItemAppearance.Disabled.TextOptions.WordWrap = WordWrap.Wrap;
            this.barSubItem1.ItemAppearance.Hovered.Options.UseTextOptions = true;
            this.barSubItem1.ItemAppearance.Hovered.TextOptions.WordWrap = WordWrap.Wrap;
            this.barSubItem1.ItemAppearance.Normal.Options.UseTextOptions = true;
            this.barSubItem1.ItemAppearance.Normal.TextOptions.WordWrap = WordWrap.Wrap;
            this.barSubItem1.ItemAppearance.Pressed.Options.UseTextOptions = true;
            this.barSubItem1.ItemAppearance.Pressed.TextOptions.WordWrap = WordWrap.Wrap;
            this.barSubItem1.LinksPersistInfo.AddRange(new LinkPersistInfo[]
            {
                new LinkPersistInfo(this.buttonImportArticles),
                new LinkPersistInfo(this.buttonExportFull)
            });
            this.barSubItem1.Name = "barSubItem1";
            this.barSubItem1.RibbonStyle = RibbonItemStyles.Large;
            // 
            // buttonImportArticles
            // 
            this.buttonImportArticles.Caption = "Artikel importieren";
            this.buttonImportArticles.Id = 27;
            this.buttonImportArticles.Name = "buttonImportArticles";
            this.buttonImportArticles.ItemClick += new ItemClickEventHandler(this.buttonImportArticles_ItemClick);
            // 
            // buttonExportFull
            // 
            this.buttonExportFull.Caption = "Alles exportieren";
            this.buttonExportFull.Id = 28;
            this.buttonExportFull.Name = "buttonExportFull";
            this.buttonExportFull.ItemClick += new ItemClickEventHandler(this.buttonExportFull_ItemClick);
            // 
            // buttonNewArticle
            // 
            this.buttonNewArticle.Caption = "Neuer Artikel";
            this.buttonNewArticle.Id = 25;
            this.buttonNewArticle.ImageOptions.SvgImage = (SvgImage)resources.GetObject("buttonNewArticle.ImageOptions.SvgImage");
            this.buttonNewArticle.ItemAppearance.Normal.Options.UseTextOptions = true;
            this.buttonNewArticle.ItemAppearance.Normal.TextOptions.WordWrap = WordWrap.Wrap;
            this.buttonNewArticle.Name = "buttonNewArticle";
            this.buttonNewArticle.RibbonStyle = RibbonItemStyles.Large;
            this.buttonNewArticle.ItemClick += new ItemClickEventHandler(this.buttonNewArticle_ItemClick);
            // 
            // buttonNewCategory
            // 
            this.buttonNewCategory.Caption = "Neue Kategorie";
            this.buttonNewCategory.Id = 29;
            this.buttonNewCategory.ImageOptions.SvgImage = (SvgImage)resources.GetObject("buttonNewCategory.ImageOptions.SvgImage");
            this.buttonNewCategory.ItemAppearance.Normal.Options.UseTextOptions = true;
            this.buttonNewCategory.ItemAppearance.Normal.TextOptions.WordWrap = WordWrap.Wrap;
            this.buttonNewCategory.Name = "buttonNewCategory";
            this.buttonNewCategory.RibbonStyle = RibbonItemStyles.Large;
            this.buttonNewCategory.ItemClick += new ItemClickEventHandler(this.buttonNewCategory_ItemClick);
            // 
            // buttonEditCategory
            // 
            this.buttonEditCategory.Caption = "Kategorie bearbeiten";
            this.buttonEditCategory.Id = 30;
            this.buttonEditCategory.ImageOptions.SvgImage = (SvgImage)resources.GetObject("buttonEditCategory.ImageOptions.SvgImage");
            this.buttonEditCategory.ItemAppearance.Normal.Options.UseTextOptions = true;
            this.buttonEditCategory.ItemAppearance.Normal.TextOptions.WordWrap = WordWrap.Wrap;
            this.buttonEditCategory.Name = "buttonEditCategory";
            this.buttonEditCategory.RibbonStyle = RibbonItemStyles.Large;
            this.buttonEditCategory.ItemClick += new ItemClickEventHandler(this.buttonEditCategory_ItemClick);
            // 
            // fileRibbonPage
            // 
            this.fileRibbonPage.Groups.AddRange(new RibbonPageGroup[] { this.ribbonPageGroup2 });
            this.fileRibbonPage.Name = "fileRibbonPage";
            this.fileRibbonPage.Text = "Datei";
            // 
            // ribbonPageGroup2
            // 
            this.ribbonPageGroup2.CaptionButtonVisible = DefaultBoolean.False;
            this.ribbonPageGroup2.ItemLinks.Add(this.buttonNewCategory, true);
            this.ribbonPageGroup2.ItemLinks.Add(this.buttonEditCategory);
            this.ribbonPageGroup2.ItemLinks.Add(this.buttonNewArticle, true);
            this.ribbonPageGroup2.ItemLinks.Add(this.buttonEditArticle);
            this.ribbonPageGroup2.ItemLinks.Add(this.barSubItem1, true);
            this.ribbonPageGroup2.Name = "ribbonPageGroup2";
            this.ribbonPageGroup2.State = RibbonPageGroupState.Expanded;
            // 
            // barManager
            // 
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.MaxItemId = 9;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = DockStyle.Top;
            this.barDockControlTop.Location = new Point(0, 0);
            this.barDockControlTop.Manager = this.barManager;
            this.barDockControlTop.Size = new Size(614, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = DockStyle.Bottom;
            this.barDockControlBottom.Location = new Point(0, 476);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Size = new Size(614, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = DockStyle.Left;
            this.barDockControlLeft.Location = new Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Size = new Size(0, 476);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = DockStyle.Right;
            this.barDockControlRight.Location = new Point(614, 0);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Size = new Size(0, 476);
            // 
            // formBottomPanel1
            // 
            this.formBottomPanel1.Controls.Add(this.tablePanel1);
            this.formBottomPanel1.Dock = DockStyle.Bottom;
            this.formBottomPanel1.Font = new Font("Segoe UI", 13F, FontStyle.Regular, GraphicsUnit.Point);
            this.formBottomPanel1.Location = new Point(0, 432);
            this.formBottomPanel1.Name = "formBottomPanel1";
            this.formBottomPanel1.Size = new Size(614, 44);
            this.formBottomPanel1.TabIndex = 1;
            // 
            // buttonOK
            // 
            this.buttonOK.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            this.buttonOK.Appearance.Options.UseFont = true;
            this.buttonOK.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            this.buttonOK.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.buttonOK, 1);
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Dock = DockStyle.Fill;
            this.buttonOK.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
            this.buttonOK.InternalCaptionOffset = new Point(0, 0);
            this.buttonOK.InternalImageOffset = new Point(0, 0);
            this.buttonOK.Location = new Point(393, 0);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.buttonOK.Name = "buttonOK";
            this.tablePanel1.SetRow(this.buttonOK, 0);
            this.buttonOK.Size = new Size(93, 26);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.WantDrawFocusRectangle = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            this.buttonCancel.Appearance.Options.UseFont = true;
            this.buttonCancel.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            this.buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.buttonCancel, 2);
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Dock = DockStyle.Fill;
            this.buttonCancel.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
            this.buttonCancel.InternalCaptionOffset = new Point(0, 0);
            this.buttonCancel.InternalImageOffset = new Point(0, 0);
            this.buttonCancel.Location = new Point(491, 0);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(0);
            this.buttonCancel.Name = "buttonCancel";
            this.tablePanel1.SetRow(this.buttonCancel, 0);
            this.buttonCancel.Size = new Size(93, 26);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "ABBRECHEN";
            this.buttonCancel.WantDrawFocusRectangle = true;
            // 
            // onePixelVerticalSeparatorLeft1
            // 
            this.onePixelVerticalSeparatorLeft1.Dock = DockStyle.Left;
            this.onePixelVerticalSeparatorLeft1.Font = new Font("Segoe UI Semibold", 13F, FontStyle.Regular, GraphicsUnit.Point);
            this.onePixelVerticalSeparatorLeft1.ForeColor = Color.FromArgb(16, 16, 16);
            this.onePixelVerticalSeparatorLeft1.Location = new Point(0, 127);
            this.onePixelVerticalSeparatorLeft1.Name = "onePixelVerticalSeparatorLeft1";
            this.onePixelVerticalSeparatorLeft1.Size = new Size(1, 305);
            this.onePixelVerticalSeparatorLeft1.TabIndex = 49;
            // 
            // mySimpleSplitContainerControl1
            // 
            this.mySimpleSplitContainerControl1.Appearance.BackColor = Color.FromArgb(250, 250, 250);
            this.mySimpleSplitContainerControl1.Appearance.Options.UseBackColor = true;
            this.mySimpleSplitContainerControl1.Dock = DockStyle.Fill;
            this.mySimpleSplitContainerControl1.Location = new Point(1, 161);
            this.mySimpleSplitContainerControl1.Name = "mySimpleSplitContainerControl1";
            this.mySimpleSplitContainerControl1.Panel1.Controls.Add(this.categoriesControl);
            this.mySimpleSplitContainerControl1.Panel1.Controls.Add(this.headerBoxPanel1);
            this.mySimpleSplitContainerControl1.Panel1.MinSize = 230;
            this.mySimpleSplitContainerControl1.Panel2.Controls.Add(this.articlesControl);
            this.mySimpleSplitContainerControl1.Size = new Size(613, 271);
            this.mySimpleSplitContainerControl1.SplitterPosition = 230;
            this.mySimpleSplitContainerControl1.TabIndex = 0;
            // 
            // categoriesControl
            // 
            this.categoriesControl.Appearance.BackColor = Color.FromArgb(250, 250, 250);
            this.categoriesControl.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.categoriesControl.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            this.categoriesControl.Appearance.Options.UseBackColor = true;
            this.categoriesControl.Appearance.Options.UseFont = true;
            this.categoriesControl.Appearance.Options.UseForeColor = true;
            this.categoriesControl.AutoScrollPositionX = 0;
            this.categoriesControl.AutoScrollPositionY = 0;
            this.categoriesControl.Dock = DockStyle.Fill;
            this.categoriesControl.Location = new Point(0, 62);
            this.categoriesControl.Name = "categoriesControl";
            this.categoriesControl.Size = new Size(230, 209);
            this.categoriesControl.TabIndex = 0;
            this.categoriesControl.SelectedCategoryChanged += new EventHandler(this.categoriesControl_SelectedCategoryChanged);
            this.categoriesControl.NeedSortArticles += new EventHandler<NeedSortArticlesEventArgs>(this.categoriesControl_NeedSortArticles);
            // 
            // headerBoxPanel1
            // 
            this.headerBoxPanel1.Dock = DockStyle.Top;
            this.headerBoxPanel1.Font = new Font("Segoe UI Semibold", 13F, FontStyle.Regular, GraphicsUnit.Point);
            this.headerBoxPanel1.ForeColor = Color.FromArgb(16, 16, 16);
            this.headerBoxPanel1.Location = new Point(0, 0);
            this.headerBoxPanel1.Name = "headerBoxPanel1";
            this.headerBoxPanel1.Size = new Size(230, 62);
            this.headerBoxPanel1.TabIndex = 2;
            this.headerBoxPanel1.Text = "Kategorien und Artikel";
            // 
            // articlesControl
            // 
            this.articlesControl.Appearance.BackColor = Color.FromArgb(250, 250, 250);
            this.articlesControl.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.articlesControl.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            this.articlesControl.Appearance.Options.UseBackColor = true;
            this.articlesControl.Appearance.Options.UseFont = true;
            this.articlesControl.Appearance.Options.UseForeColor = true;
            this.articlesControl.AutoScrollPositionX = 0;
            this.articlesControl.AutoScrollPositionY = 0;
            this.articlesControl.Dock = DockStyle.Fill;
            this.articlesControl.Location = new Point(0, 0);
            this.articlesControl.Name = "articlesControl";
            this.articlesControl.SelectedCategory = null;
            this.articlesControl.Size = new Size(373, 271);
            this.articlesControl.TabIndex = 0;
            this.articlesControl.SelectedArticleChanged += new EventHandler(this.articlesControl_SelectedArticleChanged);
            // 
            // shopLimitedInfoControl1
            // 
            this.shopLimitedInfoControl1.BackColor = Color.White;
            this.shopLimitedInfoControl1.Cursor = Cursors.Hand;
            this.shopLimitedInfoControl1.Dock = DockStyle.Top;
            this.shopLimitedInfoControl1.Location = new Point(1, 128);
            this.shopLimitedInfoControl1.Name = "shopLimitedInfoControl1";
            this.shopLimitedInfoControl1.Size = new Size(613, 33);
            this.shopLimitedInfoControl1.TabIndex = 55;
            this.shopLimitedInfoControl1.TabStop = false;
            // 
            // formTopHorizontalLine
            // 
            this.formTopHorizontalLine.Dock = DockStyle.Top;
            this.formTopHorizontalLine.Font = new Font("Segoe UI Semibold", 13F, FontStyle.Regular, GraphicsUnit.Point);
            this.formTopHorizontalLine.Location = new Point(0, 0);
            this.formTopHorizontalLine.Name = "formTopHorizontalLine";
            this.formTopHorizontalLine.Size = new Size(614, 1);
            this.formTopHorizontalLine.TabIndex = 61;
            // 
            // belowMainFormRibbonLineUserControl1
            // 
            this.belowMainFormRibbonLineUserControl1.Dock = DockStyle.Top;
            this.belowMainFormRibbonLineUserControl1.Location = new Point(1, 127);
            this.belowMainFormRibbonLineUserControl1.Name = "belowMainFormRibbonLineUserControl1";
            this.belowMainFormRibbonLineUserControl1.Size = new Size(613, 1);
            this.belowMainFormRibbonLineUserControl1.TabIndex = 66;
            this.belowMainFormRibbonLineUserControl1.Text = "belowMainFormRibbonLineUserControl1";
            // 
            // tablePanel1
            // 
            this.tablePanel1.Appearance.BackColor = Color.Transparent;
            this.tablePanel1.Appearance.Options.UseBackColor = true;
            this.tablePanel1.AutoSize = false;
            this.tablePanel1.Columns.AddRange(new TablePanelColumn[]
            {
                new TablePanelColumn(TablePanelEntityStyle.Relative, 100F),
                new TablePanelColumn(TablePanelEntityStyle.Absolute, 98F),
                new TablePanelColumn(TablePanelEntityStyle.Absolute, 93F)
            });
            this.tablePanel1.Controls.Add(this.buttonOK);
            this.tablePanel1.Controls.Add(this.buttonCancel);
            this.tablePanel1.Dock = DockStyle.Fill;
            this.tablePanel1.Location = new Point(15, 9);
            this.tablePanel1.Name = "tablePanel1";
            this.tablePanel1.Rows.AddRange(new TablePanelRow[]
            {
                new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
                new TablePanelRow(TablePanelEntityStyle.Relative, 100F)
            });
            this.tablePanel1.Size = new Size(584, 26);
            this.tablePanel1.TabIndex = 5;
            // 
            // CombinedCategoryArticleManagementForm
            // 
            this.AcceptButton = this.buttonOK;
            this.Appearance.BackColor = Color.FromArgb(54, 59, 67);
            this.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(614, 476);
            this.Controls.Add(this.mySimpleSplitContainerControl1);
            this.Controls.Add(this.shopLimitedInfoControl1);
            this.Controls.Add(this.belowMainFormRibbonLineUserControl1);
            this.Controls.Add(this.onePixelVerticalSeparatorLeft1);
            this.Controls.Add(this.formBottomPanel1);
            this.Controls.Add(this.ribbon);
            this.Controls.Add(this.formTopHorizontalLine);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(616, 508);
            this.Name = "CombinedCategoryArticleManagementForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Artikel und Kategorien";
            this.FormClosing += new FormClosingEventHandler(this.assetManagementFilesForm_FormClosing);
            this.Load += new EventHandler(this.assetManagementFilesForm_Load);
            this.Shown += new EventHandler(this.CombinedCategoryArticleManagementForm_Shown);
            ((ISupportInitialize)this.ribbon).EndInit();
            ((ISupportInitialize)this.barManager).EndInit();
            this.formBottomPanel1.ResumeLayout(false);
            this.formBottomPanel1.PerformLayout();
            ((ISupportInitialize)this.mySimpleSplitContainerControl1.Panel1).EndInit();
            this.mySimpleSplitContainerControl1.Panel1.ResumeLayout(false);
            ((ISupportInitialize)this.mySimpleSplitContainerControl1.Panel2).EndInit();
            this.mySimpleSplitContainerControl1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)this.mySimpleSplitContainerControl1).EndInit();
            this.mySimpleSplitContainerControl1.ResumeLayout(false);
            ((ISupportInitialize)this.tablePanel1).EndInit();
            this.tablePanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
