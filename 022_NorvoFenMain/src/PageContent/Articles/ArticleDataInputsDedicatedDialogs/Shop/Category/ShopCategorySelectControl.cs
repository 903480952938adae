/*
 * Shows a shop category as its full parent path in a read-only text box and lets the user pick or
 * edit it through a drop-down menu. The only state is the selected category id, set through
 * Initialize or ControlValue and read back through GetSelectedCategoryId or ControlValue. Each
 * refresh goes through DoUpdateUI, which loads the category from the shared shop context and
 * rebuilds the displayed path. The select and edit menu handlers open dialogs, store any new
 * choice, mark the control modified when the id changes, and then refresh.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Layout;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomBar;
using NorvoFen.ExtendedControls.Core.Skinning.CustomDropDownButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Import.ShopCategoryImport;
using NorvoFen.Main.PageContent.Articles.Common.Layouting;
using NorvoFen.Main.Shop;
using NorvoFen.Main.Shop.Categories;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.Shop;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Presentation;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeGui.MiscControls;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.Shop.Category
{
    
    [Designer(typeof(MyButtonCustomerDesigner))]
    public class ShopCategorySelectControl : DevExpressXtraUserControlBase, IGetSetValue, IModifyAware
    {
        /// <summary>
        /// Selected category id; 0 or an id with no matching category is treated as no selection.
        /// </summary>
        private int _categoryIdToSelect;

        private IContainer components;
        private MyTextEdit nameTextBox;
        private MyDropDownButton buttonImportImage;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private MyBarManager barManager1;
        private MyPopupMenu popupMenu1;
        private BarButtonItem buttonSelectCategory;
        private BarButtonItem buttonEditCategory;
        private MyNormalTablePanel myNormalTablePanel1;

        public ShopCategorySelectControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Replaces the stored id without touching IsModified, then refreshes the display.
        /// </summary>
        public void Initialize(int categoryIdToSelect)
        {
            _categoryIdToSelect = categoryIdToSelect;

            PerformUpdateUI();
        }

        /// <summary>
        /// Returns the stored id as is, even when it does not resolve to a category.
        /// </summary>
        public int GetSelectedCategoryId()
        {
            return _categoryIdToSelect;
        }

        #region Overrides

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Size MaximumSize
        {
            // Height is always pinned to one line height; the value passed to the setter reaches
            // the base but this getter never reports it.
            get =>
                new Size(16384, BasicDimensionsAccessor.OneLineHeight(this));
            set => base.MaximumSize = value;
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Size MinimumSize
        {
            get => 
                new Size(base.MinimumSize.Width, BasicDimensionsAccessor.OneLineHeight(this));
            // Callers may change the minimum width, but any height they pass is replaced by the
            // one-line height.
            set
            {
                Size newValue = value;
                newValue.Height = BasicDimensionsAccessor.OneLineHeight(this);
                base.MinimumSize = newValue;
            }
        }

        /// <summary>
        /// Uses the text edit's margin so this control lines up with plain text editors in the same
        /// layout.
        /// </summary>
        protected override Padding DefaultMargin => MyTextEdit.DefMargin;

        #endregion

        #region IGetSetValue

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object ControlValue
        {
            get
            {
                return this.GetSelectedCategoryId();
            }
            set
            {
                // Setting the value goes through Initialize, so it refreshes the text but does not
                // mark the control modified.
                int intValue = value.ToInt32();
                this.Initialize(intValue);
            }
        }

        /// <summary>
        /// Set to true only by the select handler, and only when the id changes; nothing in this
        /// class resets it.
        /// </summary>
        public bool IsModified { get; set; } = false;

        #endregion

        #region Live

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);

                // Controllers are created fresh on each refresh from the shared shop context.
                var shopContext = MainHost.Instance.ShopContext;
                var shopCategoryController = new ShopCategoryController(shopContext);
                var shopLegalEntityController = new ShopLegalEntityController(shopContext);

                // The default legal entity supplies the language code used for every name in the
                // path.
                ShopLegalEntityModel defaultEntity = shopLegalEntityController.GetDefaultEntity();
                ShopCategoryModel model = shopCategoryController.GetCategoryById(_categoryIdToSelect);

                // An unknown id, including 0, disables the text box
                // and hides the edit entry so the menu offers only selection.
                if (model == null)
                {
                    this.nameTextBox.Enabled = false;
                    this.buttonEditCategory.Visibility = BarItemVisibility.Never;
                    this.nameTextBox.Text = "Keine Kategorie ausgewählt";
                    this.nameTextBox.ForeColor = Color.Empty;
                    return;
                }

                // Eltern:

                List<string> allNames = new List<string>();

                // Walks from the category up through its parents and inserts each name at the
                // front. For example, "Shoes" whose parent "Clothing" has no parent yields
                // ["Clothing", "Shoes"], shown as "Clothing » Shoes". A missing ParentId becomes
                // 0, and the loop stops once the lookup returns no category.
                ShopCategoryModel currentParent = model;
                while (currentParent != null)
                {
                    string languageName = currentParent.GetLanguage(defaultEntity.LanguageCode, shopContext).Name;
                    allNames.Insert(0, languageName);

                    currentParent = shopCategoryController.GetCategoryById(currentParent.ParentId.GetValueOrDefault());
                }

                // Undoes the disabled state that an earlier refresh may have set when no category
                // was found.
                this.nameTextBox.Enabled = true;
                this.buttonEditCategory.Visibility = BarItemVisibility.Always;
                this.nameTextBox.Text = string.Join(" » ", allNames);
            }
        }
        #endregion

        #region --- Ereignisse ---

        private void ShopCategorySelectControl_Load(object sender, EventArgs e)
        {
            // Skipped in the designer, because the refresh reaches MainHost and the shop data.
            if (!DesignModeHelper.IsDesignMode)
            {
                this.PerformUpdateUI();
            }
        }

        private void nameTextBox_TextChanged(object sender, EventArgs e)
        {
            this.PerformUpdateUI();
        }

        /// <summary>
        /// Reachable only when a category resolved, because the edit entry is hidden otherwise. The
        /// refresh afterwards shows any name changes made in the editor.
        /// </summary>
        private void buttonEditCategory_Click(object sender, ItemClickEventArgs e)
        {
            var shopContext = MainHost.Instance.ShopContext;
            var shopCategoryController = new ShopCategoryController(shopContext);

            ShopCategoryModel shopCategoryModel = shopCategoryController.GetCategoryById(_categoryIdToSelect);
            EditShopController.ShowShopCategory(shopCategoryModel);
            this.PerformUpdateUI();
        }

        private void buttonSelectCategory_Click(object sender, ItemClickEventArgs e)
        {
            var shopContext = MainHost.Instance.ShopContext;
            var shopCategoryController = new ShopCategoryController(shopContext);

            ShopCategoryModel shopCategoryModel = shopCategoryController.GetCategoryById(_categoryIdToSelect);
            // The dialog opens with the current category passed in, which may be null when nothing
            // is selected.
            using var form = new ShopCategoriesForm();
            form.Initialize(shopCategoryModel, true);
            // A cancelled dialog keeps the current category; confirmed with none checked, 0 is
            // stored and then shown as "no category selected".
            if (form.ShowDialog(MainHost.GetIntelligentActiveForm()) != DialogResult.OK)
            {
                return;
            }

            // Confirming with no category chosen yields 0.
            int newCategoryId = form.GetSelectedCategory()?.Id ?? 0;
            // Choosing the same category again leaves IsModified unchanged.
            if (newCategoryId != _categoryIdToSelect)
            {
                IsModified = true;
            }
            _categoryIdToSelect = newCategoryId;

            this.PerformUpdateUI();
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Disposing the container also releases the popup menu and bar manager that were created
        /// with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The table panel puts the text box in a stretching column and the fixed-width button in a
        /// 139-pixel column. The button has no arrow and opens the popup menu, which holds the
        /// select entry and a separated edit entry. Both menu items are registered with the bar
        /// manager, which is bound to this control.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.nameTextBox = new MyTextEdit();
            this.buttonImportImage = new MyDropDownButton();
            this.popupMenu1 = new MyPopupMenu(this.components);
            this.buttonSelectCategory = new BarButtonItem();
            this.buttonEditCategory = new BarButtonItem();
            this.barManager1 = new MyBarManager(this.components);
            this.barDockControlTop = new BarDockControl();
            this.barDockControlBottom = new BarDockControl();
            this.barDockControlLeft = new BarDockControl();
            this.barDockControlRight = new BarDockControl();
            this.myNormalTablePanel1 = new MyNormalTablePanel();
            ((ISupportInitialize)(this.nameTextBox)).BeginInit();
            ((ISupportInitialize)(this.nameTextBox.Properties)).BeginInit();
            ((ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((ISupportInitialize)(this.barManager1)).BeginInit();
            ((ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // nameTextBox
            // 
            this.myNormalTablePanel1.SetColumn(this.nameTextBox, 0);
            this.nameTextBox.Dock = DockStyle.Top;
            this.nameTextBox.Location = new Point(0, 0);
            this.nameTextBox.Margin = new Padding(0, 0, 5, 0);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.nameTextBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.nameTextBox.Properties.Appearance.Options.UseFont = true;
            this.nameTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.nameTextBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            this.nameTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.nameTextBox.Properties.AutoHeight = false;
            this.nameTextBox.Properties.NullValuePrompt = null;
            this.nameTextBox.Properties.ReadOnly = true;
            this.nameTextBox.Properties.ShowNullValuePrompt = ShowNullValuePromptOptions.EditorFocused | ShowNullValuePromptOptions.EditorReadOnly | ShowNullValuePromptOptions.EmptyValue;
            this.myNormalTablePanel1.SetRow(this.nameTextBox, 0);
            this.nameTextBox.Size = new Size(75, 30);
            this.nameTextBox.TabIndex = 0;
            this.nameTextBox.TabStop = false;
            this.nameTextBox.EditValueChanged += new EventHandler(this.nameTextBox_TextChanged);
            this.nameTextBox.TextChanged += new EventHandler(this.nameTextBox_TextChanged);
            // 
            // buttonImportImage
            // 
            this.buttonImportImage.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            this.buttonImportImage.Appearance.Options.UseFont = true;
            this.myNormalTablePanel1.SetColumn(this.buttonImportImage, 1);
            this.buttonImportImage.Dock = DockStyle.Fill;
            this.buttonImportImage.DropDownArrowStyle = DropDownArrowStyle.Hide;
            this.buttonImportImage.DropDownControl = this.popupMenu1;
            this.buttonImportImage.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
            this.buttonImportImage.Location = new Point(80, 0);
            this.buttonImportImage.Margin = new Padding(0);
            this.buttonImportImage.MaximumSize = new Size(149, 26);
            this.buttonImportImage.MinimumSize = new Size(149, 26);
            this.buttonImportImage.Name = "buttonImportImage";
            this.myNormalTablePanel1.SetRow(this.buttonImportImage, 0);
            this.buttonImportImage.ShowFocusRectangle = DefaultBoolean.False;
            this.buttonImportImage.Size = new Size(149, 26);
            this.buttonImportImage.TabIndex = 6;
            this.buttonImportImage.Text = "KATEGORIE WÄHLEN";
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
            new LinkPersistInfo(this.buttonSelectCategory),
            new LinkPersistInfo(this.buttonEditCategory, true)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // buttonSelectCategory
            // 
            this.buttonSelectCategory.Caption = "Kategorie wählen";
            this.buttonSelectCategory.Id = 5;
            this.buttonSelectCategory.Name = "buttonSelectCategory";
            this.buttonSelectCategory.ItemClick += new ItemClickEventHandler(this.buttonSelectCategory_Click);
            // 
            // buttonEditCategory
            // 
            this.buttonEditCategory.Caption = "Bearbeiten";
            this.buttonEditCategory.Id = 6;
            this.buttonEditCategory.Name = "buttonEditCategory";
            this.buttonEditCategory.ItemClick += new ItemClickEventHandler(this.buttonEditCategory_Click);
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new BarItem[] {
            this.buttonSelectCategory,
            this.buttonEditCategory});
            this.barManager1.MaxItemId = 9;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = DockStyle.Top;
            this.barDockControlTop.Location = new Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new Size(229, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = DockStyle.Bottom;
            this.barDockControlBottom.Location = new Point(0, 30);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new Size(229, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = DockStyle.Left;
            this.barDockControlLeft.Location = new Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new Size(0, 30);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = DockStyle.Right;
            this.barDockControlRight.Location = new Point(229, 0);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new Size(0, 30);
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.AutoSize = false;
            this.myNormalTablePanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.myNormalTablePanel1.Columns.AddRange(new TablePanelColumn[] {
            new TablePanelColumn(TablePanelEntityStyle.Relative, 100F),
            new TablePanelColumn(TablePanelEntityStyle.Absolute, 139F)});
            this.myNormalTablePanel1.Controls.Add(this.buttonImportImage);
            this.myNormalTablePanel1.Controls.Add(this.nameTextBox);
            this.myNormalTablePanel1.Dock = DockStyle.Fill;
            this.myNormalTablePanel1.Location = new Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new TablePanelRow[] {
            new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
            new TablePanelRow(TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Size = new Size(229, 30);
            this.myNormalTablePanel1.TabIndex = 12;
            // 
            // ShopCategorySelectControl
            // 
            this.Appearance.BackColor = Color.Transparent;
            this.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = false;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.myNormalTablePanel1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Margin = new Padding(0);
            this.MaximumSize = new Size(2048, 30);
            this.MinimumSize = new Size(100, 30);
            this.Name = "ShopCategorySelectControl";
            this.Size = new Size(229, 30);
            this.Load += new EventHandler(this.ShopCategorySelectControl_Load);
            ((ISupportInitialize)(this.nameTextBox.Properties)).EndInit();
            ((ISupportInitialize)(this.nameTextBox)).EndInit();
            ((ISupportInitialize)(this.popupMenu1)).EndInit();
            ((ISupportInitialize)(this.barManager1)).EndInit();
            ((ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.myNormalTablePanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
