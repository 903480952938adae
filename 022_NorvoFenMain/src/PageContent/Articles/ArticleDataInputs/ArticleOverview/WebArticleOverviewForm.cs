/*
 * Dialog for editing an article overview's filter, sorting and SQL settings, each held in its own
 * content control on a tab chosen from a side list. SetValues and GetValues pass the value
 * dictionary to the three controls in turn. GetValues then builds filter and sort code from the
 * written values and FieldDef and stores it under keys prefixed with the field's name. Initialize
 * must set FieldDef before GetValues runs. On Load the form fills its lists once, loads the item
 * into the controls and refreshes the UI, and a NeedUpdateUI request from any content control
 * refreshes the whole form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Layout;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomGroup;
using NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.ArrowImage;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeGui.MiscControls;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.ArticleOverview
{
    public class WebArticleOverviewForm : DevExpressXtraFormBase, IGetSetValueArray
    {
        /// <summary>
        /// Lets InitiallyFillLists run its body only once, whether Initialize or Load calls it
        /// first.
        /// </summary>
        private bool _listsInitiallyFilled;
        private IContainer components;
        private MySimpleButton buttonOK;
        private MySimpleButton buttonCancel;
        private MyHelperXtraTabControl xtraTabControl1;
        private MyHelperXtraTabPage xtraTabPage1;
        private MyHelperXtraTabPage xtraTabPage2;
        private MyHelperXtraTabPage xtraTabPage3;
        private FormBottomPanel formBottomPanel1;
        private MyArrowImageListBoxWithPaddingControl pageConfigurationTabPageSelectorControl;
        private MyGroupControlForArrowDialogs myGroupControl1;
        private MyGroupControlForArrowDialogs myGroupControl2;
        private FormTopHorizontalLine formTopHorizontalLine;
        private MyGroupControlForArrowDialogs groupControl2;
        private WebArticleOverviewFilterContentControl filterContent;
        private WebArticleOverviewSortingContentControl sortingContent;
        private WebArticleOverviewSqlContentControl sqlContent;
        private MyFooterTablePanel tablePanel1;

        public WebArticleOverviewForm()
        {
            InitializeComponent();

            // In design mode the constructor stops after building the layout, so the content
            // controls are neither wired nor initialized.
            if (DesignModeHelper.IsDesignMode) return;

            // A refresh request from any tab goes to the form's PerformUpdateUI, which reaches
            // DoUpdateUI and refreshes all three controls, not just the one that asked.
            filterContent.NeedUpdateUI += (a, b) => PerformUpdateUI();
            sortingContent.NeedUpdateUI += (a, b) => PerformUpdateUI();
            sqlContent.NeedUpdateUI += (a, b) => PerformUpdateUI();

            filterContent.Initialize(this);
            sortingContent.Initialize(this);
            sqlContent.Initialize(this);
        }

        /// <summary>
        /// Only Initialize sets this. GetValues reads it for the calculator and the key prefix.
        /// </summary>
        public WebStyleFieldDefinitionWebArticleOverview FieldDef { get; private set; }

        #region IGetSetValues Members

        public void SetValues(NorvoFen.CommonInterfaces.StringObjectDictionary valuesToReadFrom)
        {
            filterContent.SetValues(valuesToReadFrom);
            sortingContent.SetValues(valuesToReadFrom);
            sqlContent.SetValues(valuesToReadFrom);
        }

        public void GetValues(NorvoFen.CommonInterfaces.StringObjectDictionary valuesToWriteTo)
        {
            filterContent.GetValues(valuesToWriteTo);
            sortingContent.GetValues(valuesToWriteTo);
            sqlContent.GetValues(valuesToWriteTo);

            // The calculator gets the dictionary the three controls have just written, so the
            // generated code matches what the controls currently hold.
            var calc = new WebArticleOverviewFilterCalculator(
                MainHost.Instance.Project, FieldDef, valuesToWriteTo);
            // A field named "X" gives the keys "XFilter" and "XSort". With a null FieldDef the
            // prefix is null, and concatenation yields plain "Filter" and "Sort".
            var prefix = ((WebStyleFieldDefinitionBase)FieldDef)?.Name;
            valuesToWriteTo[prefix + "Filter"] = calc.GetSqlFilterCode(null);
            valuesToWriteTo[prefix + "Sort"] = calc.GetSqlSortCode();
        }

        #endregion

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            // The child controls are refreshed only when the controller allows this update,
            // together with the base refresh.
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);

                filterContent.PerformUpdateUI();
                sortingContent.PerformUpdateUI();
                sqlContent.PerformUpdateUI();
            }
        }

        protected override async Task InitiallyFillLists()
        {
            // The flag is set before the first await, so a second call made while the base fill is
            // still pending returns at once instead of filling twice.
            if (_listsInitiallyFilled) return;
            _listsInitiallyFilled = true;

            await base.InitiallyFillLists();

            filterContent.InitiallyFillLists();
            sortingContent.InitiallyFillLists();
            sqlContent.InitiallyFillLists();
        }

        public async Task Initialize(WebStyleFieldDefinitionWebArticleOverview fieldDef)
        {
            FieldDef = fieldDef;
            // When Initialize runs before the form loads, the later call from Load finds the flag
            // set and skips the fill.
            await InitiallyFillLists();
        }

        private async void ArticleOverviewForm_Load(object sender, EventArgs e)
        {
            // Nothing awaits this async void handler, so every exception must be caught and
            // reported here.
            try
            {
                if (DesignModeHelper.IsDesignMode) return;

                CenterToParent();

                // Binding happens before the lists are filled and the item is loaded.
                pageConfigurationTabPageSelectorControl.EffectiveListBox.BindToTabControl(xtraTabControl1);

                await InitiallyFillLists();
                await FillItemToControls();

                PerformUpdateUI();
            }
            catch (Exception ex)
            {
                MainHost.Instance.NotifyAboutException(ex);
            }
        }

        private void ArticleOverviewForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private async void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The saved value is the result the button click produced. Holding the form at
                // None keeps the dialog open while FillControlsToItem is awaited, and restoring
                // the saved value afterwards lets it close.
                var before = DialogResult;
                DialogResult = DialogResult.None;

                try
                {
                    await FillControlsToItem();
                    DialogResult = before;
                }
                catch (ValidationException)
                {
                    // On a validation failure the dialog stays open. Any other exception also
                    // skips the restore above, so the result stays None.
                    DialogResult = DialogResult.None;
                    throw;
                }
            }
            catch (Exception ex)
            {
                MainHost.Instance.NotifyAboutException(ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            buttonOK = new MySimpleButton();
            buttonCancel = new MySimpleButton();
            pageConfigurationTabPageSelectorControl = new MyArrowImageListBoxWithPaddingControl();
            xtraTabControl1 = new MyHelperXtraTabControl();
            xtraTabPage1 = new MyHelperXtraTabPage();
            groupControl2 = new MyGroupControlForArrowDialogs();
            filterContent = new WebArticleOverviewFilterContentControl();
            xtraTabPage2 = new MyHelperXtraTabPage();
            myGroupControl1 = new MyGroupControlForArrowDialogs();
            sortingContent = new WebArticleOverviewSortingContentControl();
            xtraTabPage3 = new MyHelperXtraTabPage();
            myGroupControl2 = new MyGroupControlForArrowDialogs();
            sqlContent = new WebArticleOverviewSqlContentControl();
            formBottomPanel1 = new FormBottomPanel();
            formTopHorizontalLine = new FormTopHorizontalLine();
            tablePanel1 = new MyFooterTablePanel();
            ((ISupportInitialize)pageConfigurationTabPageSelectorControl).BeginInit();
            ((ISupportInitialize)xtraTabControl1).BeginInit();
            xtraTabControl1.SuspendLayout();
            xtraTabPage1.SuspendLayout();
            ((ISupportInitialize)groupControl2).BeginInit();
            groupControl2.SuspendLayout();
            xtraTabPage2.SuspendLayout();
            ((ISupportInitialize)myGroupControl1).BeginInit();
            myGroupControl1.SuspendLayout();
            xtraTabPage3.SuspendLayout();
            ((ISupportInitialize)myGroupControl2).BeginInit();
            myGroupControl2.SuspendLayout();
            formBottomPanel1.SuspendLayout();
            ((ISupportInitialize)tablePanel1).BeginInit();
            tablePanel1.SuspendLayout();
            SuspendLayout();
            // 
            // buttonOK
            // 
            buttonOK.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            buttonOK.Appearance.Options.UseFont = true;
            buttonOK.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            buttonOK.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel1.SetColumn(buttonOK, 1);
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Dock = DockStyle.Fill;
            buttonOK.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
            buttonOK.InternalCaptionOffset = new Point(0, 0);
            buttonOK.InternalImageOffset = new Point(0, 0);
            buttonOK.Location = new Point(390, 0);
            buttonOK.Margin = new Padding(0, 0, 5, 0);
            buttonOK.Name = "buttonOK";
            tablePanel1.SetRow(buttonOK, 0);
            buttonOK.Size = new Size(93, 26);
            buttonOK.TabIndex = 0;
            buttonOK.Text = "OK";
            buttonOK.WantDrawFocusRectangle = true;
            buttonOK.Click += buttonOK_Click;
            // 
            // buttonCancel
            // 
            buttonCancel.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            buttonCancel.Appearance.Options.UseFont = true;
            buttonCancel.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel1.SetColumn(buttonCancel, 2);
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Dock = DockStyle.Fill;
            buttonCancel.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
            buttonCancel.InternalCaptionOffset = new Point(0, 0);
            buttonCancel.InternalImageOffset = new Point(0, 0);
            buttonCancel.Location = new Point(488, 0);
            buttonCancel.Margin = new Padding(0);
            buttonCancel.Name = "buttonCancel";
            tablePanel1.SetRow(buttonCancel, 0);
            buttonCancel.Size = new Size(93, 26);
            buttonCancel.TabIndex = 1;
            buttonCancel.Text = "ABBRECHEN";
            buttonCancel.WantDrawFocusRectangle = true;
            // 
            // pageConfigurationTabPageSelectorControl
            // 
            pageConfigurationTabPageSelectorControl.Dock = DockStyle.Left;
            pageConfigurationTabPageSelectorControl.Location = new Point(0, 1);
            pageConfigurationTabPageSelectorControl.Margin = new Padding(3, 3, 3, 9);
            pageConfigurationTabPageSelectorControl.Name = "pageConfigurationTabPageSelectorControl";
            pageConfigurationTabPageSelectorControl.Size = new Size(149, 444);
            pageConfigurationTabPageSelectorControl.TabIndex = 0;
            // 
            // xtraTabControl1
            // 
            xtraTabControl1.Dock = DockStyle.Fill;
            xtraTabControl1.Location = new Point(149, 1);
            xtraTabControl1.Name = "xtraTabControl1";
            xtraTabControl1.SelectedTabPage = xtraTabPage1;
            xtraTabControl1.Size = new Size(462, 444);
            xtraTabControl1.TabIndex = 0;
            xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { xtraTabPage1, xtraTabPage2, xtraTabPage3 });
            // 
            // xtraTabPage1
            // 
            xtraTabPage1.Appearance.PageClient.BackColor = Color.FromArgb(235, 236, 239);
            xtraTabPage1.Appearance.PageClient.Options.UseBackColor = true;
            xtraTabPage1.Controls.Add(groupControl2);
            xtraTabPage1.Margin = new Padding(0);
            xtraTabPage1.Name = "xtraTabPage1";
            xtraTabPage1.Size = new Size(460, 419);
            xtraTabPage1.Text = "Filter";
            // 
            // groupControl2
            // 
            groupControl2.Controls.Add(filterContent);
            groupControl2.Dock = DockStyle.Fill;
            groupControl2.Location = new Point(0, 0);
            groupControl2.Name = "groupControl2";
            groupControl2.Size = new Size(460, 419);
            groupControl2.TabIndex = 0;
            groupControl2.Text = "Filter";
            // 
            // filterContent
            // 
            filterContent.Appearance.BackColor = Color.Transparent;
            filterContent.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            filterContent.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            filterContent.Appearance.Options.UseBackColor = true;
            filterContent.Appearance.Options.UseFont = true;
            filterContent.Appearance.Options.UseForeColor = true;
            filterContent.AutoScrollPositionX = 0;
            filterContent.AutoScrollPositionY = 0;
            filterContent.Dock = DockStyle.Fill;
            filterContent.Location = new Point(40, 40);
            filterContent.Name = "filterContent";
            filterContent.Size = new Size(379, 338);
            filterContent.TabIndex = 13;
            // 
            // xtraTabPage2
            // 
            xtraTabPage2.Appearance.PageClient.BackColor = Color.FromArgb(235, 236, 239);
            xtraTabPage2.Appearance.PageClient.Options.UseBackColor = true;
            xtraTabPage2.Controls.Add(myGroupControl1);
            xtraTabPage2.Margin = new Padding(0);
            xtraTabPage2.Name = "xtraTabPage2";
            xtraTabPage2.Size = new Size(460, 419);
            xtraTabPage2.Text = "Sortierung";
            // 
            // myGroupControl1
            // 
            myGroupControl1.Controls.Add(sortingContent);
            myGroupControl1.Dock = DockStyle.Fill;
            myGroupControl1.Location = new Point(0, 0);
            myGroupControl1.Name = "myGroupControl1";
            myGroupControl1.Size = new Size(460, 419);
            myGroupControl1.TabIndex = 3;
            myGroupControl1.Text = "Sortierung";
            // 
            // sortingContent
            // 
            sortingContent.Appearance.BackColor = Color.Transparent;
            sortingContent.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            sortingContent.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            sortingContent.Appearance.Options.UseBackColor = true;
            sortingContent.Appearance.Options.UseFont = true;
            sortingContent.Appearance.Options.UseForeColor = true;
            sortingContent.AutoScrollPositionX = 0;
            sortingContent.AutoScrollPositionY = 0;
            sortingContent.Dock = DockStyle.Fill;
            sortingContent.Location = new Point(40, 40);
            sortingContent.Name = "sortingContent";
            sortingContent.Size = new Size(379, 338);
            sortingContent.TabIndex = 2;
            // 
            // xtraTabPage3
            // 
            xtraTabPage3.Appearance.PageClient.BackColor = Color.FromArgb(235, 236, 239);
            xtraTabPage3.Appearance.PageClient.Options.UseBackColor = true;
            xtraTabPage3.Controls.Add(myGroupControl2);
            xtraTabPage3.Margin = new Padding(0);
            xtraTabPage3.Name = "xtraTabPage3";
            xtraTabPage3.Size = new Size(460, 419);
            xtraTabPage3.Tag = "";
            xtraTabPage3.Text = "SQL";
            // 
            // myGroupControl2
            // 
            myGroupControl2.Controls.Add(sqlContent);
            myGroupControl2.Dock = DockStyle.Fill;
            myGroupControl2.Location = new Point(0, 0);
            myGroupControl2.Name = "myGroupControl2";
            myGroupControl2.Size = new Size(460, 419);
            myGroupControl2.TabIndex = 3;
            myGroupControl2.Text = "SQL";
            // 
            // sqlContent
            // 
            sqlContent.Appearance.BackColor = Color.Transparent;
            sqlContent.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            sqlContent.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            sqlContent.Appearance.Options.UseBackColor = true;
            sqlContent.Appearance.Options.UseFont = true;
            sqlContent.Appearance.Options.UseForeColor = true;
            sqlContent.AutoScrollPositionX = 0;
            sqlContent.AutoScrollPositionY = 0;
            sqlContent.Dock = DockStyle.Fill;
            sqlContent.Location = new Point(40, 40);
            sqlContent.Name = "sqlContent";
            sqlContent.Size = new Size(379, 338);
            sqlContent.TabIndex = 5;
            // 
            // formBottomPanel1
            // 
            formBottomPanel1.Controls.Add(tablePanel1);
            formBottomPanel1.Dock = DockStyle.Bottom;
            formBottomPanel1.Font = new Font("Segoe UI", 13F, FontStyle.Regular, GraphicsUnit.Point);
            formBottomPanel1.Location = new Point(0, 445);
            formBottomPanel1.Name = "formBottomPanel1";
            formBottomPanel1.Size = new Size(611, 44);
            formBottomPanel1.TabIndex = 1;
            // 
            // formTopHorizontalLine
            // 
            formTopHorizontalLine.Dock = DockStyle.Top;
            formTopHorizontalLine.Font = new Font("Segoe UI Semibold", 13F, FontStyle.Regular, GraphicsUnit.Point);
            formTopHorizontalLine.Location = new Point(0, 0);
            formTopHorizontalLine.Name = "formTopHorizontalLine";
            formTopHorizontalLine.Size = new Size(611, 1);
            formTopHorizontalLine.TabIndex = 3;
            // 
            // tablePanel1
            // 
            tablePanel1.Appearance.BackColor = Color.Transparent;
            tablePanel1.Appearance.Options.UseBackColor = true;
            tablePanel1.AutoSize = false;
            tablePanel1.Columns.AddRange(new[]
            {
                new TablePanelColumn(TablePanelEntityStyle.Relative, 100F),
                new TablePanelColumn(TablePanelEntityStyle.Absolute, 98F),
                new TablePanelColumn(TablePanelEntityStyle.Absolute, 93F)
            });
            tablePanel1.Controls.Add(buttonOK);
            tablePanel1.Controls.Add(buttonCancel);
            tablePanel1.Dock = DockStyle.Fill;
            tablePanel1.Location = new Point(15, 9);
            tablePanel1.Name = "tablePanel1";
            tablePanel1.Rows.AddRange(new[]
            {
                new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
                new TablePanelRow(TablePanelEntityStyle.Relative, 100F)
            });
            tablePanel1.Size = new Size(581, 26);
            tablePanel1.TabIndex = 0;
            // 
            // WebArticleOverviewForm
            // 
            AcceptButton = buttonOK;
            Appearance.BackColor = Color.FromArgb(250, 250, 250);
            Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new Size(611, 489);
            Controls.Add(xtraTabControl1);
            Controls.Add(pageConfigurationTabPageSelectorControl);
            Controls.Add(formBottomPanel1);
            Controls.Add(formTopHorizontalLine);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new Size(501, 473);
            Name = "WebArticleOverviewForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Filtern";
            FormClosing += ArticleOverviewForm_FormClosing;
            Load += ArticleOverviewForm_Load;
            ((ISupportInitialize)pageConfigurationTabPageSelectorControl).EndInit();
            ((ISupportInitialize)xtraTabControl1).EndInit();
            xtraTabControl1.ResumeLayout(false);
            xtraTabPage1.ResumeLayout(false);
            ((ISupportInitialize)groupControl2).EndInit();
            groupControl2.ResumeLayout(false);
            xtraTabPage2.ResumeLayout(false);
            ((ISupportInitialize)myGroupControl1).EndInit();
            myGroupControl1.ResumeLayout(false);
            xtraTabPage3.ResumeLayout(false);
            ((ISupportInitialize)myGroupControl2).EndInit();
            myGroupControl2.ResumeLayout(false);
            formBottomPanel1.ResumeLayout(false);
            formBottomPanel1.PerformLayout();
            ((ISupportInitialize)tablePanel1).EndInit();
            tablePanel1.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Pairs a web page with a deep flag and exposes display text for both. Page must be
        /// non-null, because PageName and Path read it directly.
        /// </summary>
        internal sealed class Wrapper
        {
            public Wrapper(WebPage page, bool deep)
            {
                Page = page;
                Deep = deep;
            }

            public WebPage Page { get; }

            public bool Deep { get; }

            /// <summary>
            /// Shows the yes text only when Deep is true; otherwise the column is empty.
            /// </summary>
            public string DeepName => Deep ? Resources.Str_Yes : string.Empty;

            public string PageName => Page.Name;

            public string Path => Page.TreePath;
        }
    }
}
