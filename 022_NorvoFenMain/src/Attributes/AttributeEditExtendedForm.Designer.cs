using NorvoFen.Main.Tools;

namespace NorvoFen.Main.Attributes
{
    public class AttributeEditExtendedForm : NorvoFen.ExtendedControls.Core.Skinning.CustomForm.DevExpressXtraFormBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private AttributeEditExtendedContentControl contentControl;

        public AttributeEditExtendedForm()
        {
            this.InitializeComponent();
            if (!NorvoFen.ExtendedControls.Core.DesignModeHelper.IsDesignMode)
            {
                this.contentControl.NeedUpdateUI += (a, b) => this.PerformUpdateUI();
            }
        }

        public bool NeedUpdateFirstTab => this.contentControl.NeedUpdateFirstTab;

        public bool HasFieldStyleChanged => this.contentControl.HasFieldStyleChanged;

        public bool EntailCheckBoxChecked
        {
            get => this.contentControl.EntailCheckBoxChecked;
            set => this.contentControl.EntailCheckBoxChecked = value;
        }

        public string CategoryControlText
        {
            get => this.contentControl.CategoryControlText ?? string.Empty;
            set => this.contentControl.CategoryControlText = value;
        }

        public string UINameText
        {
            get => this.contentControl.UINameText ?? string.Empty;
            set => this.contentControl.UINameText = value;
        }

        public NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base.WebStyleFieldDefinitionBase FieldStyleDef
            => this.contentControl.FieldStyleDef;

        public override void DoUpdateUI(NorvoFen.ExtendedControls.Core.General.UIUpdating.UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(this.UuiController))
            {
                base.DoUpdateUI(information);
                this.contentControl.PerformUpdateUI();
            }
        }

        public void Initialize(
            NorvoFen.RuntimeBusinessLogic.Webbing.Attributes.WebAttribute attributeToWork,
            NorvoFen.RuntimeBusinessLogic.Webbing.Attributes.AttributeMode mode,
            bool allowNameChange,
            NorvoFen.RuntimeBusinessLogic.Webbing.Pages.WebPage elementToEdit,
            bool isEntailedAttribute)
        {
            this.contentControl.Initialize(attributeToWork, mode, allowNameChange, elementToEdit, isEntailedAttribute);
        }

        protected override async System.Threading.Tasks.Task InitiallyFillLists()
        {
            await base.InitiallyFillLists();
            this.contentControl.InitiallyFillLists();
        }

        protected override async System.Threading.Tasks.Task FillItemToControls()
        {
            await base.FillItemToControls();
            this.contentControl.FillItemToControls();
        }

        protected override async System.Threading.Tasks.Task FillControlsToItem()
        {
            await base.FillControlsToItem();
            this.contentControl.FillControlsToItem();
        }

        private async void attributeEditForm_Load(object sender, System.EventArgs e)
        {
            try
            {
                await this.InitiallyFillLists();
                await this.FillItemToControls();
                this.PerformUpdateUI();
                this.CenterToParent();
            }
            catch (System.Exception ex)
            {
                NorvoFen.Main.AppHost.MainHost.Instance.NotifyAboutException(ex);
            }
        }

        private void attributeEditForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Do nothing
        }

        private async void buttonOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                System.Windows.Forms.DialogResult before = this.DialogResult;
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                await this.FillControlsToItem();
                this.DialogResult = before;
            }
            catch (System.Exception ex)
            {
                NorvoFen.Main.AppHost.MainHost.Instance.NotifyAboutException(ex);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.contentControl = new AttributeEditExtendedContentControl();
            this.buttonCancel = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.buttonOK = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.formBottomPanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel();
            this.tablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel();
            this.formTopHorizontalLine = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine();
            this.formBottomPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentControl
            // 
            this.contentControl.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.contentControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.contentControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.contentControl.Appearance.Options.UseBackColor = true;
            this.contentControl.Appearance.Options.UseFont = true;
            this.contentControl.Appearance.Options.UseForeColor = true;
            this.contentControl.AutoScrollPositionX = 0;
            this.contentControl.AutoScrollPositionY = 0;
            this.contentControl.CategoryControlText = null;
            this.contentControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentControl.EntailCheckBoxChecked = false;
            this.contentControl.Location = new System.Drawing.Point(0, 0);
            this.contentControl.Margin = new System.Windows.Forms.Padding(0);
            this.contentControl.Name = "contentControl";
            this.contentControl.Padding = new System.Windows.Forms.Padding(16);
            this.contentControl.Size = new System.Drawing.Size(434, 162);
            this.contentControl.TabIndex = 0;
            this.contentControl.UINameText = null;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.buttonCancel.Appearance.Options.UseFont = true;
            this.buttonCancel.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.buttonCancel, 2);
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonCancel.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonCancel.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonCancel.Location = new System.Drawing.Point(311, 0);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(0);
            this.buttonCancel.Name = "buttonCancel";
            this.tablePanel1.SetRow(this.buttonCancel, 0);
            this.buttonCancel.Size = new System.Drawing.Size(93, 26);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "ABBRECHEN";
            this.buttonCancel.WantDrawFocusRectangle = true;
            // 
            // buttonOK
            // 
            this.buttonOK.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.buttonOK.Appearance.Options.UseFont = true;
            this.buttonOK.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.buttonOK.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.buttonOK, 1);
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonOK.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonOK.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonOK.Location = new System.Drawing.Point(213, 0);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.buttonOK.Name = "buttonOK";
            this.tablePanel1.SetRow(this.buttonOK, 0);
            this.buttonOK.Size = new System.Drawing.Size(93, 26);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.WantDrawFocusRectangle = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // formBottomPanel1
            // 
            this.formBottomPanel1.Controls.Add(this.tablePanel1);
            this.formBottomPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 13F);
            this.formBottomPanel1.Location = new System.Drawing.Point(0, 162);
            this.formBottomPanel1.Name = "formBottomPanel1";
            this.formBottomPanel1.Size = new System.Drawing.Size(434, 44);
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
            this.tablePanel1.Controls.Add(this.buttonOK);
            this.tablePanel1.Controls.Add(this.buttonCancel);
            this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel1.Location = new System.Drawing.Point(15, 9);
            this.tablePanel1.Name = "tablePanel1";
            this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.tablePanel1.Size = new System.Drawing.Size(404, 26);
            this.tablePanel1.TabIndex = 0;
            // 
            // formTopHorizontalLine
            // 
            this.formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F);
            this.formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
            this.formTopHorizontalLine.Name = "formTopHorizontalLine";
            this.formTopHorizontalLine.Size = new System.Drawing.Size(434, 1);
            this.formTopHorizontalLine.TabIndex = 7;
            // 
            // AttributeEditExtendedForm
            // 
            this.AcceptButton = this.buttonOK;
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(434, 206);
            this.Controls.Add(this.formTopHorizontalLine);
            this.Controls.Add(this.contentControl);
            this.Controls.Add(this.formBottomPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AttributeEditExtendedForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Einstellungen bearbeiten";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.attributeEditForm_FormClosing);
            this.Load += new System.EventHandler(this.attributeEditForm_Load);
            this.formBottomPanel1.ResumeLayout(false);
            this.formBottomPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonCancel;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonOK;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel formBottomPanel1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel tablePanel1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine formTopHorizontalLine;
    }
}
