using NorvoFen.ExtendedControls.Core.Skinning.CustomButtonEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;

namespace NorvoFen.Main.Pages.Edit
{
    partial class PageEditVisibilityContentControl
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private MyCheckEdit doNotPublishRadio;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomDateEdit.MyDateEdit activeEndDateTimePicker;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomDateEdit.MyDateEdit activeBeginDateTimePicker;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit publishScheduled;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl30;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl31;
        private MyCheckEdit isVisibleCheckBox;
        private MyCheckEdit publishRadio;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit texturizeCheckEdit;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl texturizeInfoBox;
        private System.Windows.Forms.ToolTip toolTip1;
        private MyNormalTablePanel myNormalTablePanel1;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageEditVisibilityContentControl));
            this.doNotPublishRadio = new MyCheckEdit();
            this.activeEndDateTimePicker = new NorvoFen.ExtendedControls.Core.Skinning.CustomDateEdit.MyDateEdit();
            this.activeBeginDateTimePicker = new NorvoFen.ExtendedControls.Core.Skinning.CustomDateEdit.MyDateEdit();
            this.publishScheduled = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            this.labelControl30 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.labelControl31 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.isVisibleCheckBox = new MyCheckEdit();
            this.publishRadio = new MyCheckEdit();
            this.texturizeCheckEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            this.texturizeInfoBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.doNotPublishRadio.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.activeEndDateTimePicker.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.activeEndDateTimePicker.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.activeBeginDateTimePicker.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.activeBeginDateTimePicker.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.publishScheduled.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.isVisibleCheckBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.publishRadio.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.texturizeCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // doNotPublishRadio
            // 
            this.myNormalTablePanel1.SetColumn(this.doNotPublishRadio, 0);
            this.myNormalTablePanel1.SetColumnSpan(this.doNotPublishRadio, 4);
            this.doNotPublishRadio.Location = new System.Drawing.Point(0, 52);
            this.doNotPublishRadio.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.doNotPublishRadio.Name = "doNotPublishRadio";
            this.doNotPublishRadio.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.doNotPublishRadio.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.doNotPublishRadio.Properties.Appearance.Options.UseFont = true;
            this.doNotPublishRadio.Properties.Appearance.Options.UseForeColor = true;
            this.doNotPublishRadio.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.doNotPublishRadio.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.doNotPublishRadio.Properties.AutoWidth = true;
            this.doNotPublishRadio.Properties.Caption = "Seite nicht veröffentlichen";
            this.doNotPublishRadio.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
            this.doNotPublishRadio.Properties.RadioGroupIndex = 1;
            this.myNormalTablePanel1.SetRow(this.doNotPublishRadio, 2);
            this.doNotPublishRadio.Size = new System.Drawing.Size(172, 17);
            this.doNotPublishRadio.TabIndex = 2;
            this.doNotPublishRadio.TabStop = false;
            this.doNotPublishRadio.CheckedChanged += new System.EventHandler(this.doNotPublishRadio_CheckedChanged);
            // 
            // activeEndDateTimePicker
            // 
            this.myNormalTablePanel1.SetColumn(this.activeEndDateTimePicker, 1);
            this.activeEndDateTimePicker.Dock = System.Windows.Forms.DockStyle.Top;
            this.activeEndDateTimePicker.EditValue = new System.DateTime(2012, 4, 20, 0, 0, 0, 0);
            this.activeEndDateTimePicker.Location = new System.Drawing.Point(92, 134);
            this.activeEndDateTimePicker.Margin = new System.Windows.Forms.Padding(0, 0, 0, 12);
            this.activeEndDateTimePicker.MinimumWidth = 95;
            this.activeEndDateTimePicker.Name = "activeEndDateTimePicker";
            this.activeEndDateTimePicker.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.activeEndDateTimePicker.Properties.Appearance.Options.UseFont = true;
            this.activeEndDateTimePicker.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.activeEndDateTimePicker.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.activeEndDateTimePicker.Properties.AutoHeight = false;
            this.activeEndDateTimePicker.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.activeEndDateTimePicker.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.myNormalTablePanel1.SetRow(this.activeEndDateTimePicker, 5);
            this.activeEndDateTimePicker.Size = new System.Drawing.Size(95, 30);
            this.activeEndDateTimePicker.TabIndex = 7;
            // 
            // activeBeginDateTimePicker
            // 
            this.myNormalTablePanel1.SetColumn(this.activeBeginDateTimePicker, 1);
            this.activeBeginDateTimePicker.Dock = System.Windows.Forms.DockStyle.Top;
            this.activeBeginDateTimePicker.EditValue = new System.DateTime(2012, 4, 20, 0, 0, 0, 0);
            this.activeBeginDateTimePicker.Location = new System.Drawing.Point(92, 98);
            this.activeBeginDateTimePicker.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.activeBeginDateTimePicker.MinimumWidth = 95;
            this.activeBeginDateTimePicker.Name = "activeBeginDateTimePicker";
            this.activeBeginDateTimePicker.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.activeBeginDateTimePicker.Properties.Appearance.Options.UseFont = true;
            this.activeBeginDateTimePicker.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.activeBeginDateTimePicker.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.activeBeginDateTimePicker.Properties.AutoHeight = false;
            this.activeBeginDateTimePicker.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.activeBeginDateTimePicker.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.myNormalTablePanel1.SetRow(this.activeBeginDateTimePicker, 4);
            this.activeBeginDateTimePicker.Size = new System.Drawing.Size(95, 30);
            this.activeBeginDateTimePicker.TabIndex = 5;
            // 
            // publishScheduled
            // 
            this.myNormalTablePanel1.SetColumn(this.publishScheduled, 0);
            this.myNormalTablePanel1.SetColumnSpan(this.publishScheduled, 4);
            this.publishScheduled.Location = new System.Drawing.Point(0, 75);
            this.publishScheduled.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.publishScheduled.Name = "publishScheduled";
            this.publishScheduled.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.publishScheduled.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.publishScheduled.Properties.Appearance.Options.UseFont = true;
            this.publishScheduled.Properties.Appearance.Options.UseForeColor = true;
            this.publishScheduled.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.publishScheduled.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.publishScheduled.Properties.AutoWidth = true;
            this.publishScheduled.Properties.Caption = "Seite &zeitgesteuert veröffentlichen:";
            this.publishScheduled.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
            this.publishScheduled.Properties.RadioGroupIndex = 1;
            this.myNormalTablePanel1.SetRow(this.publishScheduled, 3);
            this.publishScheduled.Size = new System.Drawing.Size(223, 17);
            this.publishScheduled.TabIndex = 3;
            this.publishScheduled.TabStop = false;
            this.publishScheduled.CheckedChanged += new System.EventHandler(this.publishScheduled_CheckedChanged);
            // 
            // labelControl30
            // 
            this.labelControl30.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.labelControl30.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.labelControl30.Appearance.Options.UseFont = true;
            this.labelControl30.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.labelControl30, 0);
            this.labelControl30.IsGrayed = false;
            this.labelControl30.Location = new System.Drawing.Point(18, 104);
            this.labelControl30.Margin = new System.Windows.Forms.Padding(18, 3, 7, 3);
            this.labelControl30.Name = "labelControl30";
            this.myNormalTablePanel1.SetRow(this.labelControl30, 4);
            this.labelControl30.Size = new System.Drawing.Size(67, 17);
            this.labelControl30.TabIndex = 4;
            this.labelControl30.Text = "Startdatum:";
            // 
            // labelControl31
            // 
            this.labelControl31.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.labelControl31.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.labelControl31.Appearance.Options.UseFont = true;
            this.labelControl31.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.labelControl31, 0);
            this.labelControl31.IsGrayed = false;
            this.labelControl31.Location = new System.Drawing.Point(18, 140);
            this.labelControl31.Margin = new System.Windows.Forms.Padding(18, 3, 7, 3);
            this.labelControl31.Name = "labelControl31";
            this.myNormalTablePanel1.SetRow(this.labelControl31, 5);
            this.labelControl31.Size = new System.Drawing.Size(62, 17);
            this.labelControl31.TabIndex = 6;
            this.labelControl31.Text = "Enddatum:";
            // 
            // isVisibleCheckBox
            // 
            this.myNormalTablePanel1.SetColumn(this.isVisibleCheckBox, 0);
            this.myNormalTablePanel1.SetColumnSpan(this.isVisibleCheckBox, 4);
            this.isVisibleCheckBox.Location = new System.Drawing.Point(0, 0);
            this.isVisibleCheckBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 12);
            this.isVisibleCheckBox.Name = "isVisibleCheckBox";
            this.isVisibleCheckBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.isVisibleCheckBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.isVisibleCheckBox.Properties.Appearance.Options.UseFont = true;
            this.isVisibleCheckBox.Properties.Appearance.Options.UseForeColor = true;
            this.isVisibleCheckBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.isVisibleCheckBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.isVisibleCheckBox.Properties.AutoWidth = true;
            this.isVisibleCheckBox.Properties.Caption = "Diese Seite im Navigations-Menü anzeigen";
            this.myNormalTablePanel1.SetRow(this.isVisibleCheckBox, 0);
            this.isVisibleCheckBox.Size = new System.Drawing.Size(273, 17);
            this.isVisibleCheckBox.TabIndex = 0;
            // 
            // publishRadio
            // 
            this.myNormalTablePanel1.SetColumn(this.publishRadio, 0);
            this.myNormalTablePanel1.SetColumnSpan(this.publishRadio, 4);
            this.publishRadio.Location = new System.Drawing.Point(0, 29);
            this.publishRadio.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.publishRadio.Name = "publishRadio";
            this.publishRadio.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.publishRadio.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.publishRadio.Properties.Appearance.Options.UseFont = true;
            this.publishRadio.Properties.Appearance.Options.UseForeColor = true;
            this.publishRadio.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.publishRadio.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.publishRadio.Properties.AutoWidth = true;
            this.publishRadio.Properties.Caption = "Seite veröffentlichen";
            this.publishRadio.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
            this.publishRadio.Properties.RadioGroupIndex = 1;
            this.myNormalTablePanel1.SetRow(this.publishRadio, 1);
            this.publishRadio.Size = new System.Drawing.Size(141, 17);
            this.publishRadio.TabIndex = 1;
            this.publishRadio.TabStop = false;
            this.publishRadio.CheckedChanged += new System.EventHandler(this.publishRadio_CheckedChanged);
            // 
            // texturizeCheckEdit
            // 
            this.myNormalTablePanel1.SetColumn(this.texturizeCheckEdit, 0);
            this.myNormalTablePanel1.SetColumnSpan(this.texturizeCheckEdit, 3);
            this.texturizeCheckEdit.Location = new System.Drawing.Point(0, 176);
            this.texturizeCheckEdit.Margin = new System.Windows.Forms.Padding(0, 0, 4, 6);
            this.texturizeCheckEdit.Name = "texturizeCheckEdit";
            this.texturizeCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.texturizeCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.texturizeCheckEdit.Properties.Appearance.Options.UseFont = true;
            this.texturizeCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            this.texturizeCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.texturizeCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.texturizeCheckEdit.Properties.AutoWidth = true;
            this.texturizeCheckEdit.Properties.Caption = "Texte typografisch formatieren (falls möglich)";
            this.myNormalTablePanel1.SetRow(this.texturizeCheckEdit, 6);
            this.texturizeCheckEdit.Size = new System.Drawing.Size(288, 17);
            this.texturizeCheckEdit.TabIndex = 8;
            // 
            // texturizeInfoBox
            // 
            this.myNormalTablePanel1.SetColumn(this.texturizeInfoBox, 3);
            this.texturizeInfoBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.texturizeInfoBox.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.texturizeInfoBox.ImageBackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.texturizeInfoBox.ImageForeColor = System.Drawing.Color.FromArgb(106, 106, 106);
            this.texturizeInfoBox.Location = new System.Drawing.Point(296, 179);
            this.texturizeInfoBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.texturizeInfoBox.Name = "texturizeInfoBox";
            this.myNormalTablePanel1.SetRow(this.texturizeInfoBox, 6);
            this.texturizeInfoBox.Size = new System.Drawing.Size(14, 14);
            this.texturizeInfoBox.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("texturizeInfoBox.SvgImage")));
            this.texturizeInfoBox.TabIndex = 9;
            this.texturizeInfoBox.Text = "mySimpleSvgPictureControl1";
            this.toolTip1.SetToolTip(this.texturizeInfoBox, "Weitere Informationen");
            this.texturizeInfoBox.TryFixHighDpiErrors = true;
            this.texturizeInfoBox.Click += new System.EventHandler(this.texturizeInfoBox_Click);
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F)});
            this.myNormalTablePanel1.Controls.Add(this.isVisibleCheckBox);
            this.myNormalTablePanel1.Controls.Add(this.texturizeInfoBox);
            this.myNormalTablePanel1.Controls.Add(this.publishRadio);
            this.myNormalTablePanel1.Controls.Add(this.texturizeCheckEdit);
            this.myNormalTablePanel1.Controls.Add(this.labelControl31);
            this.myNormalTablePanel1.Controls.Add(this.activeEndDateTimePicker);
            this.myNormalTablePanel1.Controls.Add(this.doNotPublishRadio);
            this.myNormalTablePanel1.Controls.Add(this.activeBeginDateTimePicker);
            this.myNormalTablePanel1.Controls.Add(this.publishScheduled);
            this.myNormalTablePanel1.Controls.Add(this.labelControl30);
            this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Size = new System.Drawing.Size(310, 199);
            this.myNormalTablePanel1.TabIndex = 12;
            // 
            // PageEditVisibilityContentControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.myNormalTablePanel1);
            this.Name = "PageEditVisibilityContentControl";
            this.Size = new System.Drawing.Size(310, 199);
            ((System.ComponentModel.ISupportInitialize)(this.doNotPublishRadio.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.activeEndDateTimePicker.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.activeEndDateTimePicker.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.activeBeginDateTimePicker.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.activeBeginDateTimePicker.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.publishScheduled.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.isVisibleCheckBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.publishRadio.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.texturizeCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.myNormalTablePanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
