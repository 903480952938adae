using DevExpress.Utils.Layout;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox;
using NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomToolTip;

namespace NorvoFen.Main.Shop.Articles
{
    partial class ShopArticleGrundpreisControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShopArticleGrundpreisControl));
            this.grundpreisLabel = new MyLabelControl();
            this.grundpreisBasiseinheitUnitControl = new MyComboBoxEdit();
            this.grundpreisMasseinheitUnitControl = new MyComboBoxEdit();
            this.mySimpleSvgPictureControl2 = new MySimpleSvgPictureControl();
            this.grundpreisCheckEdit = new MyCheckEdit();
            this.grundpreisMasseinheitValueControl = new MySpinEdit();
            this.grundpreisMasseinheitLabel = new MyLabelControl();
            this.grundpreisBasiseinheitValueControl = new MySpinEdit();
            this.grundpreisBasiseinheitLabel = new MyLabelControl();
            this.toolTipController = new MyToolTipController(this.components);
            this.myNormalTablePanel1 = new MyNormalTablePanel();
            this.myNormalTablePanel2 = new MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.grundpreisBasiseinheitUnitControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grundpreisMasseinheitUnitControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grundpreisCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grundpreisMasseinheitValueControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grundpreisMasseinheitValueControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grundpreisBasiseinheitValueControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grundpreisBasiseinheitValueControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel2)).BeginInit();
            this.myNormalTablePanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // grundpreisLabel
            // 
            this.grundpreisLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.grundpreisLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.grundpreisLabel.Appearance.Options.UseFont = true;
            this.grundpreisLabel.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel2.SetColumn(this.grundpreisLabel, 0);
            this.grundpreisLabel.IsGrayed = false;
            this.grundpreisLabel.Location = new System.Drawing.Point(0, 43);
            this.grundpreisLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.grundpreisLabel.Name = "grundpreisLabel";
            this.myNormalTablePanel2.SetRow(this.grundpreisLabel, 2);
            this.grundpreisLabel.Size = new System.Drawing.Size(96, 17);
            this.grundpreisLabel.TabIndex = 22;
            this.grundpreisLabel.Text = "Grundpreis: {GP}";
            // 
            // grundpreisBasiseinheitUnitControl
            // 
            this.myNormalTablePanel1.SetColumn(this.grundpreisBasiseinheitUnitControl, 4);
            this.grundpreisBasiseinheitUnitControl.DisplayMember = null;
            this.grundpreisBasiseinheitUnitControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.grundpreisBasiseinheitUnitControl.Location = new System.Drawing.Point(326, 20);
            this.grundpreisBasiseinheitUnitControl.Margin = new System.Windows.Forms.Padding(0);
            this.grundpreisBasiseinheitUnitControl.MaxWidth = 0;
            this.grundpreisBasiseinheitUnitControl.MinWidth = 0;
            this.grundpreisBasiseinheitUnitControl.Name = "grundpreisBasiseinheitUnitControl";
            this.grundpreisBasiseinheitUnitControl.Properties.AllowFocused = false;
            this.grundpreisBasiseinheitUnitControl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.grundpreisBasiseinheitUnitControl.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.grundpreisBasiseinheitUnitControl.Properties.Appearance.Options.UseFont = true;
            this.grundpreisBasiseinheitUnitControl.Properties.Appearance.Options.UseForeColor = true;
            this.grundpreisBasiseinheitUnitControl.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.grundpreisBasiseinheitUnitControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.grundpreisBasiseinheitUnitControl.Properties.AutoHeight = false;
            this.grundpreisBasiseinheitUnitControl.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.grundpreisBasiseinheitUnitControl.Properties.DropDownRows = 20;
            this.grundpreisBasiseinheitUnitControl.Properties.NullValuePrompt = null;
            this.grundpreisBasiseinheitUnitControl.Properties.ShowNullValuePrompt = ShowNullValuePromptOptions.EmptyValue | ShowNullValuePromptOptions.EditorFocused | ShowNullValuePromptOptions.EditorReadOnly;
            this.grundpreisBasiseinheitUnitControl.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.myNormalTablePanel1.SetRow(this.grundpreisBasiseinheitUnitControl, 1);
            this.grundpreisBasiseinheitUnitControl.Size = new System.Drawing.Size(82, 30);
            this.grundpreisBasiseinheitUnitControl.TabIndex = 28;
            // 
            // grundpreisMasseinheitUnitControl
            // 
            this.myNormalTablePanel1.SetColumn(this.grundpreisMasseinheitUnitControl, 1);
            this.grundpreisMasseinheitUnitControl.DisplayMember = null;
            this.grundpreisMasseinheitUnitControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.grundpreisMasseinheitUnitControl.Location = new System.Drawing.Point(114, 20);
            this.grundpreisMasseinheitUnitControl.Margin = new System.Windows.Forms.Padding(0);
            this.grundpreisMasseinheitUnitControl.MaxWidth = 0;
            this.grundpreisMasseinheitUnitControl.MinWidth = 0;
            this.grundpreisMasseinheitUnitControl.Name = "grundpreisMasseinheitUnitControl";
            this.grundpreisMasseinheitUnitControl.Properties.AllowFocused = false;
            this.grundpreisMasseinheitUnitControl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.grundpreisMasseinheitUnitControl.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.grundpreisMasseinheitUnitControl.Properties.Appearance.Options.UseFont = true;
            this.grundpreisMasseinheitUnitControl.Properties.Appearance.Options.UseForeColor = true;
            this.grundpreisMasseinheitUnitControl.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.grundpreisMasseinheitUnitControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.grundpreisMasseinheitUnitControl.Properties.AutoHeight = false;
            this.grundpreisMasseinheitUnitControl.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.grundpreisMasseinheitUnitControl.Properties.DropDownRows = 20;
            this.grundpreisMasseinheitUnitControl.Properties.NullValuePrompt = null;
            this.grundpreisMasseinheitUnitControl.Properties.ShowNullValuePrompt = ShowNullValuePromptOptions.EmptyValue | ShowNullValuePromptOptions.EditorFocused | ShowNullValuePromptOptions.EditorReadOnly;
            this.grundpreisMasseinheitUnitControl.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.myNormalTablePanel1.SetRow(this.grundpreisMasseinheitUnitControl, 1);
            this.grundpreisMasseinheitUnitControl.Size = new System.Drawing.Size(82, 30);
            this.grundpreisMasseinheitUnitControl.TabIndex = 25;
            // 
            // mySimpleSvgPictureControl2
            // 
            this.myNormalTablePanel2.SetColumn(this.mySimpleSvgPictureControl2, 1);
            this.mySimpleSvgPictureControl2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mySimpleSvgPictureControl2.Dock = System.Windows.Forms.DockStyle.Left;
            this.mySimpleSvgPictureControl2.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.mySimpleSvgPictureControl2.ImageBackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.mySimpleSvgPictureControl2.ImageForeColor = System.Drawing.Color.FromArgb(106, 106, 106);
            this.mySimpleSvgPictureControl2.Location = new System.Drawing.Point(394, 0);
            this.mySimpleSvgPictureControl2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.mySimpleSvgPictureControl2.Name = "mySimpleSvgPictureControl2";
            this.myNormalTablePanel2.SetRow(this.mySimpleSvgPictureControl2, 0);
            this.mySimpleSvgPictureControl2.Size = new System.Drawing.Size(14, 17);
            this.mySimpleSvgPictureControl2.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("mySimpleSvgPictureControl2.SvgImage")));
            this.mySimpleSvgPictureControl2.TabIndex = 29;
            this.mySimpleSvgPictureControl2.Text = "mySimpleSvgPictureControl1";
            this.toolTipController.SetToolTip(this.mySimpleSvgPictureControl2, "Weitere Infos");
            this.mySimpleSvgPictureControl2.Click += new System.EventHandler(this.mySimpleSvgPictureControl2_Click);
            // 
            // grundpreisCheckEdit
            // 
            this.myNormalTablePanel2.SetColumn(this.grundpreisCheckEdit, 0);
            this.grundpreisCheckEdit.Location = new System.Drawing.Point(0, 0);
            this.grundpreisCheckEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.grundpreisCheckEdit.Name = "grundpreisCheckEdit";
            this.grundpreisCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.grundpreisCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.grundpreisCheckEdit.Properties.Appearance.Options.UseFont = true;
            this.grundpreisCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            this.grundpreisCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.grundpreisCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.grundpreisCheckEdit.Properties.AutoWidth = true;
            this.grundpreisCheckEdit.Properties.Caption = "Grundpreis für diesen Artikel anzeigen";
            this.myNormalTablePanel2.SetRow(this.grundpreisCheckEdit, 0);
            this.grundpreisCheckEdit.Size = new System.Drawing.Size(247, 17);
            this.grundpreisCheckEdit.TabIndex = 21;
            // 
            // grundpreisMasseinheitValueControl
            // 
            this.myNormalTablePanel1.SetColumn(this.grundpreisMasseinheitValueControl, 0);
            this.grundpreisMasseinheitValueControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.grundpreisMasseinheitValueControl.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.grundpreisMasseinheitValueControl.Location = new System.Drawing.Point(0, 20);
            this.grundpreisMasseinheitValueControl.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.grundpreisMasseinheitValueControl.MaxWidth = 0;
            this.grundpreisMasseinheitValueControl.MinWidth = 0;
            this.grundpreisMasseinheitValueControl.Name = "grundpreisMasseinheitValueControl";
            this.grundpreisMasseinheitValueControl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.grundpreisMasseinheitValueControl.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.grundpreisMasseinheitValueControl.Properties.Appearance.Options.UseFont = true;
            this.grundpreisMasseinheitValueControl.Properties.Appearance.Options.UseForeColor = true;
            this.grundpreisMasseinheitValueControl.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.grundpreisMasseinheitValueControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.grundpreisMasseinheitValueControl.Properties.AutoHeight = false;
            this.grundpreisMasseinheitValueControl.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.grundpreisMasseinheitValueControl.Properties.MaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.myNormalTablePanel1.SetRow(this.grundpreisMasseinheitValueControl, 1);
            this.grundpreisMasseinheitValueControl.Size = new System.Drawing.Size(111, 30);
            this.grundpreisMasseinheitValueControl.TabIndex = 24;
            // 
            // grundpreisMasseinheitLabel
            // 
            this.grundpreisMasseinheitLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.grundpreisMasseinheitLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.grundpreisMasseinheitLabel.Appearance.Options.UseFont = true;
            this.grundpreisMasseinheitLabel.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.grundpreisMasseinheitLabel, 0);
            this.grundpreisMasseinheitLabel.IsGrayed = false;
            this.grundpreisMasseinheitLabel.Location = new System.Drawing.Point(0, 0);
            this.grundpreisMasseinheitLabel.Margin = new System.Windows.Forms.Padding(0, 0, 7, 3);
            this.grundpreisMasseinheitLabel.Name = "grundpreisMasseinheitLabel";
            this.myNormalTablePanel1.SetRow(this.grundpreisMasseinheitLabel, 0);
            this.grundpreisMasseinheitLabel.Size = new System.Drawing.Size(107, 17);
            this.grundpreisMasseinheitLabel.TabIndex = 23;
            this.grundpreisMasseinheitLabel.Text = "Maßeinheit Artikel:";
            // 
            // grundpreisBasiseinheitValueControl
            // 
            this.myNormalTablePanel1.SetColumn(this.grundpreisBasiseinheitValueControl, 3);
            this.grundpreisBasiseinheitValueControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.grundpreisBasiseinheitValueControl.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.grundpreisBasiseinheitValueControl.Location = new System.Drawing.Point(216, 20);
            this.grundpreisBasiseinheitValueControl.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.grundpreisBasiseinheitValueControl.MaxWidth = 0;
            this.grundpreisBasiseinheitValueControl.MinWidth = 0;
            this.grundpreisBasiseinheitValueControl.Name = "grundpreisBasiseinheitValueControl";
            this.grundpreisBasiseinheitValueControl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.grundpreisBasiseinheitValueControl.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.grundpreisBasiseinheitValueControl.Properties.Appearance.Options.UseFont = true;
            this.grundpreisBasiseinheitValueControl.Properties.Appearance.Options.UseForeColor = true;
            this.grundpreisBasiseinheitValueControl.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.grundpreisBasiseinheitValueControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.grundpreisBasiseinheitValueControl.Properties.AutoHeight = false;
            this.grundpreisBasiseinheitValueControl.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.grundpreisBasiseinheitValueControl.Properties.MaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.myNormalTablePanel1.SetRow(this.grundpreisBasiseinheitValueControl, 1);
            this.grundpreisBasiseinheitValueControl.Size = new System.Drawing.Size(107, 30);
            this.grundpreisBasiseinheitValueControl.TabIndex = 27;
            // 
            // grundpreisBasiseinheitLabel
            // 
            this.grundpreisBasiseinheitLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.grundpreisBasiseinheitLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.grundpreisBasiseinheitLabel.Appearance.Options.UseFont = true;
            this.grundpreisBasiseinheitLabel.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.grundpreisBasiseinheitLabel, 3);
            this.grundpreisBasiseinheitLabel.IsGrayed = false;
            this.grundpreisBasiseinheitLabel.Location = new System.Drawing.Point(216, 0);
            this.grundpreisBasiseinheitLabel.Margin = new System.Windows.Forms.Padding(0, 0, 7, 3);
            this.grundpreisBasiseinheitLabel.Name = "grundpreisBasiseinheitLabel";
            this.myNormalTablePanel1.SetRow(this.grundpreisBasiseinheitLabel, 0);
            this.grundpreisBasiseinheitLabel.Size = new System.Drawing.Size(70, 17);
            this.grundpreisBasiseinheitLabel.TabIndex = 26;
            this.grundpreisBasiseinheitLabel.Text = "Basiseinheit:";
            // 
            // toolTipController
            // 
            this.toolTipController.AutoPopDelay = 50000;
            this.toolTipController.InitialDelay = 200;
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.AutoSize = false;
            this.myNormalTablePanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.myNormalTablePanel2.SetColumn(this.myNormalTablePanel1, 0);
            this.myNormalTablePanel1.Columns.AddRange(new TablePanelColumn[] {
            new TablePanelColumn(TablePanelEntityStyle.AutoSize, 5F),
            new TablePanelColumn(TablePanelEntityStyle.AutoSize, 50F),
            new TablePanelColumn(TablePanelEntityStyle.Separator, 50F),
            new TablePanelColumn(TablePanelEntityStyle.AutoSize, 50F),
            new TablePanelColumn(TablePanelEntityStyle.AutoSize, 50F),
            new TablePanelColumn(TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel2.SetColumnSpan(this.myNormalTablePanel1, 2);
            this.myNormalTablePanel1.Controls.Add(this.grundpreisMasseinheitLabel);
            this.myNormalTablePanel1.Controls.Add(this.grundpreisMasseinheitValueControl);
            this.myNormalTablePanel1.Controls.Add(this.grundpreisMasseinheitUnitControl);
            this.myNormalTablePanel1.Controls.Add(this.grundpreisBasiseinheitLabel);
            this.myNormalTablePanel1.Controls.Add(this.grundpreisBasiseinheitUnitControl);
            this.myNormalTablePanel1.Controls.Add(this.grundpreisBasiseinheitValueControl);
            this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 86);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel2.SetRow(this.myNormalTablePanel1, 4);
            this.myNormalTablePanel1.Rows.AddRange(new TablePanelRow[] {
            new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
            new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
            new TablePanelRow(TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Size = new System.Drawing.Size(408, 70);
            this.myNormalTablePanel1.TabIndex = 30;
            // 
            // myNormalTablePanel2
            // 
            this.myNormalTablePanel2.Columns.AddRange(new TablePanelColumn[] {
            new TablePanelColumn(TablePanelEntityStyle.Relative, 100F),
            new TablePanelColumn(TablePanelEntityStyle.AutoSize, 5F)});
            this.myNormalTablePanel2.Controls.Add(this.grundpreisCheckEdit);
            this.myNormalTablePanel2.Controls.Add(this.myNormalTablePanel1);
            this.myNormalTablePanel2.Controls.Add(this.mySimpleSvgPictureControl2);
            this.myNormalTablePanel2.Controls.Add(this.grundpreisLabel);
            this.myNormalTablePanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel2.Location = new System.Drawing.Point(14, 14);
            this.myNormalTablePanel2.Name = "myNormalTablePanel2";
            this.myNormalTablePanel2.Rows.AddRange(new TablePanelRow[] {
            new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
            new TablePanelRow(TablePanelEntityStyle.Separator, 26F),
            new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
            new TablePanelRow(TablePanelEntityStyle.Separator, 26F),
            new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
            new TablePanelRow(TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel2.Size = new System.Drawing.Size(408, 136);
            this.myNormalTablePanel2.TabIndex = 0;
            // 
            // ShopArticleGrundpreisControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.Controls.Add(this.myNormalTablePanel2);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ShopArticleGrundpreisControl";
            this.Padding = new System.Windows.Forms.Padding(14);
            this.Size = new System.Drawing.Size(436, 164);
            this.Load += new System.EventHandler(this.ShopArticleGrundpreisControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grundpreisBasiseinheitUnitControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grundpreisMasseinheitUnitControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grundpreisCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grundpreisMasseinheitValueControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grundpreisMasseinheitValueControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grundpreisBasiseinheitValueControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grundpreisBasiseinheitValueControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.myNormalTablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel2)).EndInit();
            this.myNormalTablePanel2.ResumeLayout(false);
            this.myNormalTablePanel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private MyLabelControl grundpreisLabel;
        private MyComboBoxEdit grundpreisBasiseinheitUnitControl;
        private MyComboBoxEdit grundpreisMasseinheitUnitControl;
        private MySimpleSvgPictureControl mySimpleSvgPictureControl2;
        private MyToolTipController toolTipController;
        private MyCheckEdit grundpreisCheckEdit;
        private MySpinEdit grundpreisMasseinheitValueControl;
        private MyLabelControl grundpreisMasseinheitLabel;
        private MySpinEdit grundpreisBasiseinheitValueControl;
        private MyLabelControl grundpreisBasiseinheitLabel;
        private MyNormalTablePanel myNormalTablePanel1;
        private MyNormalTablePanel myNormalTablePanel2;
    }
}
