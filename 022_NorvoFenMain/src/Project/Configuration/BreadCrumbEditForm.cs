/*
 * A modal dialog edits the project's breadcrumb settings: whether the breadcrumb is shown, the
 * text placed before it, and the separator. On load it reads the current values into the controls
 * and only then marks itself initialized, so only later user edits set NeedsRebuild. When OK is
 * clicked, the visibility flag is always saved as a global attribute. The two texts are saved
 * globally when the project has at most one folder, and onto the folder of the page given to
 * Initialize otherwise. The checkbox enables or disables the text fields through DoUpdateUI.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils.Layout;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Tools;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit;
using NorvoFen.RuntimeBusinessLogic.Webbing.Attributes;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using Zeta.VoyagerLibrary.Core.Common;

namespace NorvoFen.Main.Project.Configuration
{
    public class BreadCrumbEditForm : DevExpressXtraFormBase
    {
        /// <summary>
        /// Page whose project folder holds the breadcrumb texts when the project has more than one
        /// folder. Initialize must set it before the form loads in that case.
        /// </summary>
        private WebPage _page;
        /// <summary>
        /// Stays false while Load fills the controls, so the change events raised by that filling
        /// are not counted as user edits.
        /// </summary>
        private bool _wasInitialized;
        /// <summary>
        /// Set when the layout link is clicked; it is public so the code that showed the dialog can
        /// read it after the dialog closes.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool WantSettings { get; set; }

        private static WebProject webProject
        {
            get { return MainHost.Instance.Project; }
        }

        /// <summary>
        /// Becomes true once the user changes the checkbox or either text after loading; nothing
        /// here resets it.
        /// </summary>
        public bool NeedsRebuild { get; private set; }

        public BreadCrumbEditForm()
        {
            InitializeComponent();
        }

        private void markAsNeedRebuild()
        {
            if (!_wasInitialized)
                return;
            NeedsRebuild = true;
        }

        /// <summary>
        /// The order matters: the controls are filled before _wasInitialized turns true, then
        /// PerformUpdateUI applies the enabled state for the loaded checkbox value. Exceptions are
        /// reported here because an async void handler cannot pass them to a caller.
        /// </summary>
        private async void BreadCrumbEditForm_Load(object sender, EventArgs e)
        {
            try
            {
                CenterToParent();
                await InitiallyFillLists();
                await FillItemToControls();
                _wasInitialized = true;
                PerformUpdateUI(null);
            }
            catch (Exception exception)
            {
                MainHost.Instance.NotifyAboutException(exception);
            }
        }

        public void Initialize(WebPage page)
        {
            _page = page;
        }

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (!information.CanDoUpdateUI(UuiController))
                return;

            base.DoUpdateUI(information);

            bool enabled;
            // Unchecking the checkbox disables both text fields and both of their labels.
            beforeTextTextEdit.Enabled = enabled = (separatorTextEdit.Enabled =
                checkBoxBreadcrumbNavigationVisible.Checked);
            labelControl6.Enabled = myLabelControl1.Enabled = enabled;
        }

        protected override async System.Threading.Tasks.Task FillItemToControls()
        {
            await base.FillItemToControls();
            checkBoxBreadcrumbNavigationVisible.Checked = ConvertHelper.ToBoolean((object)webProject.AttributeManager.GetGlobalAttribute("show_breadcrumb", "", true, true, false));

            // With at most one project folder the texts come from project-wide attributes.
            // Otherwise they come from the page's folder, including inherited values; if the
            // folder is null, the fields receive null.
            if (webProject.PageManager.ProjectFolderCount() <= 1)
            {
                beforeTextTextEdit.Text = webProject.AttributeManager.GetAttributeValueByName("breadcrumb");
                separatorTextEdit.Text = webProject.AttributeManager.GetAttributeValueByName("breadcrumb_separator");
            }
            else
            {
                var folder = _page.ProjectFolder;
                beforeTextTextEdit.Text = folder?.GetInheritedAttributeValue("breadcrumb");
                separatorTextEdit.Text = folder?.GetInheritedAttributeValue("breadcrumb_separator");
            }
        }

        protected override async System.Threading.Tasks.Task FillControlsToItem()
        {
            await base.FillControlsToItem();

            const bool addToChanges = true;
            // The flag is stored as lowercase invariant text, so a checked box is saved as "true"
            // whatever the UI culture is.
            webProject.AttributeManager.SetGlobalAttribute("show_breadcrumb", checkBoxBreadcrumbNavigationVisible.Checked.ToString(CultureInfo.InvariantCulture).ToLowerInvariant(),
                null, null, addToChanges);

            // This uses the same folder-count split as FillItemToControls, so values go back where
            // they were read from. Texts are trimmed, so " > " is saved as ">".
            if (webProject.PageManager.ProjectFolderCount() <= 1)
            {
                webProject.AttributeManager.SetGlobalAttribute("breadcrumb", beforeTextTextEdit.Text.Trim(), null, null, addToChanges);
                webProject.AttributeManager.SetGlobalAttribute("breadcrumb_separator", separatorTextEdit.Text.Trim(), null, null, addToChanges);
            }
            else
            {
                var folder = _page.ProjectFolder;
                folder?.SetAttribute("breadcrumb", beforeTextTextEdit.Text.Trim(), null);
                folder?.SetAttribute("breadcrumb_separator", separatorTextEdit.Text.Trim(), null);
            }
        }

        private async void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The OK button has already set DialogResult to OK. Resetting it to None keeps the
                // form open while the save is awaited. Restoring it afterwards closes the form. If
                // saving throws, the result stays None and the dialog remains open.
                var old = DialogResult;
                DialogResult = DialogResult.None;
                await FillControlsToItem();
                DialogResult = old;
            }
            catch (Exception exception)
            {
                MainHost.Instance.NotifyAboutException(exception);
            }
        }

        private void checkBoxBreadcrumbNavigationVisible_CheckedChanged(object sender, EventArgs e)
        {
            markAsNeedRebuild();
            PerformUpdateUI(null);
        }

        /// <summary>
        /// The link acts like OK with WantSettings set, so the values are saved and the dialog
        /// closes through buttonOK_Click.
        /// </summary>
        private void myHyperLinkEdit1_OpenLink(object sender, OpenLinkEventArgs e)
        {
            e.Handled = true;
            WantSettings = true;
            CmdOK.PerformClick();
        }

        /// <summary>
        /// Any separator edit after loading marks the output for rebuild.
        /// </summary>
        private void separatorTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            markAsNeedRebuild();
        }

        private void beforeTextTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            markAsNeedRebuild();
        }

        #region VisualDesigner

        private IContainer components = null;
        private FormBottomPanel formBottomPanel1;
        private MySimpleButton CmdCancel;
        private MySimpleButton CmdOK;
        private MyCheckEdit checkBoxBreadcrumbNavigationVisible;
        private GlobalElementInfoControl globalElementInfoControl1;
        private MyHyperLinkEdit myHyperLinkEdit1;
        private MyTextEdit separatorTextEdit;
        private MyLabelControl myLabelControl1;
        private MyTextEdit beforeTextTextEdit;
        private MyLabelControl labelControl6;
        private FormTopHorizontalLine formTopHorizontalLine;
        private MyFooterTablePanel tablePanel1;
        private MyFormMainContentTablePanel myFormMainContentTablePanel1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The main table places the checkbox in row 0, the before-text in row 1, the separator in
        /// row 2 and the link in row 3. CmdOK and CmdCancel are the form's accept and cancel
        /// buttons, so Enter runs the OK save path and Escape closes the dialog without saving.
        /// </summary>
        private void InitializeComponent()
        {
            separatorTextEdit = new MyTextEdit();
            myLabelControl1 = new MyLabelControl();
            beforeTextTextEdit = new MyTextEdit();
            labelControl6 = new MyLabelControl();
            myHyperLinkEdit1 = new MyHyperLinkEdit();
            checkBoxBreadcrumbNavigationVisible = new MyCheckEdit();
            formBottomPanel1 = new FormBottomPanel();
            tablePanel1 = new MyFooterTablePanel();
            CmdOK = new MySimpleButton();
            CmdCancel = new MySimpleButton();
            globalElementInfoControl1 = new GlobalElementInfoControl();
            formTopHorizontalLine = new FormTopHorizontalLine();
            myFormMainContentTablePanel1 = new MyFormMainContentTablePanel();
            ((ISupportInitialize)separatorTextEdit).BeginInit();
            ((ISupportInitialize)separatorTextEdit.Properties).BeginInit();
            ((ISupportInitialize)beforeTextTextEdit).BeginInit();
            ((ISupportInitialize)beforeTextTextEdit.Properties).BeginInit();
            ((ISupportInitialize)myHyperLinkEdit1.Properties).BeginInit();
            ((ISupportInitialize)checkBoxBreadcrumbNavigationVisible.Properties).BeginInit();
            formBottomPanel1.SuspendLayout();
            ((ISupportInitialize)tablePanel1).BeginInit();
            tablePanel1.SuspendLayout();
            ((ISupportInitialize)myFormMainContentTablePanel1).BeginInit();
            myFormMainContentTablePanel1.SuspendLayout();
            SuspendLayout();
            // 
            // separatorTextEdit
            // 
            myFormMainContentTablePanel1.SetColumn(separatorTextEdit, 1);
            separatorTextEdit.Dock = DockStyle.Top;
            separatorTextEdit.Location = new Point(89, 84);
            separatorTextEdit.Margin = new Padding(0, 0, 0, 14);
            separatorTextEdit.Name = "separatorTextEdit";
            separatorTextEdit.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            separatorTextEdit.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            separatorTextEdit.Properties.Appearance.Options.UseFont = true;
            separatorTextEdit.Properties.Appearance.Options.UseForeColor = true;
            separatorTextEdit.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            separatorTextEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            separatorTextEdit.Properties.AutoHeight = false;
            separatorTextEdit.Properties.NullValuePrompt = null;
            separatorTextEdit.Properties.ShowNullValuePrompt = ShowNullValuePromptOptions.EditorFocused | ShowNullValuePromptOptions.EditorReadOnly | ShowNullValuePromptOptions.EmptyValue;
            myFormMainContentTablePanel1.SetRow(separatorTextEdit, 2);
            separatorTextEdit.Size = new Size(51, 30);
            separatorTextEdit.TabIndex = 4;
            separatorTextEdit.EditValueChanged += separatorTextEdit_EditValueChanged;
            // 
            // myLabelControl1
            // 
            myLabelControl1.Appearance.Font = new Font("Segoe UI", 10F);
            myLabelControl1.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            myLabelControl1.Appearance.Options.UseFont = true;
            myLabelControl1.Appearance.Options.UseForeColor = true;
            myFormMainContentTablePanel1.SetColumn(myLabelControl1, 0);
            myLabelControl1.IsGrayed = false;
            myLabelControl1.Location = new Point(16, 90);
            myLabelControl1.Name = "myLabelControl1";
            myFormMainContentTablePanel1.SetRow(myLabelControl1, 2);
            myLabelControl1.Size = new Size(61, 17);
            myLabelControl1.TabIndex = 3;
            myLabelControl1.Text = "Separator:";
            // 
            // beforeTextTextEdit
            // 
            myFormMainContentTablePanel1.SetColumn(beforeTextTextEdit, 1);
            myFormMainContentTablePanel1.SetColumnSpan(beforeTextTextEdit, 2);
            beforeTextTextEdit.Dock = DockStyle.Top;
            beforeTextTextEdit.Location = new Point(89, 47);
            beforeTextTextEdit.Name = "beforeTextTextEdit";
            beforeTextTextEdit.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            beforeTextTextEdit.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            beforeTextTextEdit.Properties.Appearance.Options.UseFont = true;
            beforeTextTextEdit.Properties.Appearance.Options.UseForeColor = true;
            beforeTextTextEdit.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            beforeTextTextEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            beforeTextTextEdit.Properties.AutoHeight = false;
            beforeTextTextEdit.Properties.NullValuePrompt = null;
            beforeTextTextEdit.Properties.ShowNullValuePrompt = ShowNullValuePromptOptions.EditorFocused | ShowNullValuePromptOptions.EditorReadOnly | ShowNullValuePromptOptions.EmptyValue;
            myFormMainContentTablePanel1.SetRow(beforeTextTextEdit, 1);
            beforeTextTextEdit.Size = new Size(302, 30);
            beforeTextTextEdit.TabIndex = 2;
            beforeTextTextEdit.EditValueChanged += beforeTextTextEdit_EditValueChanged;
            // 
            // labelControl6
            // 
            labelControl6.Appearance.Font = new Font("Segoe UI", 10F);
            labelControl6.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            labelControl6.Appearance.Options.UseFont = true;
            labelControl6.Appearance.Options.UseForeColor = true;
            myFormMainContentTablePanel1.SetColumn(labelControl6, 0);
            labelControl6.IsGrayed = false;
            labelControl6.Location = new Point(16, 53);
            labelControl6.Name = "labelControl6";
            myFormMainContentTablePanel1.SetRow(labelControl6, 1);
            labelControl6.Size = new Size(65, 17);
            labelControl6.TabIndex = 1;
            labelControl6.Text = "Text davor:";
            // 
            // myHyperLinkEdit1
            // 
            myHyperLinkEdit1.AllowAutoWidth = true;
            myHyperLinkEdit1.CausesValidation = false;
            myFormMainContentTablePanel1.SetColumn(myHyperLinkEdit1, 0);
            myFormMainContentTablePanel1.SetColumnSpan(myHyperLinkEdit1, 3);
            myHyperLinkEdit1.EditValue = "Layout-Eigenschaften anpassen";
            myHyperLinkEdit1.HoverColor = Color.Empty;
            myHyperLinkEdit1.Location = new Point(16, 128);
            myHyperLinkEdit1.Margin = new Padding(0);
            myHyperLinkEdit1.Name = "myHyperLinkEdit1";
            myHyperLinkEdit1.Properties.AllowFocused = false;
            myHyperLinkEdit1.Properties.Appearance.BackColor = Color.Transparent;
            myHyperLinkEdit1.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            myHyperLinkEdit1.Properties.Appearance.ForeColor = Color.FromArgb(0, 98, 163);
            myHyperLinkEdit1.Properties.Appearance.Options.UseBackColor = true;
            myHyperLinkEdit1.Properties.Appearance.Options.UseFont = true;
            myHyperLinkEdit1.Properties.Appearance.Options.UseForeColor = true;
            myHyperLinkEdit1.Properties.BorderStyle = BorderStyles.NoBorder;
            myHyperLinkEdit1.Properties.ReadOnly = true;
            myFormMainContentTablePanel1.SetRow(myHyperLinkEdit1, 3);
            myHyperLinkEdit1.Size = new Size(220, 22);
            myHyperLinkEdit1.TabIndex = 5;
            myHyperLinkEdit1.OpenLink += myHyperLinkEdit1_OpenLink;
            // 
            // checkBoxBreadcrumbNavigationVisible
            // 
            myFormMainContentTablePanel1.SetColumn(checkBoxBreadcrumbNavigationVisible, 0);
            myFormMainContentTablePanel1.SetColumnSpan(checkBoxBreadcrumbNavigationVisible, 3);
            checkBoxBreadcrumbNavigationVisible.Location = new Point(16, 16);
            checkBoxBreadcrumbNavigationVisible.Margin = new Padding(0, 0, 0, 14);
            checkBoxBreadcrumbNavigationVisible.Name = "checkBoxBreadcrumbNavigationVisible";
            checkBoxBreadcrumbNavigationVisible.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            checkBoxBreadcrumbNavigationVisible.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            checkBoxBreadcrumbNavigationVisible.Properties.Appearance.Options.UseFont = true;
            checkBoxBreadcrumbNavigationVisible.Properties.Appearance.Options.UseForeColor = true;
            checkBoxBreadcrumbNavigationVisible.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            checkBoxBreadcrumbNavigationVisible.Properties.AppearanceDisabled.Options.UseForeColor = true;
            checkBoxBreadcrumbNavigationVisible.Properties.AutoWidth = true;
            checkBoxBreadcrumbNavigationVisible.Properties.Caption = "Navigationspfad anzeigen (z. B. \"Home → Aktuelles\")";
            myFormMainContentTablePanel1.SetRow(checkBoxBreadcrumbNavigationVisible, 0);
            checkBoxBreadcrumbNavigationVisible.Size = new Size(330, 17);
            checkBoxBreadcrumbNavigationVisible.TabIndex = 0;
            checkBoxBreadcrumbNavigationVisible.CheckedChanged += checkBoxBreadcrumbNavigationVisible_CheckedChanged;
            // 
            // formBottomPanel1
            // 
            formBottomPanel1.Controls.Add(tablePanel1);
            formBottomPanel1.Dock = DockStyle.Bottom;
            formBottomPanel1.Font = new Font("Segoe UI", 13F);
            formBottomPanel1.Location = new Point(0, 204);
            formBottomPanel1.Name = "formBottomPanel1";
            formBottomPanel1.Size = new Size(407, 44);
            formBottomPanel1.TabIndex = 2;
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
            tablePanel1.Controls.Add(CmdOK);
            tablePanel1.Controls.Add(CmdCancel);
            tablePanel1.Dock = DockStyle.Fill;
            tablePanel1.Location = new Point(15, 9);
            tablePanel1.Name = "tablePanel1";
            tablePanel1.Rows.AddRange(new[]
            {
                new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
                new TablePanelRow(TablePanelEntityStyle.Relative, 100F)
            });
            tablePanel1.Size = new Size(377, 26);
            tablePanel1.TabIndex = 0;
            // 
            // CmdOK
            // 
            CmdOK.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            CmdOK.Appearance.Options.UseFont = true;
            CmdOK.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            CmdOK.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel1.SetColumn(CmdOK, 1);
            CmdOK.DialogResult = DialogResult.OK;
            CmdOK.Dock = DockStyle.Fill;
            CmdOK.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
            CmdOK.ImeMode = ImeMode.NoControl;
            CmdOK.InternalCaptionOffset = new Point(0, 0);
            CmdOK.InternalImageOffset = new Point(0, 0);
            CmdOK.Location = new Point(186, 0);
            CmdOK.Margin = new Padding(0, 0, 5, 0);
            CmdOK.Name = "CmdOK";
            tablePanel1.SetRow(CmdOK, 0);
            CmdOK.Size = new Size(93, 26);
            CmdOK.TabIndex = 0;
            CmdOK.Text = "OK";
            CmdOK.WantDrawFocusRectangle = true;
            CmdOK.Click += buttonOK_Click;
            // 
            // CmdCancel
            // 
            CmdCancel.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            CmdCancel.Appearance.Options.UseFont = true;
            CmdCancel.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            CmdCancel.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel1.SetColumn(CmdCancel, 2);
            CmdCancel.DialogResult = DialogResult.Cancel;
            CmdCancel.Dock = DockStyle.Fill;
            CmdCancel.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
            CmdCancel.ImeMode = ImeMode.NoControl;
            CmdCancel.InternalCaptionOffset = new Point(0, 0);
            CmdCancel.InternalImageOffset = new Point(0, 0);
            CmdCancel.Location = new Point(284, 0);
            CmdCancel.Margin = new Padding(0);
            CmdCancel.Name = "CmdCancel";
            tablePanel1.SetRow(CmdCancel, 0);
            CmdCancel.Size = new Size(93, 26);
            CmdCancel.TabIndex = 1;
            CmdCancel.Text = "ABBRECHEN";
            CmdCancel.WantDrawFocusRectangle = true;
            // 
            // globalElementInfoControl1
            // 
            globalElementInfoControl1.BackColor = Color.White;
            globalElementInfoControl1.Dock = DockStyle.Top;
            globalElementInfoControl1.Location = new Point(0, 1);
            globalElementInfoControl1.Name = "globalElementInfoControl1";
            globalElementInfoControl1.Size = new Size(407, 33);
            globalElementInfoControl1.TabIndex = 0;
            globalElementInfoControl1.TabStop = false;
            // 
            // formTopHorizontalLine
            // 
            formTopHorizontalLine.Dock = DockStyle.Top;
            formTopHorizontalLine.Font = new Font("Segoe UI Semibold", 13F);
            formTopHorizontalLine.Location = new Point(0, 0);
            formTopHorizontalLine.Name = "formTopHorizontalLine";
            formTopHorizontalLine.Size = new Size(407, 1);
            formTopHorizontalLine.TabIndex = 3;
            // 
            // myFormMainContentTablePanel1
            // 
            myFormMainContentTablePanel1.Columns.AddRange(new[]
            {
                new TablePanelColumn(TablePanelEntityStyle.AutoSize, 5F),
                new TablePanelColumn(TablePanelEntityStyle.AutoSize, 50F),
                new TablePanelColumn(TablePanelEntityStyle.Relative, 100F)
            });
            myFormMainContentTablePanel1.Controls.Add(checkBoxBreadcrumbNavigationVisible);
            myFormMainContentTablePanel1.Controls.Add(labelControl6);
            myFormMainContentTablePanel1.Controls.Add(myHyperLinkEdit1);
            myFormMainContentTablePanel1.Controls.Add(separatorTextEdit);
            myFormMainContentTablePanel1.Controls.Add(myLabelControl1);
            myFormMainContentTablePanel1.Controls.Add(beforeTextTextEdit);
            myFormMainContentTablePanel1.Dock = DockStyle.Fill;
            myFormMainContentTablePanel1.Location = new Point(0, 34);
            myFormMainContentTablePanel1.Name = "myFormMainContentTablePanel1";
            myFormMainContentTablePanel1.Rows.AddRange(new[]
            {
                new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
                new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
                new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
                new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
                new TablePanelRow(TablePanelEntityStyle.Relative, 100F)
            });
            myFormMainContentTablePanel1.Size = new Size(407, 170);
            myFormMainContentTablePanel1.TabIndex = 0;
            // 
            // BreadCrumbEditForm
            // 
            AcceptButton = CmdOK;
            Appearance.BackColor = Color.FromArgb(250, 250, 250);
            Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = CmdCancel;
            ClientSize = new Size(407, 248);
            Controls.Add(myFormMainContentTablePanel1);
            Controls.Add(formBottomPanel1);
            Controls.Add(globalElementInfoControl1);
            Controls.Add(formTopHorizontalLine);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "BreadCrumbEditForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Navigationspfad";
            Load += BreadCrumbEditForm_Load;
            ((ISupportInitialize)separatorTextEdit.Properties).EndInit();
            ((ISupportInitialize)separatorTextEdit).EndInit();
            ((ISupportInitialize)beforeTextTextEdit.Properties).EndInit();
            ((ISupportInitialize)beforeTextTextEdit).EndInit();
            ((ISupportInitialize)myHyperLinkEdit1.Properties).EndInit();
            ((ISupportInitialize)checkBoxBreadcrumbNavigationVisible.Properties).EndInit();
            formBottomPanel1.ResumeLayout(false);
            formBottomPanel1.PerformLayout();
            ((ISupportInitialize)tablePanel1).EndInit();
            tablePanel1.ResumeLayout(false);
            ((ISupportInitialize)myFormMainContentTablePanel1).EndInit();
            myFormMainContentTablePanel1.ResumeLayout(false);
            myFormMainContentTablePanel1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
