/*
 * Edits one project-wide setting, whether the search field is shown, stored as the global
 * attribute "search_field_visible". On load the form fills its lists and reads the attribute into
 * the checkbox, and only then sets the initialized flag. As a result, only later checkbox changes
 * mark the site as needing a rebuild. On OK it writes the checkbox back and asks a search page
 * controller to make sure the search page exists. Clicking the link sets WantSettings and then
 * runs the same OK path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;

namespace NorvoFen.Main.Project.Configuration
{
    public class SearchFieldEditForm : DevExpressXtraFormBase
    {
        #region Constructor

        public SearchFieldEditForm()
        {
            InitializeComponent();
        }

        #endregion

        #region Members

        WebPage _page;
        /// <summary>
        /// Stays false until the load handler has filled the controls. Setting Checked from code
        /// raises CheckedChanged, so without this gate loading the stored value would already count
        /// as a change.
        /// </summary>
        bool _wasInitialized;

        #endregion

        #region Public Properties

        /// <summary>
        /// Only ever set to true in this form, never reset. Callers read it after the dialog
        /// closes.
        /// </summary>
        public bool NeedsRebuild { get; private set; }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool WantSettings { get; set; }

        #endregion

        #region Private Properties

        /// <summary>
        /// Reads MainHost.Instance.Project on every access instead of caching it.
        /// </summary>
        static WebProject webProject => MainHost.Instance.Project;

        #endregion

        #region Private Methods

        void markAsNeedRebuild()
        {
            if (this._wasInitialized)
            {
                this.NeedsRebuild = true;
            }
        }

        #endregion

        #region Public Methods

        public void Initialize(WebPage page)
        {
            _page = page;
        }

        /// <summary>
        /// Forwards to the base update only when the information permits an update for this form's
        /// UI controller.
        /// </summary>
        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(base.UuiController))
            {
                base.DoUpdateUI(information);
            }
        }

        protected override async Task FillItemToControls()
        {
            await base.FillItemToControls();

            this.checkBoxSearchFieldVisible.Checked =
                ConvertHelper.ToBoolean(
                    webProject.AttributeManager.GetGlobalAttribute("search_field_visible", "", true, true, false));
        }

        protected override async Task FillControlsToItem()
        {
            await base.FillControlsToItem();

            // Formatting with the invariant culture and lowercasing stores "true" or "false"
            // whatever the current culture is.
            webProject.AttributeManager.SetGlobalAttribute("search_field_visible",
                this.checkBoxSearchFieldVisible.Checked.ToString(System.Globalization.CultureInfo.InvariantCulture).
                    ToLowerInvariant(), null, null, true);


            SearchPageController controller = new SearchPageController(MainHost.Instance.Project);

            // A rebuild is also requested when the controller reports true, even if the checkbox
            // was never touched.
            if (controller.CheckEnsureSearchPagePresent())
            {
                this.markAsNeedRebuild();
            }
        }

        #endregion

        #region Event Handler

        /// <summary>
        /// In an async void handler, uncaught exceptions would escape to the message loop, so they
        /// are reported here. Lists are filled before values so the controls have something to
        /// show, and the flag is set last.
        /// </summary>
        async void SearchFieldEditForm_Load(object sender, EventArgs e)
        {
            try
            {
                base.CenterToParent();

                await this.InitiallyFillLists();
                await this.FillItemToControls();

                this._wasInitialized = true;

                this.PerformUpdateUI(null);
            }
            catch (Exception exc)
            {
                MainHost.Instance.NotifyAboutException(exc);
            }
        }

        async void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The OK button has already set the form's DialogResult to OK. Setting it to None
                // while saving keeps the dialog open during the await. If saving throws, it stays
                // None, the dialog remains open and the error is reported.
                var result = base.DialogResult;
                base.DialogResult = DialogResult.None;
                await this.FillControlsToItem();
                base.DialogResult = result;
            }
            catch (Exception exc)
            {
                MainHost.Instance.NotifyAboutException(exc);
            }
        }

        void checkBoxSearchFieldVisible_CheckedChanged(object sender, EventArgs e)
        {
            this.markAsNeedRebuild();
            this.PerformUpdateUI(null);
        }

        private void myHyperLinkEdit1_OpenLink_1(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            // Marks the link as handled, records the request for settings, and then clicks OK so
            // the values are saved and the dialog closes as OK.
            e.Handled = true;
            this.WantSettings = true;
            this.CmdOK.PerformClick();
        }

        #endregion

        #region IDisposable

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer

        private System.ComponentModel.IContainer components;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel formBottomPanel1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton CmdCancel;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton CmdOK;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit checkBoxSearchFieldVisible;
        private GlobalElementInfoControl globalElementInfoControl1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit.MyHyperLinkEdit myHyperLinkEdit1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine formTopHorizontalLine;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel tablePanel1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFormMainContentTablePanel myFormMainContentTablePanel1;

        /// <summary>
        /// CmdOK is the AcceptButton, so Enter triggers the save path. CmdCancel is the
        /// CancelButton with DialogResult Cancel, so Esc closes the dialog without
        /// FillControlsToItem running.
        /// </summary>
        private void InitializeComponent()
        {
            this.myHyperLinkEdit1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit.MyHyperLinkEdit();
            this.checkBoxSearchFieldVisible = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            this.formBottomPanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel();
            this.tablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel();
            this.CmdOK = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.CmdCancel = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.globalElementInfoControl1 = new global::NorvoFen.Main.Project.Configuration.GlobalElementInfoControl();
            this.formTopHorizontalLine = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine();
            this.myFormMainContentTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFormMainContentTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.myHyperLinkEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxSearchFieldVisible.Properties)).BeginInit();
            this.formBottomPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myFormMainContentTablePanel1)).BeginInit();
            this.myFormMainContentTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // myHyperLinkEdit1
            // 
            this.myHyperLinkEdit1.AllowAutoWidth = true;
            this.myHyperLinkEdit1.CausesValidation = false;
            this.myFormMainContentTablePanel1.SetColumn(this.myHyperLinkEdit1, 0);
            this.myHyperLinkEdit1.EditValue = "Layout-Eigenschaften anpassen";
            this.myHyperLinkEdit1.HoverColor = System.Drawing.Color.Empty;
            this.myHyperLinkEdit1.Location = new System.Drawing.Point(16, 47);
            this.myHyperLinkEdit1.Margin = new System.Windows.Forms.Padding(0);
            this.myHyperLinkEdit1.Name = "myHyperLinkEdit1";
            this.myHyperLinkEdit1.Properties.AllowFocused = false;
            this.myHyperLinkEdit1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.myHyperLinkEdit1.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.myHyperLinkEdit1.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(98)))), ((int)(((byte)(163)))));
            this.myHyperLinkEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.myHyperLinkEdit1.Properties.Appearance.Options.UseFont = true;
            this.myHyperLinkEdit1.Properties.Appearance.Options.UseForeColor = true;
            this.myHyperLinkEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.myHyperLinkEdit1.Properties.ReadOnly = true;
            this.myFormMainContentTablePanel1.SetRow(this.myHyperLinkEdit1, 1);
            this.myHyperLinkEdit1.Size = new System.Drawing.Size(339, 22);
            this.myHyperLinkEdit1.TabIndex = 1;
            this.myHyperLinkEdit1.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.myHyperLinkEdit1_OpenLink_1);
            // 
            // checkBoxSearchFieldVisible
            // 
            this.myFormMainContentTablePanel1.SetColumn(this.checkBoxSearchFieldVisible, 0);
            this.checkBoxSearchFieldVisible.Location = new System.Drawing.Point(16, 16);
            this.checkBoxSearchFieldVisible.Margin = new System.Windows.Forms.Padding(0, 0, 0, 14);
            this.checkBoxSearchFieldVisible.Name = "checkBoxSearchFieldVisible";
            this.checkBoxSearchFieldVisible.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.checkBoxSearchFieldVisible.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.checkBoxSearchFieldVisible.Properties.Appearance.Options.UseFont = true;
            this.checkBoxSearchFieldVisible.Properties.Appearance.Options.UseForeColor = true;
            this.checkBoxSearchFieldVisible.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.checkBoxSearchFieldVisible.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.checkBoxSearchFieldVisible.Properties.AutoWidth = true;
            this.checkBoxSearchFieldVisible.Properties.Caption = "Suchfeld anzeigen";
            this.myFormMainContentTablePanel1.SetRow(this.checkBoxSearchFieldVisible, 0);
            this.checkBoxSearchFieldVisible.Size = new System.Drawing.Size(129, 17);
            this.checkBoxSearchFieldVisible.TabIndex = 0;
            this.checkBoxSearchFieldVisible.CheckedChanged += new System.EventHandler(this.checkBoxSearchFieldVisible_CheckedChanged);
            // 
            // formBottomPanel1
            // 
            this.formBottomPanel1.Controls.Add(this.tablePanel1);
            this.formBottomPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 13F);
            this.formBottomPanel1.Location = new System.Drawing.Point(0, 123);
            this.formBottomPanel1.Name = "formBottomPanel1";
            this.formBottomPanel1.Size = new System.Drawing.Size(371, 44);
            this.formBottomPanel1.TabIndex = 2;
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
            this.tablePanel1.Size = new System.Drawing.Size(341, 26);
            this.tablePanel1.TabIndex = 0;
            // 
            // CmdOK
            // 
            this.CmdOK.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.CmdOK.Appearance.Options.UseFont = true;
            this.CmdOK.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.CmdOK.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.CmdOK, 1);
            this.CmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.CmdOK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CmdOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.CmdOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.CmdOK.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.CmdOK.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.CmdOK.Location = new System.Drawing.Point(150, 0);
            this.CmdOK.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.CmdOK.Name = "CmdOK";
            this.tablePanel1.SetRow(this.CmdOK, 0);
            this.CmdOK.Size = new System.Drawing.Size(93, 26);
            this.CmdOK.TabIndex = 0;
            this.CmdOK.Text = "OK";
            this.CmdOK.WantDrawFocusRectangle = true;
            this.CmdOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // CmdCancel
            // 
            this.CmdCancel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.CmdCancel.Appearance.Options.UseFont = true;
            this.CmdCancel.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.CmdCancel.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.CmdCancel, 2);
            this.CmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CmdCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CmdCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.CmdCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.CmdCancel.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.CmdCancel.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.CmdCancel.Location = new System.Drawing.Point(248, 0);
            this.CmdCancel.Margin = new System.Windows.Forms.Padding(0);
            this.CmdCancel.Name = "CmdCancel";
            this.tablePanel1.SetRow(this.CmdCancel, 0);
            this.CmdCancel.Size = new System.Drawing.Size(93, 26);
            this.CmdCancel.TabIndex = 1;
            this.CmdCancel.Text = "ABBRECHEN";
            this.CmdCancel.WantDrawFocusRectangle = true;
            // 
            // globalElementInfoControl1
            // 
            this.globalElementInfoControl1.BackColor = System.Drawing.Color.White;
            this.globalElementInfoControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.globalElementInfoControl1.Location = new System.Drawing.Point(0, 1);
            this.globalElementInfoControl1.Name = "globalElementInfoControl1";
            this.globalElementInfoControl1.Size = new System.Drawing.Size(371, 33);
            this.globalElementInfoControl1.TabIndex = 0;
            this.globalElementInfoControl1.TabStop = false;
            // 
            // formTopHorizontalLine
            // 
            this.formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F);
            this.formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
            this.formTopHorizontalLine.Name = "formTopHorizontalLine";
            this.formTopHorizontalLine.Size = new System.Drawing.Size(371, 1);
            this.formTopHorizontalLine.TabIndex = 3;
            // 
            // myFormMainContentTablePanel1
            // 
            this.myFormMainContentTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myFormMainContentTablePanel1.Controls.Add(this.myHyperLinkEdit1);
            this.myFormMainContentTablePanel1.Controls.Add(this.checkBoxSearchFieldVisible);
            this.myFormMainContentTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myFormMainContentTablePanel1.Location = new System.Drawing.Point(0, 34);
            this.myFormMainContentTablePanel1.Name = "myFormMainContentTablePanel1";
            this.myFormMainContentTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Auto, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Auto, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myFormMainContentTablePanel1.Size = new System.Drawing.Size(371, 89);
            this.myFormMainContentTablePanel1.TabIndex = 0;
            // 
            // SearchFieldEditForm
            // 
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AcceptButton = this.CmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CmdCancel;
            this.ClientSize = new System.Drawing.Size(371, 167);
            this.Controls.Add(this.myFormMainContentTablePanel1);
            this.Controls.Add(this.formBottomPanel1);
            this.Controls.Add(this.globalElementInfoControl1);
            this.Controls.Add(this.formTopHorizontalLine);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SearchFieldEditForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Suchfeld";
            this.Load += new System.EventHandler(this.SearchFieldEditForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.myHyperLinkEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxSearchFieldVisible.Properties)).EndInit();
            this.formBottomPanel1.ResumeLayout(false);
            this.formBottomPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myFormMainContentTablePanel1)).EndInit();
            this.myFormMainContentTablePanel1.ResumeLayout(false);
            this.myFormMainContentTablePanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
