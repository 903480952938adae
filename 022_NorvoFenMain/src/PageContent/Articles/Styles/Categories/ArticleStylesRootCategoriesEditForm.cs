/*
 * A modal dialog for editing the root style categories. On load it fetches the categories from the
 * project's style manager, sorts them and shows them in a list box. New, Edit and Delete work on
 * that collection and then rebuild the list. OK passes the list box items back through
 * SetCategories. DoUpdateUI turns Edit and Delete on or off depending on whether an item is
 * selected.
 */
using System;
using System.Threading.Tasks;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Categories;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Tools;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using System.Linq;

namespace NorvoFen.Main.PageContent.Articles.Styles.Categories
{
    public class ArticleStylesRootCategoriesEditForm : DevExpressXtraFormBase
    {
        /// <summary>
        /// Collection returned by GetCategories. When it is null, the list stays empty and New and
        /// Delete do nothing to it.
        /// </summary>
        private WebStyleRootCategoryCollection _categories;
        private System.ComponentModel.IContainer components = null;
        private FormBottomPanel formBottomPanel1;
        private MySimpleButton CmdCancel;
        private MySimpleButton CmdOK;
        private MySimpleButton buttonDelete;
        private MySimpleButton buttonEdit;
        private MySimpleButton buttonNew;
        private MyListBoxControl categoriesListBox;
        private FormTopHorizontalLine formTopHorizontalLine;
        private MyFooterTablePanel tablePanel1;
        private MyFormMainContentTablePanel myFormMainContentTablePanel1;

        public ArticleStylesRootCategoriesEditForm()
        {
            InitializeComponent();
           
        }

        /// <summary>
        /// Runs only when CanDoUpdateUI allows it. Edit and Delete are enabled only while an item
        /// is selected, which the click handlers rely on.
        /// </summary>
        public override void DoUpdateUI(NorvoFen.ExtendedControls.Core.General.UIUpdating.UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);

