using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.MiscControls;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Padding2Tb
{
    partial class Padding2TbUserControlContentControl
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit allSameCheckEdit;

        private System.Windows.Forms.Timer changedTimer;
        private ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton CmdOK;
        private ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit paddingTopSpinEdit;
        private ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit paddingTopUnitControl;
        private ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit paddingBottomUnitControl;
        private ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit paddingBottomSpinEdit;
        private ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl18;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl1;
        private ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel2;
        private Padding4.DeleteHoverButtonControl topDeleteHoverButtonControl;
        private Padding4.DeleteHoverButtonControl bottomDeleteHoverButtonControl;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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

            this.allSameCheckEdit = new MyCheckEdit();
            this.changedTimer = new System.Windows.Forms.Timer(this.components);
            this.CmdOK = new ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.paddingTopSpinEdit = new ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit();
            this.paddingTopUnitControl = new ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
            this.paddingBottomUnitControl = new ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
            this.paddingBottomSpinEdit = new ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit();
            this.topDeleteHoverButtonControl = new Padding4.DeleteHoverButtonControl();
            this.bottomDeleteHoverButtonControl = new Padding4.DeleteHoverButtonControl();
            this.labelControl18 = new ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.myLabelControl1 = new ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.myNormalTablePanel1 = new MyNormalTablePanel();
            this.myNormalTablePanel2 = new MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.allSameCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.paddingTopSpinEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.paddingTopSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.paddingTopUnitControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.paddingBottomUnitControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.paddingBottomSpinEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.paddingBottomSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel2)).BeginInit();
            this.myNormalTablePanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // allSameCheckEdit
            //
            this.myNormalTablePanel1.SetColumn(this.allSameCheckEdit, 0);
            this.myNormalTablePanel1.SetColumnSpan(this.allSameCheckEdit, 2);
            this.allSameCheckEdit.Location = new System.Drawing.Point(0, 146);
            this.allSameCheckEdit.Margin = new System.Windows.Forms.Padding(0);
            this.allSameCheckEdit.Name = "allSameCheckEdit";
            this.allSameCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.allSameCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.allSameCheckEdit.Properties.Appearance.Options.UseFont = true;
            this.allSameCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            this.allSameCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.allSameCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.allSameCheckEdit.Properties.AutoWidth = true;
            this.allSameCheckEdit.Properties.Caption = "Beide gleich";
            this.myNormalTablePanel1.SetRow(this.allSameCheckEdit, 6);
            this.allSameCheckEdit.Size = new System.Drawing.Size(94, 17);
            this.allSameCheckEdit.TabIndex = 8;
            this.allSameCheckEdit.CheckedChanged += new System.EventHandler(this.allSameCheckEdit_CheckedChanged);
            //
            // changedTimer
            //
            this.changedTimer.Interval = 200;
            this.changedTimer.Tick += new System.EventHandler(this.changedTimer_Tick);
            //
            // CmdOK
            //
            this.CmdOK.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.CmdOK.Appearance.Options.UseFont = true;
            this.CmdOK.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.CmdOK.AppearanceDisabled.Options.UseForeColor = true;
            this.myNormalTablePanel2.SetColumn(this.CmdOK, 1);
            this.CmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.CmdOK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CmdOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.CmdOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.CmdOK.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.CmdOK.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.CmdOK.Location = new System.Drawing.Point(86, 0);
            this.CmdOK.Margin = new System.Windows.Forms.Padding(0);
            this.CmdOK.Name = "CmdOK";
            this.myNormalTablePanel2.SetRow(this.CmdOK, 0);
            this.CmdOK.Size = new System.Drawing.Size(83, 26);
            this.CmdOK.TabIndex = 9;
            this.CmdOK.Text = "OK";
            this.CmdOK.WantDrawFocusRectangle = true;
            this.CmdOK.Click += new System.EventHandler(this.buttonOK_Click);
            //
            // paddingTopSpinEdit
            //
            this.myNormalTablePanel1.SetColumn(this.paddingTopSpinEdit, 0);
            this.paddingTopSpinEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this.paddingTopSpinEdit.EditValue = ((decimal)(new decimal(new int[] {
            10,
            0,
            0,
            0})));
            this.paddingTopSpinEdit.Location = new System.Drawing.Point(0, 23);
            this.paddingTopSpinEdit.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.paddingTopSpinEdit.MaxWidth = 0;
            this.paddingTopSpinEdit.MinWidth = 0;
            this.paddingTopSpinEdit.Name = "paddingTopSpinEdit";
            this.paddingTopSpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.paddingTopSpinEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.paddingTopSpinEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.paddingTopSpinEdit.Properties.Appearance.Options.UseFont = true;
            this.paddingTopSpinEdit.Properties.Appearance.Options.UseForeColor = true;
            this.paddingTopSpinEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.paddingTopSpinEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.paddingTopSpinEdit.Properties.AutoHeight = false;
            this.paddingTopSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.paddingTopSpinEdit.Properties.Mask.EditMask = "f2";
            this.paddingTopSpinEdit.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.paddingTopSpinEdit.Properties.MinValue = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.myNormalTablePanel1.SetRow(this.paddingTopSpinEdit, 1);
            this.paddingTopSpinEdit.Size = new System.Drawing.Size(76, 30);
            this.paddingTopSpinEdit.TabIndex = 1;
            this.paddingTopSpinEdit.EditValueChanged += new System.EventHandler(this.spinEdit_EditValueChanged);
            //
            // paddingTopUnitControl
            //
            this.myNormalTablePanel1.SetColumn(this.paddingTopUnitControl, 1);
            this.paddingTopUnitControl.DisplayMember = null;
            this.paddingTopUnitControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.paddingTopUnitControl.Location = new System.Drawing.Point(79, 23);
            this.paddingTopUnitControl.Margin = new System.Windows.Forms.Padding(0);
            this.paddingTopUnitControl.MaxWidth = 0;
            this.paddingTopUnitControl.MinWidth = 0;
            this.paddingTopUnitControl.Name = "paddingTopUnitControl";
            this.paddingTopUnitControl.Properties.AllowFocused = false;
            this.paddingTopUnitControl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.paddingTopUnitControl.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.paddingTopUnitControl.Properties.Appearance.Options.UseFont = true;
            this.paddingTopUnitControl.Properties.Appearance.Options.UseForeColor = true;
            this.paddingTopUnitControl.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.paddingTopUnitControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.paddingTopUnitControl.Properties.AutoHeight = false;
            this.paddingTopUnitControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.paddingTopUnitControl.Properties.DropDownRows = 20;
            this.paddingTopUnitControl.Properties.NullValuePrompt = null;
            this.paddingTopUnitControl.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.ShowAlways;
            this.paddingTopUnitControl.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.myNormalTablePanel1.SetRow(this.paddingTopUnitControl, 1);
            this.paddingTopUnitControl.Size = new System.Drawing.Size(70, 30);
            this.paddingTopUnitControl.TabIndex = 2;
            this.paddingTopUnitControl.EditValueChanged += new System.EventHandler(this.comboBox_EditValueChanged);
            //
            // paddingBottomUnitControl
            //
            this.myNormalTablePanel1.SetColumn(this.paddingBottomUnitControl, 1);
            this.paddingBottomUnitControl.DisplayMember = null;
            this.paddingBottomUnitControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.paddingBottomUnitControl.Location = new System.Drawing.Point(79, 96);
            this.paddingBottomUnitControl.Margin = new System.Windows.Forms.Padding(0);
            this.paddingBottomUnitControl.MaxWidth = 0;
            this.paddingBottomUnitControl.MinWidth = 0;
            this.paddingBottomUnitControl.Name = "paddingBottomUnitControl";
            this.paddingBottomUnitControl.Properties.AllowFocused = false;
            this.paddingBottomUnitControl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.paddingBottomUnitControl.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.paddingBottomUnitControl.Properties.Appearance.Options.UseFont = true;
            this.paddingBottomUnitControl.Properties.Appearance.Options.UseForeColor = true;
            this.paddingBottomUnitControl.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.paddingBottomUnitControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.paddingBottomUnitControl.Properties.AutoHeight = false;
            this.paddingBottomUnitControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.paddingBottomUnitControl.Properties.DropDownRows = 20;
            this.paddingBottomUnitControl.Properties.NullValuePrompt = null;
            this.paddingBottomUnitControl.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.ShowAlways;
            this.paddingBottomUnitControl.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.myNormalTablePanel1.SetRow(this.paddingBottomUnitControl, 4);
            this.paddingBottomUnitControl.Size = new System.Drawing.Size(70, 30);
            this.paddingBottomUnitControl.TabIndex = 6;
            this.paddingBottomUnitControl.EditValueChanged += new System.EventHandler(this.comboBox_EditValueChanged);
            //
            // paddingBottomSpinEdit
            //
            this.myNormalTablePanel1.SetColumn(this.paddingBottomSpinEdit, 0);
            this.paddingBottomSpinEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this.paddingBottomSpinEdit.EditValue = ((decimal)(new decimal(new int[] {
            10,
            0,
            0,
            0})));
            this.paddingBottomSpinEdit.Location = new System.Drawing.Point(0, 96);
            this.paddingBottomSpinEdit.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.paddingBottomSpinEdit.MaxWidth = 0;
            this.paddingBottomSpinEdit.MinWidth = 0;
            this.paddingBottomSpinEdit.Name = "paddingBottomSpinEdit";
            this.paddingBottomSpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.paddingBottomSpinEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.paddingBottomSpinEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.paddingBottomSpinEdit.Properties.Appearance.Options.UseFont = true;
            this.paddingBottomSpinEdit.Properties.Appearance.Options.UseForeColor = true;
            this.paddingBottomSpinEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.paddingBottomSpinEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.paddingBottomSpinEdit.Properties.AutoHeight = false;
            this.paddingBottomSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.paddingBottomSpinEdit.Properties.Mask.EditMask = "f2";
            this.paddingBottomSpinEdit.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.paddingBottomSpinEdit.Properties.MinValue = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.myNormalTablePanel1.SetRow(this.paddingBottomSpinEdit, 4);
            this.paddingBottomSpinEdit.Size = new System.Drawing.Size(76, 30);
            this.paddingBottomSpinEdit.TabIndex = 5;
            this.paddingBottomSpinEdit.EditValueChanged += new System.EventHandler(this.spinEdit_EditValueChanged);
            //
            // topDeleteHoverButtonControl
            //
            this.topDeleteHoverButtonControl.BackColor = System.Drawing.Color.Transparent;
            this.topDeleteHoverButtonControl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.topDeleteHoverButtonControl.Location = new System.Drawing.Point(166, 48);
            this.topDeleteHoverButtonControl.Name = "topDeleteHoverButtonControl";
            this.topDeleteHoverButtonControl.Size = new System.Drawing.Size(16, 16);
            this.topDeleteHoverButtonControl.TabIndex = 3;
            this.topDeleteHoverButtonControl.TabStop = false;
            this.topDeleteHoverButtonControl.ToolTipText = "Wert löschen";
            this.topDeleteHoverButtonControl.DeleteClick += new System.EventHandler(this.topDeleteHoverButtonControl_DeleteClick);
            //
            // bottomDeleteHoverButtonControl
            //
            this.bottomDeleteHoverButtonControl.BackColor = System.Drawing.Color.Transparent;
            this.bottomDeleteHoverButtonControl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bottomDeleteHoverButtonControl.Location = new System.Drawing.Point(166, 118);
            this.bottomDeleteHoverButtonControl.Name = "bottomDeleteHoverButtonControl";
            this.bottomDeleteHoverButtonControl.Size = new System.Drawing.Size(16, 16);
            this.bottomDeleteHoverButtonControl.TabIndex = 7;
            this.bottomDeleteHoverButtonControl.TabStop = false;
            this.bottomDeleteHoverButtonControl.ToolTipText = "Wert löschen";
            this.bottomDeleteHoverButtonControl.DeleteClick += new System.EventHandler(this.bottomDeleteHoverButtonControl_DeleteClick);
            //
            // labelControl18
            //
            this.labelControl18.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.labelControl18.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.labelControl18.Appearance.Options.UseFont = true;
            this.labelControl18.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.labelControl18, 0);
            this.myNormalTablePanel1.SetColumnSpan(this.labelControl18, 2);
            this.labelControl18.IsGrayed = false;
            this.labelControl18.Location = new System.Drawing.Point(0, 3);
            this.labelControl18.Name = "labelControl18";
            this.myNormalTablePanel1.SetRow(this.labelControl18, 0);
            this.labelControl18.Size = new System.Drawing.Size(35, 17);
            this.labelControl18.TabIndex = 0;
            this.labelControl18.Text = "Oben:";
            //
            // myLabelControl1
            //
            this.myLabelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.myLabelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.myLabelControl1.Appearance.Options.UseFont = true;
            this.myLabelControl1.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.myLabelControl1, 0);
            this.myNormalTablePanel1.SetColumnSpan(this.myLabelControl1, 2);
            this.myLabelControl1.IsGrayed = false;
            this.myLabelControl1.Location = new System.Drawing.Point(0, 76);
            this.myLabelControl1.Name = "myLabelControl1";
            this.myNormalTablePanel1.SetRow(this.myLabelControl1, 3);
            this.myLabelControl1.Size = new System.Drawing.Size(37, 17);
            this.myLabelControl1.TabIndex = 4;
            this.myLabelControl1.Text = "Unten:";
            //
            // myNormalTablePanel1
            //
            this.myNormalTablePanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Percent, 100F)});
            this.myNormalTablePanel1.Controls.Add(this.myNormalTablePanel2);
            this.myNormalTablePanel1.Controls.Add(this.labelControl18);
            this.myNormalTablePanel1.Controls.Add(this.paddingTopSpinEdit);
            this.myNormalTablePanel1.Controls.Add(this.myLabelControl1);
            this.myNormalTablePanel1.Controls.Add(this.paddingTopUnitControl);
            this.myNormalTablePanel1.Controls.Add(this.allSameCheckEdit);
            this.myNormalTablePanel1.Controls.Add(this.paddingBottomUnitControl);
            this.myNormalTablePanel1.Controls.Add(this.paddingBottomSpinEdit);
            this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel1.Location = new System.Drawing.Point(16, 16);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Percent, 100F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 26F)});
            this.myNormalTablePanel1.Size = new System.Drawing.Size(169, 209);
            this.myNormalTablePanel1.TabIndex = 12;
            //
            // myNormalTablePanel2
            //
            this.myNormalTablePanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.myNormalTablePanel1.SetColumn(this.myNormalTablePanel2, 0);
            this.myNormalTablePanel2.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Percent, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 83F)});
            this.myNormalTablePanel1.SetColumnSpan(this.myNormalTablePanel2, 3);
            this.myNormalTablePanel2.Controls.Add(this.CmdOK);
            this.myNormalTablePanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel2.Location = new System.Drawing.Point(0, 183);
            this.myNormalTablePanel2.Name = "myNormalTablePanel2";
            this.myNormalTablePanel1.SetRow(this.myNormalTablePanel2, 9);
            this.myNormalTablePanel2.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Percent, 100F)});
            this.myNormalTablePanel2.Size = new System.Drawing.Size(169, 26);
            this.myNormalTablePanel2.TabIndex = 13;
            //
            // Padding2TbUserControlContentControl
            //
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.myNormalTablePanel1);
            this.Controls.Add(this.bottomDeleteHoverButtonControl);
            this.Controls.Add(this.topDeleteHoverButtonControl);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "Padding2TbUserControlContentControl";
            this.Padding = new System.Windows.Forms.Padding(16);
            this.Size = new System.Drawing.Size(201, 241);
            ((System.ComponentModel.ISupportInitialize)(this.allSameCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.paddingTopSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.paddingTopSpinEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.paddingTopUnitControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.paddingBottomUnitControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.paddingBottomSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.paddingBottomSpinEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.myNormalTablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel2)).EndInit();
            this.myNormalTablePanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
