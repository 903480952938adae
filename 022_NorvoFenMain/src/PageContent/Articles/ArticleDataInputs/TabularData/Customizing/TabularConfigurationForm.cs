/*
 * Provides a modal dialog that edits one tabular-data field's settings, held in a caller-owned
 * StringObjectDictionary under a field name. The caller first calls SetInformation to load the
 * dictionary into three editors on separate tabs: columns, simple styles and full HTML attributes.
 * After the dialog closes, the caller calls GetInformation to write the editors back. Two
 * ChangedByUser handlers keep the two style editors in step through that same dictionary.
 * DoUpdateUI sets the OK button's enabled state from the columns editor's validity check, and
 * re-runs whenever that editor raises NeedUpdatUI.
 */
namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.TabularData.Customizing
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.Utils.Layout;
    using DevExpress.XtraEditors;
    using DevExpress.XtraTab;
    using NorvoFen.CommonInterfaces;
    using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
    using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
    using NorvoFen.ExtendedControls.Core.Skinning.CustomGroup;
    using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
    using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
    using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
    using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
    using ZetaShortPaths;
    using NorvoFen.Main.Tools;
    using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
    using NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.ArrowImage;
    using NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl;
    using NorvoFen.ExtendedControls.Core.General.UIUpdating;

    public class TabularConfigurationForm : DevExpressXtraFormBase
    {
        private IContainer      components = null;
        private MySimpleButton  buttonCancel;
        private MySimpleButton  buttonOK;
        private TabularDataColumnsEditUserControl tabularDataColumnsEditControl;
        private FormBottomPanel formBottomPanel1;
        private MyArrowImageListBoxWithPaddingControl selectorControl;
        private MyHelperXtraTabControl tabControl;
        private MyHelperXtraTabPage columnsTabPage;
        private MyGroupControlForArrowDialogs columnsGroupControl;
        private MyHelperXtraTabPage stylesTabPage;
        private MyGroupControlForArrowDialogs stylesGroupControl;
        private MyHelperXtraTabPage htmlTabPage;
        private MyGroupControlForArrowDialogs htmlGroupControl;
        private TabularDataStylesFullEditUserControl tabularDataStylesFullEditUserControl1;
        private TabularDataStylesSimpleEditUserControl tabularDataStylesSimpleEditUserControl1;
        private FormTopHorizontalLine formTopHorizontalLine;
        private MyFooterTablePanel tablePanel1;

        public TabularConfigurationForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Passes through the columns editor's own flag; this form keeps no structure state of its
        /// own.
        /// </summary>
        public bool HasChangedStructure
        {
            get
            {
                return this.tabularDataColumnsEditControl.HasChangedStructure;
            }
        }

        /// <summary>
        /// Each call attaches another pair of ChangedByUser handlers, and every handler captures
        /// the given values, fieldName and article.
        /// </summary>
        public void SetInformation(
            StringObjectDictionary values,
            string fieldName,
            WebArticle article)
        {
            // An edit in the full editor is first stored into values, and the simple editor then
            // reloads from values. The simple editor's handler does the reverse through
            // GetInformationShared, so the dictionary is the only channel between the two.
            this.tabularDataStylesFullEditUserControl1.ChangedByUser += (a, b) =>
            {
                this.tabularDataStylesFullEditUserControl1.GetInformation(values, fieldName);
                this.tabularDataStylesSimpleEditUserControl1.SetInformation(values, fieldName, article, true);
            };

            this.tabularDataStylesSimpleEditUserControl1.ChangedByUser += (a, b) =>
            {
                this.tabularDataStylesSimpleEditUserControl1.GetInformationShared(values, fieldName);
                this.tabularDataStylesFullEditUserControl1.SetInformation(values, fieldName, article);
            };

            this.tabularDataColumnsEditControl.SetInformation(values, fieldName);
            this.tabularDataStylesFullEditUserControl1.SetInformation(values, fieldName, article);
            this.tabularDataStylesSimpleEditUserControl1.SetInformation(values, fieldName, article, false);

            // A null ArticleStyle makes the lookup yield null, which leaves all three tabs in
            // place. The first definition whose name matches fieldName wins. If that match is not
            // a WebStyleFieldDefinitionTabularData, the cast throws InvalidCastException.
            var articleStyle = article.ArticleStyle;

            var fieldDefinition = (WebStyleFieldDefinitionTabularData)articleStyle?.FieldDefinitions
                .GetAllFlat()
                .FirstOrDefault(fd => fd.Name.EqualsNoCase(fieldName))
                !;

            // Each tab is removed on its own flag. For example, with ColumnStructureEditorVisible
            // false and the other two flags true, only the styles and HTML tabs remain.
            if (fieldDefinition != null &&
                !fieldDefinition.ColumnStructureEditorVisible)
            {
                this.tabControl.TabPages.Remove(this.columnsTabPage);
            }

            if (fieldDefinition != null &&
                !fieldDefinition.TableStylesEditorVisible)
            {
                this.tabControl.TabPages.Remove(this.stylesTabPage);
            }

            if (fieldDefinition != null &&
                !fieldDefinition.TableHtmlAttributesEditorVisible)
            {
                this.tabControl.TabPages.Remove(this.htmlTabPage);
            }
        }

        /// <summary>
        /// Writes every editor into values, including editors whose tabs SetInformation removed.
        /// The simple editor uses GetInformationUnique here, not the GetInformationShared call used
        /// by the sync handler.
        /// </summary>
        public void GetInformation(StringObjectDictionary values, string fieldName)
        {
            this.tabularDataColumnsEditControl.GetInformation(
                values,
                fieldName,
                true);

            this.tabularDataStylesFullEditUserControl1.GetInformation(values, fieldName);
            this.tabularDataStylesSimpleEditUserControl1.GetInformationUnique(values, fieldName);
        }

        /// <summary>
        /// The selector list is bound at load time. If SetInformation ran before the form was
        /// shown, the list is built from only the tab pages left after removal.
        /// </summary>
        private void TabularDataColumnsEditForm_Load(object? sender, EventArgs e)
        {
            this.CenterToParent();
            this.PerformUpdateUI();
            this.ConnectTabControlInitializingEvents(tabControl);
            this.selectorControl.EffectiveListBox.BindToTabControl(this.tabControl);
        }

        /// <summary>
        /// When CanDoUpdateUI refuses for this form's UuiController, neither the base update nor
        /// the OK state change runs.
        /// </summary>
        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(this.UuiController))
            {
                base.DoUpdateUI(information);
                this.buttonOK.Enabled = this.tabularDataColumnsEditControl.IsValidToStore();
            }
        }

        /// <summary>
        /// Wired up in InitializeComponent, so any change the columns editor reports re-evaluates
        /// whether OK may be pressed.
        /// </summary>
        private void tabularDataColumnsEditControl_NeedUpdatUI(object sender, EventArgs e)
        {
            this.PerformUpdateUI();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the managed path disposes the container, while base.Dispose runs on both paths.
            if (disposing && (components is not null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.formBottomPanel1 = new FormBottomPanel();
            this.buttonCancel = new MySimpleButton();
            this.buttonOK = new MySimpleButton();
            this.tabularDataColumnsEditControl = new TabularDataColumnsEditUserControl();
            this.selectorControl = new MyArrowImageListBoxWithPaddingControl();
            this.tabControl = new MyHelperXtraTabControl();
            this.columnsTabPage = new MyHelperXtraTabPage();
            this.columnsGroupControl = new MyGroupControlForArrowDialogs();
            this.stylesTabPage = new MyHelperXtraTabPage();
            this.stylesGroupControl = new MyGroupControlForArrowDialogs();
            this.tabularDataStylesSimpleEditUserControl1 = new TabularDataStylesSimpleEditUserControl();
            this.htmlTabPage = new MyHelperXtraTabPage();
            this.htmlGroupControl = new MyGroupControlForArrowDialogs();
            this.tabularDataStylesFullEditUserControl1 = new TabularDataStylesFullEditUserControl();
            this.formTopHorizontalLine = new FormTopHorizontalLine();
            this.tablePanel1 = new MyFooterTablePanel();
            this.formBottomPanel1.SuspendLayout();
            ((ISupportInitialize)(this.selectorControl)).BeginInit();
            ((ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.columnsTabPage.SuspendLayout();
            ((ISupportInitialize)(this.columnsGroupControl)).BeginInit();
            this.columnsGroupControl.SuspendLayout();
            this.stylesTabPage.SuspendLayout();
            ((ISupportInitialize)(this.stylesGroupControl)).BeginInit();
            this.stylesGroupControl.SuspendLayout();
            this.htmlTabPage.SuspendLayout();
            ((ISupportInitialize)(this.htmlGroupControl)).BeginInit();
            this.htmlGroupControl.SuspendLayout();
            ((ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            this.SuspendLayout();
            //
            // formBottomPanel1
            //
            this.formBottomPanel1.Controls.Add(this.tablePanel1);
            this.formBottomPanel1.Dock = DockStyle.Bottom;
            this.formBottomPanel1.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.formBottomPanel1.Location = new Point(0, 495);
            this.formBottomPanel1.Name = "formBottomPanel1";
            this.formBottomPanel1.Size = new Size(734, 44);
            this.formBottomPanel1.TabIndex = 2;
            //
            // buttonCancel
            //
            this.buttonCancel.Appearance.Font = new Font("Segoe UI", 9F,
                FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.buttonCancel.Appearance.Options.UseFont = true;
            this.buttonCancel.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            this.buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.buttonCancel, 2);
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonCancel.ImageOptions.AllowGlyphSkinning = DefaultBoolean.False;
            this.buttonCancel.InternalCaptionOffset = new Point(0, 0);
            this.buttonCancel.InternalImageOffset = new Point(0, 0);
            this.buttonCancel.Location = new Point(611, 0);
            this.buttonCancel.Margin = new Padding(0);
            this.buttonCancel.Name = "buttonCancel";
            this.tablePanel1.SetRow(this.buttonCancel, 0);
            this.buttonCancel.Size = new Size(93, 26);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "ABBRECHEN";
            this.buttonCancel.WantDrawFocusRectangle = true;
            //
            // buttonOK
            //
            this.buttonOK.Appearance.Font = new Font("Segoe UI", 9F,
                FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.buttonOK.Appearance.Options.UseFont = true;
            this.buttonOK.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            this.buttonOK.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.buttonOK, 1);
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonOK.ImageOptions.AllowGlyphSkinning = DefaultBoolean.False;
            this.buttonOK.InternalCaptionOffset = new Point(0, 0);
            this.buttonOK.InternalImageOffset = new Point(0, 0);
            this.buttonOK.Location = new Point(513, 0);
            this.buttonOK.Margin = new Padding(0, 0, 5, 0);
            this.buttonOK.Name = "buttonOK";
            this.tablePanel1.SetRow(this.buttonOK, 0);
            this.buttonOK.Size = new Size(93, 26);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.WantDrawFocusRectangle = true;
            //
            // tabularDataColumnsEditControl
            //
            this.tabularDataColumnsEditControl.Appearance.BackColor = Color.FromArgb(250, 250, 250);
            this.tabularDataColumnsEditControl.Appearance.Font = new Font("Segoe UI", 10F,
                FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tabularDataColumnsEditControl.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            this.tabularDataColumnsEditControl.Appearance.Options.UseBackColor = true;
            this.tabularDataColumnsEditControl.Appearance.Options.UseFont = true;
            this.tabularDataColumnsEditControl.Appearance.Options.UseForeColor = true;
            this.tabularDataColumnsEditControl.AutoScrollPositionX = 0;
            this.tabularDataColumnsEditControl.AutoScrollPositionY = 0;
            this.tabularDataColumnsEditControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabularDataColumnsEditControl.Location = new Point(40, 40);
            this.tabularDataColumnsEditControl.Margin = new Padding(0);
            this.tabularDataColumnsEditControl.Name = "tabularDataColumnsEditControl";
            this.tabularDataColumnsEditControl.Size = new Size(488, 399);
            this.tabularDataColumnsEditControl.TabIndex = 0;
            this.tabularDataColumnsEditControl.NeedUpdatUI += new EventHandler(
                this.tabularDataColumnsEditControl_NeedUpdatUI);
            //
            // selectorControl
            //
            this.selectorControl.Dock = DockStyle.Left;
            this.selectorControl.Location = new Point(0, 1);
            this.selectorControl.Name = "selectorControl";
            this.selectorControl.Size = new Size(163, 494);
            this.selectorControl.TabIndex = 0;
            //
            // tabControl
            //
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new Point(163, 1);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedTabPage = this.columnsTabPage;
            this.tabControl.Size = new Size(571, 494);
            this.tabControl.TabIndex = 1;
            this.tabControl.TabPages.AddRange(new XtraTabPage[] {
            this.columnsTabPage,
            this.stylesTabPage,
            this.htmlTabPage});
            //
            // columnsTabPage
            //
            this.columnsTabPage.Appearance.PageClient.BackColor = Color.FromArgb(235, 236, 239);
            this.columnsTabPage.Appearance.PageClient.Options.UseBackColor = true;
            this.columnsTabPage.Controls.Add(this.columnsGroupControl);
            this.columnsTabPage.Font = new Font("Segoe UI", 8F, FontStyle.Regular,
                GraphicsUnit.Point, ((byte)(0)));
            this.columnsTabPage.Margin = new Padding(0);
            this.columnsTabPage.Name = "columnsTabPage";
            this.columnsTabPage.Size = new Size(569, 480);
            //
            // columnsGroupControl
            //
            this.columnsGroupControl.Controls.Add(this.tabularDataColumnsEditControl);
            this.columnsGroupControl.Dock = DockStyle.Fill;
            this.columnsGroupControl.Location = new Point(0, 0);
            this.columnsGroupControl.Name = "columnsGroupControl";
            this.columnsGroupControl.Size = new Size(569, 480);
            this.columnsGroupControl.TabIndex = 0;
            this.columnsGroupControl.Text = "Spalten";
            //
            // stylesTabPage
            //
            this.stylesTabPage.Appearance.PageClient.BackColor = Color.FromArgb(235, 236, 239);
            this.stylesTabPage.Appearance.PageClient.Options.UseBackColor = true;
            this.stylesTabPage.Controls.Add(this.stylesGroupControl);
            this.stylesTabPage.Font = new Font("Segoe UI", 8F, FontStyle.Regular,
                GraphicsUnit.Point, ((byte)(0)));
            this.stylesTabPage.Margin = new Padding(0);
            this.stylesTabPage.Name = "stylesTabPage";
            this.stylesTabPage.Size = new Size(569, 480);
            //
            // stylesGroupControl
            //
            this.stylesGroupControl.Controls.Add(this.tabularDataStylesSimpleEditUserControl1);
            this.stylesGroupControl.Dock = DockStyle.Fill;
            this.stylesGroupControl.Location = new Point(0, 0);
            this.stylesGroupControl.Name = "stylesGroupControl";
            this.stylesGroupControl.Size = new Size(569, 480);
            this.stylesGroupControl.TabIndex = 0;
            this.stylesGroupControl.Text = "Stile";
            //
            // tabularDataStylesSimpleEditUserControl1
            //
            this.tabularDataStylesSimpleEditUserControl1.Appearance.BackColor = Color.FromArgb(250, 250, 250);
            this.tabularDataStylesSimpleEditUserControl1.Appearance.Font = new Font("Segoe UI", 10F,
                FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tabularDataStylesSimpleEditUserControl1.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            this.tabularDataStylesSimpleEditUserControl1.Appearance.Options.UseBackColor = true;
            this.tabularDataStylesSimpleEditUserControl1.Appearance.Options.UseFont = true;
            this.tabularDataStylesSimpleEditUserControl1.Appearance.Options.UseForeColor = true;
            this.tabularDataStylesSimpleEditUserControl1.AutoScrollPositionX = 0;
            this.tabularDataStylesSimpleEditUserControl1.AutoScrollPositionY = 0;
            this.tabularDataStylesSimpleEditUserControl1.Dock = DockStyle.Fill;
            this.tabularDataStylesSimpleEditUserControl1.Location = new Point(40, 40);
            this.tabularDataStylesSimpleEditUserControl1.Margin = new Padding(0);
            this.tabularDataStylesSimpleEditUserControl1.Name = "tabularDataStylesSimpleEditUserControl1";
            this.tabularDataStylesSimpleEditUserControl1.Size = new Size(488, 399);
            this.tabularDataStylesSimpleEditUserControl1.TabIndex = 0;
            //
            // htmlTabPage
            //
            this.htmlTabPage.Appearance.PageClient.BackColor = Color.FromArgb(250, 250, 250);
            this.htmlTabPage.Appearance.PageClient.Options.UseBackColor = true;
            this.htmlTabPage.Controls.Add(this.htmlGroupControl);
            this.htmlTabPage.Font = new Font("Segoe UI", 8F, FontStyle.Regular,
                GraphicsUnit.Point, ((byte)(0)));
            this.htmlTabPage.Margin = new Padding(0);
            this.htmlTabPage.Name = "htmlTabPage";
            this.htmlTabPage.Size = new Size(569, 480);
            //
            // htmlGroupControl
            //
            this.htmlGroupControl.Controls.Add(this.tabularDataStylesFullEditUserControl1);
            this.htmlGroupControl.Dock = DockStyle.Fill;
            this.htmlGroupControl.Location = new Point(0, 0);
            this.htmlGroupControl.Name = "htmlGroupControl";
            this.htmlGroupControl.Size = new Size(569, 480);
            this.htmlGroupControl.TabIndex = 1;
            this.htmlGroupControl.Tag = "HTML";
            this.htmlGroupControl.Text = "HTML-Attribute";
            //
            // tabularDataStylesFullEditUserControl1
            //
            this.tabularDataStylesFullEditUserControl1.Appearance.BackColor = Color.FromArgb(250, 250, 250);
            this.tabularDataStylesFullEditUserControl1.Appearance.Font = new Font("Segoe UI", 10F,
                FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tabularDataStylesFullEditUserControl1.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            this.tabularDataStylesFullEditUserControl1.Appearance.Options.UseBackColor = true;
            this.tabularDataStylesFullEditUserControl1.Appearance.Options.UseFont = true;
            this.tabularDataStylesFullEditUserControl1.Appearance.Options.UseForeColor = true;
            this.tabularDataStylesFullEditUserControl1.AutoScrollPositionX = 0;
            this.tabularDataStylesFullEditUserControl1.AutoScrollPositionY = 0;
            this.tabularDataStylesFullEditUserControl1.Dock = DockStyle.Fill;
            this.tabularDataStylesFullEditUserControl1.Location = new Point(40, 40);
            this.tabularDataStylesFullEditUserControl1.Margin = new Padding(0);
            this.tabularDataStylesFullEditUserControl1.Name = "tabularDataStylesFullEditUserControl1";
            this.tabularDataStylesFullEditUserControl1.Size = new Size(488, 399);
            this.tabularDataStylesFullEditUserControl1.TabIndex = 0;
            //
            // formTopHorizontalLine
            //
            this.formTopHorizontalLine.Dock = DockStyle.Top;
            this.formTopHorizontalLine.Font = new Font("Segoe UI Semibold", 13F, FontStyle.Regular,
                GraphicsUnit.Point, ((byte)(0)));
            this.formTopHorizontalLine.Location = new Point(0, 0);
            this.formTopHorizontalLine.Name = "formTopHorizontalLine";
            this.formTopHorizontalLine.Size = new Size(734, 1);
            this.formTopHorizontalLine.TabIndex = 3;
            //
            // tablePanel1
            //
            this.tablePanel1.Appearance.BackColor = Color.Transparent;
            this.tablePanel1.Appearance.Options.UseBackColor = true;
            this.tablePanel1.AutoSize = false;
            this.tablePanel1.Columns.AddRange(new TablePanelColumn[] {
            new TablePanelColumn(TablePanelEntityStyle.Relative, 100F),
            new TablePanelColumn(TablePanelEntityStyle.AutoSize, 98F),
            new TablePanelColumn(TablePanelEntityStyle.AutoSize, 93F)});
            this.tablePanel1.Controls.Add(this.buttonOK);
            this.tablePanel1.Controls.Add(this.buttonCancel);
            this.tablePanel1.Dock = DockStyle.Fill;
            this.tablePanel1.Location = new Point(15, 9);
            this.tablePanel1.Name = "tablePanel1";
            this.tablePanel1.Rows.AddRange(new TablePanelRow[] {
            new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
            new TablePanelRow(TablePanelEntityStyle.Relative, 100F)});
            this.tablePanel1.Size = new Size(704, 26);
            this.tablePanel1.TabIndex = 5;
            //
            // TabularConfigurationForm
            //
            this.AcceptButton = this.buttonOK;
            this.Appearance.BackColor = Color.FromArgb(250, 250, 250);
            this.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(734, 539);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.selectorControl);
            this.Controls.Add(this.formBottomPanel1);
            this.Controls.Add(this.formTopHorizontalLine);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TabularConfigurationForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Konfiguration";
            this.Load += new EventHandler(this.TabularDataColumnsEditForm_Load);
            this.formBottomPanel1.ResumeLayout(false);
            this.formBottomPanel1.PerformLayout();
            ((ISupportInitialize)(this.selectorControl)).EndInit();
            ((ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.columnsTabPage.ResumeLayout(false);
            ((ISupportInitialize)(this.columnsGroupControl)).EndInit();
            this.columnsGroupControl.ResumeLayout(false);
            this.stylesTabPage.ResumeLayout(false);
            ((ISupportInitialize)(this.stylesGroupControl)).EndInit();
            this.stylesGroupControl.ResumeLayout(false);
            this.htmlTabPage.ResumeLayout(false);
            ((ISupportInitialize)(this.htmlGroupControl)).EndInit();
            this.htmlGroupControl.ResumeLayout(false);
            ((ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