                buttonDelete.Enabled=(categoriesListBox.SelectedItem != null);
                buttonEdit.Enabled = (categoriesListBox.SelectedItem != null);
              
            }
        }
        /// <summary>
        /// The base lists are filled first, then the categories are loaded and shown.
        /// </summary>
        protected override async Task InitiallyFillLists()
        {
            await base.InitiallyFillLists();

            
            _categories = AppHost.MainHost.Instance.Project.StyleManager.GetCategories();

            fillCategories();

        }

        /// <summary>
        /// Clears the list box, sorts the collection in place, and adds every category back. This
        /// keeps the displayed order sorted after each change, so callers run PerformUpdateUI
        /// afterwards to match the button states to the rebuilt list.
        /// </summary>
        private void fillCategories()
        {
            categoriesListBox.Items.Clear();
            if (_categories != null)
            {
                _categories.Sort();

                foreach (WebStyleRootCategory category in _categories)
                {
                    categoriesListBox.Items.Add(category);
                }
            }
        }

        /// <summary>
        /// Loads the lists before FillItemToControls and updates the buttons last. Because this
        /// handler is async void, any exception is reported through NotifyAboutException instead of
        /// escaping.
        /// </summary>
        private async void ArticleStylesRootCategoriesEditForm_Load(object sender, EventArgs e)
        {
            try
            {
                
                CenterToParent();    

                await InitiallyFillLists();
                await FillItemToControls();
                
                PerformUpdateUI();  
            }
            catch (Exception E)
            {
                AppHost.MainHost.Instance.NotifyAboutException(E);
            }

        }


        /// <summary>
        /// Writes the list box items, which mirror the sorted collection, back to the style
        /// manager. The dialog closes because the button's DialogResult is OK.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            AppHost.MainHost.Instance.Project.StyleManager.SetCategories(categoriesListBox.Items.Cast<WebStyleRootCategory>());
           

        }

        private void ArticleStylesRootCategoriesEditForm_FormClosing(object sender, FormClosingEventArgs e)
        {
           
          
        }

        private void categoriesListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            PerformUpdateUI();
        }

        /// <summary>
        /// Refreshes the button states first so that Edit.Enabled reflects the current selection. A
        /// double-click on empty space therefore does not start an edit.
        /// </summary>
        private void categoriesListBox_DoubleClick(object sender, EventArgs e)
        {
            PerformUpdateUI();
            if (buttonEdit.Enabled)
            {
                buttonEdit.PerformClick();
            }
        }

        /// <summary>
        /// The new category is added only if the sub-dialog returns OK. If the collection is null,
        /// it is dropped.
        /// </summary>
        private void buttonNew_Click(object sender, EventArgs e)
        {
            WebStyleRootCategory category = new WebStyleRootCategory();

            using (ArticleStyleRootCategoryEditForm form = new ArticleStyleRootCategoryEditForm())
            {
                form.Initialize(category);
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    _categories?.Add(category);
                    fillCategories();
                    PerformUpdateUI();
                }
            }
        }

        /// <summary>
        /// Passes the selected object itself to the sub-dialog. After OK, the list is rebuilt so
        /// the changed entry takes its sorted place.
        /// </summary>
        private void buttonEdit_Click(object sender, EventArgs e)
        {
            WebStyleRootCategory category = (WebStyleRootCategory)categoriesListBox.SelectedItem;

            using (ArticleStyleRootCategoryEditForm form = new ArticleStyleRootCategoryEditForm())
            {
                form.Initialize(category);
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    fillCategories();
                    PerformUpdateUI();
                }

            }

        }

        /// <summary>
        /// Removes the selected category, then rebuilds the list and refreshes the buttons.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            _categories?.Remove((WebStyleRootCategory)categoriesListBox.SelectedItem);
            fillCategories();
            PerformUpdateUI();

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
        /// The list box spans four rows on the left, with New, Edit and Delete stacked in the right
        /// column. OK and Cancel sit in the footer, and Enter and Escape map to them.
        /// </summary>
        private void InitializeComponent()
        {
            this.formBottomPanel1 = new FormBottomPanel();
            this.tablePanel1 = new MyFooterTablePanel();
            this.CmdCancel = new MySimpleButton();
            this.CmdOK = new MySimpleButton();
            this.categoriesListBox = new MyListBoxControl();
            this.buttonDelete = new MySimpleButton();
            this.buttonEdit = new MySimpleButton();
            this.buttonNew = new MySimpleButton();
            this.formTopHorizontalLine = new FormTopHorizontalLine();
            this.myFormMainContentTablePanel1 = new MyFormMainContentTablePanel();
            this.formBottomPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.categoriesListBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myFormMainContentTablePanel1)).BeginInit();
            this.myFormMainContentTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // formBottomPanel1
            // 
            this.formBottomPanel1.Controls.Add(this.tablePanel1);
            this.formBottomPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 13F);
            this.formBottomPanel1.Location = new System.Drawing.Point(0, 248);
            this.formBottomPanel1.Name = "formBottomPanel1";
            this.formBottomPanel1.Size = new System.Drawing.Size(333, 44);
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
            this.tablePanel1.Size = new System.Drawing.Size(303, 26);
            this.tablePanel1.TabIndex = 0;
            // 
            // CmdCancel
            // 
            this.CmdCancel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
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
            this.CmdCancel.Location = new System.Drawing.Point(210, 0);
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
            this.CmdOK.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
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
            this.CmdOK.Location = new System.Drawing.Point(112, 0);
            this.CmdOK.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.CmdOK.Name = "CmdOK";
            this.tablePanel1.SetRow(this.CmdOK, 0);
            this.CmdOK.Size = new System.Drawing.Size(93, 26);
            this.CmdOK.TabIndex = 0;
            this.CmdOK.Text = "OK";
            this.CmdOK.WantDrawFocusRectangle = true;
            this.CmdOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // categoriesListBox
            // 
            this.categoriesListBox.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.categoriesListBox.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.categoriesListBox.Appearance.Options.UseFont = true;
            this.categoriesListBox.Appearance.Options.UseForeColor = true;
            this.categoriesListBox.AppearanceHighlight.BackColor = System.Drawing.Color.FromArgb(220, 233, 242);
            this.categoriesListBox.AppearanceHighlight.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.categoriesListBox.AppearanceHighlight.Options.UseBackColor = true;
            this.categoriesListBox.AppearanceHighlight.Options.UseForeColor = true;
            this.categoriesListBox.AppearanceSelected.BackColor = System.Drawing.Color.FromArgb(220, 233, 242);
            this.categoriesListBox.AppearanceSelected.Options.UseBackColor = true;
            this.myFormMainContentTablePanel1.SetColumn(this.categoriesListBox, 0);
            this.categoriesListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.categoriesListBox.Location = new System.Drawing.Point(16, 16);
            this.categoriesListBox.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.categoriesListBox.Name = "categoriesListBox";
            this.myFormMainContentTablePanel1.SetRow(this.categoriesListBox, 0);
            this.myFormMainContentTablePanel1.SetRowSpan(this.categoriesListBox, 4);
            this.categoriesListBox.Size = new System.Drawing.Size(203, 215);
            this.categoriesListBox.TabIndex = 0;
            this.categoriesListBox.WantDisabledBorder = false;
            this.categoriesListBox.SelectedIndexChanged += new System.EventHandler(this.categoriesListBox_SelectedIndexChanged);
            this.categoriesListBox.DoubleClick += new System.EventHandler(this.categoriesListBox_DoubleClick);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDelete.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.buttonDelete.Appearance.Options.UseFont = true;
            this.buttonDelete.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.buttonDelete.AppearanceDisabled.Options.UseForeColor = true;
            this.myFormMainContentTablePanel1.SetColumn(this.buttonDelete, 1);
            this.buttonDelete.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonDelete.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonDelete.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonDelete.Location = new System.Drawing.Point(224, 82);
            this.buttonDelete.Margin = new System.Windows.Forms.Padding(0, 0, 0, 7);
            this.buttonDelete.Name = "buttonDelete";
            this.myFormMainContentTablePanel1.SetRow(this.buttonDelete, 2);
            this.buttonDelete.Size = new System.Drawing.Size(93, 26);
            this.buttonDelete.TabIndex = 3;
            this.buttonDelete.Text = "LÖSCHEN";
            this.buttonDelete.WantDrawFocusRectangle = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonEdit
            // 
            this.buttonEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonEdit.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.buttonEdit.Appearance.Options.UseFont = true;
            this.buttonEdit.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.buttonEdit.AppearanceDisabled.Options.UseForeColor = true;
            this.myFormMainContentTablePanel1.SetColumn(this.buttonEdit, 1);
            this.buttonEdit.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonEdit.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonEdit.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonEdit.Location = new System.Drawing.Point(224, 49);
            this.buttonEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 7);
            this.buttonEdit.Name = "buttonEdit";
            this.myFormMainContentTablePanel1.SetRow(this.buttonEdit, 1);
            this.buttonEdit.Size = new System.Drawing.Size(93, 26);
            this.buttonEdit.TabIndex = 2;
            this.buttonEdit.Text = "BEARBEITEN";
            this.buttonEdit.WantDrawFocusRectangle = true;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // buttonNew
            // 
            this.buttonNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNew.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.buttonNew.Appearance.Options.UseFont = true;
            this.buttonNew.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.buttonNew.AppearanceDisabled.Options.UseForeColor = true;
            this.myFormMainContentTablePanel1.SetColumn(this.buttonNew, 1);
            this.buttonNew.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonNew.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonNew.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonNew.Location = new System.Drawing.Point(224, 16);
            this.buttonNew.Margin = new System.Windows.Forms.Padding(0, 0, 0, 7);
            this.buttonNew.Name = "buttonNew";
            this.myFormMainContentTablePanel1.SetRow(this.buttonNew, 0);
            this.buttonNew.Size = new System.Drawing.Size(93, 26);
            this.buttonNew.TabIndex = 1;
            this.buttonNew.Text = "NEU";
            this.buttonNew.WantDrawFocusRectangle = true;
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            // 
            // formTopHorizontalLine
            // 
            this.formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F);
            this.formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
            this.formTopHorizontalLine.Name = "formTopHorizontalLine";
            this.formTopHorizontalLine.Size = new System.Drawing.Size(333, 1);
            this.formTopHorizontalLine.TabIndex = 3;
            // 
            // myFormMainContentTablePanel1
            // 
            this.myFormMainContentTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F)});
            this.myFormMainContentTablePanel1.Controls.Add(this.categoriesListBox);
            this.myFormMainContentTablePanel1.Controls.Add(this.buttonNew);
            this.myFormMainContentTablePanel1.Controls.Add(this.buttonDelete);
            this.myFormMainContentTablePanel1.Controls.Add(this.buttonEdit);
            this.myFormMainContentTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myFormMainContentTablePanel1.Location = new System.Drawing.Point(0, 1);
            this.myFormMainContentTablePanel1.Name = "myFormMainContentTablePanel1";
            this.myFormMainContentTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myFormMainContentTablePanel1.Size = new System.Drawing.Size(333, 247);
            this.myFormMainContentTablePanel1.TabIndex = 0;
            // 
            // ArticleStylesRootCategoriesEditForm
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
            this.ClientSize = new System.Drawing.Size(333, 292);
            this.Controls.Add(this.myFormMainContentTablePanel1);
            this.Controls.Add(this.formBottomPanel1);
            this.Controls.Add(this.formTopHorizontalLine);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ArticleStylesRootCategoriesEditForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Hauptkategorien";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ArticleStylesRootCategoriesEditForm_FormClosing);
            this.Load += new System.EventHandler(this.ArticleStylesRootCategoriesEditForm_Load);
            this.formBottomPanel1.ResumeLayout(false);
            this.formBottomPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.categoriesListBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myFormMainContentTablePanel1)).EndInit();
            this.myFormMainContentTablePanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
