namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.CssGradientSelect
{
    using System;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Drawing;
    using DevExpress.Utils;
    using DevExpress.Utils.Layout;
    using DevExpress.XtraEditors;
    using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
    using NorvoFen.ExtendedControls.Core.Specialized.AngleSelection;
    using NorvoFen.ExtendedControls.Core.Specialized.Gradient.GradientSelection.Frontend;
    using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
    using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
    using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
    using NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit;
    using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
    using NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;

    partial class CssGradientSelectEditForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        private void InitializeComponent()
        {
            NorvoFen.ExtendedControls.Core.Specialized.AngleSelection.MyAngleSelectorDimensions myAngleSelectorDimensions1 = new NorvoFen.ExtendedControls.Core.Specialized.AngleSelection.MyAngleSelectorDimensions();
            this.formBottomPanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel();
            this.buttonCancel = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.buttonOK = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.placeholderBackColorActive = new NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit();
            this.myLabelControl6 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.gradientControl = new NorvoFen.ExtendedControls.Core.Specialized.Gradient.GradientSelection.Frontend.GradientSelectionControl();
            this.angleSelectControl = new NorvoFen.ExtendedControls.Core.Specialized.AngleSelection.AngleSelector();
            this.sizeYSpinEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit();
            this.repeatXCheckEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            this.sizeXSpinEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit();
            this.sizeYUnitComboBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
            this.repeatYCheckEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            this.sizeXUnitComboBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
            this.angleSpinEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit();
            this.myLabelControl3 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.myLabelControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.formTopHorizontalLine = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine();
            this.tablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel();
            this.myFormMainContentTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFormMainContentTablePanel();
            this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            this.myNormalTablePanel2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            this.formBottomPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.placeholderBackColorActive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.placeholderBackColorActive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sizeYSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sizeYSpinEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repeatXCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sizeXSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sizeXSpinEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sizeYUnitComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repeatYCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sizeXUnitComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.angleSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.angleSpinEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.tablePanel1).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.myFormMainContentTablePanel1).BeginInit();
            this.myFormMainContentTablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.myNormalTablePanel1).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.myNormalTablePanel2).BeginInit();
            this.myNormalTablePanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // formBottomPanel1
            // 
            this.formBottomPanel1.Controls.Add(this.tablePanel1);
            this.formBottomPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 13F);
            this.formBottomPanel1.Location = new System.Drawing.Point(0, 282);
            this.formBottomPanel1.Name = "formBottomPanel1";
            this.formBottomPanel1.Size = new System.Drawing.Size(476, 44);
            this.formBottomPanel1.TabIndex = 1;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.buttonCancel.Appearance.Options.UseFont = true;
            this.buttonCancel.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.buttonCancel, 2);
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCancel.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonCancel.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonCancel.Location = new System.Drawing.Point(353, 0);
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
            this.buttonOK.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.buttonOK.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.buttonOK, 1);
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonOK.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonOK.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonOK.Location = new System.Drawing.Point(255, 0);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.buttonOK.Name = "buttonOK";
            this.tablePanel1.SetRow(this.buttonOK, 0);
            this.buttonOK.Size = new System.Drawing.Size(93, 26);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.WantDrawFocusRectangle = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // placeholderBackColorActive
            // 
            this.myNormalTablePanel2.SetColumn(this.placeholderBackColorActive, 1);
            this.placeholderBackColorActive.EditValue = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.placeholderBackColorActive.Location = new System.Drawing.Point(44, 136);
            this.placeholderBackColorActive.Name = "placeholderBackColorActive";
            this.placeholderBackColorActive.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.placeholderBackColorActive.Properties.Appearance.Options.UseFont = true;
            this.placeholderBackColorActive.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.placeholderBackColorActive.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.placeholderBackColorActive.Properties.AutoHeight = false;
            this.placeholderBackColorActive.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.placeholderBackColorActive.Properties.IsFloatValue = false;
            this.placeholderBackColorActive.Properties.Mask.EditMask = "N00";
            this.placeholderBackColorActive.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.placeholderBackColorActive.Properties.MinValue = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.myNormalTablePanel2.SetRow(this.placeholderBackColorActive, 4);
            this.placeholderBackColorActive.Size = new System.Drawing.Size(93, 30);
            this.placeholderBackColorActive.TabIndex = 12;
            this.placeholderBackColorActive.ToolTip = "Width";
            // 
            // myLabelControl6
            // 
            this.myLabelControl6.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.myLabelControl6.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.myLabelControl6.Appearance.Options.UseFont = true;
            this.myLabelControl6.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel2.SetColumn(this.myLabelControl6, 0);
            this.myLabelControl6.IsGrayed = false;
            this.myLabelControl6.Location = new System.Drawing.Point(0, 142);
            this.myLabelControl6.Name = "myLabelControl6";
            this.myNormalTablePanel2.SetRow(this.myLabelControl6, 4);
            this.myLabelControl6.Size = new System.Drawing.Size(36, 17);
            this.myLabelControl6.TabIndex = 11;
            this.myLabelControl6.Text = "Farbe:";
            // 
            // gradientControl
            // 
            this.gradientControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.myFormMainContentTablePanel1.SetColumn(this.gradientControl, 0);
            this.myFormMainContentTablePanel1.SetColumnSpan(this.gradientControl, 4);
            this.gradientControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientControl.Location = new System.Drawing.Point(16, 16);
            this.gradientControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 14);
            this.gradientControl.Name = "gradientControl";
            this.myFormMainContentTablePanel1.SetRow(this.gradientControl, 0);
            this.gradientControl.Size = new System.Drawing.Size(444, 56);
            this.gradientControl.TabIndex = 0;
            this.gradientControl.NeedUpdateUI += new System.EventHandler(this.gradientControl_NeedUpdateUI);
            this.gradientControl.DoEditStopMark += new System.EventHandler<NorvoFen.ExtendedControls.Core.Specialized.Gradient.GradientSelection.Frontend.DoEditStopMarkEventArgs>(this.gradientControl_DoEditStopMark);
            // 
            // angleSelectControl
            // 
            this.angleSelectControl.Angle = 0;
            this.angleSelectControl.BackColor = System.Drawing.Color.Transparent;
            this.myNormalTablePanel1.SetColumn(this.angleSelectControl, 0);
            myAngleSelectorDimensions1.AngleLineColorHover = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            myAngleSelectorDimensions1.AngleLineColorNormal = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            myAngleSelectorDimensions1.AngleLineColorPressed = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            myAngleSelectorDimensions1.AngleLineSize = 1.5F;
            myAngleSelectorDimensions1.CenterColorHover = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            myAngleSelectorDimensions1.CenterColorNormal = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            myAngleSelectorDimensions1.CenterColorPressed = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            myAngleSelectorDimensions1.CircleColorHover = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(191)))), ((int)(((byte)(193)))));
            myAngleSelectorDimensions1.CircleColorNormal = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(191)))), ((int)(((byte)(193)))));
            myAngleSelectorDimensions1.CircleColorPressed = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(191)))), ((int)(((byte)(193)))));
            myAngleSelectorDimensions1.CircleSize = 1F;
            myAngleSelectorDimensions1.InnerColorHover = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(145)))), ((int)(((byte)(230)))));
            myAngleSelectorDimensions1.InnerColorNormal = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            myAngleSelectorDimensions1.InnerColorPressed = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(215)))));
            myAngleSelectorDimensions1.InnerSize = 4;
            this.angleSelectControl.Dimensions = myAngleSelectorDimensions1;
            this.angleSelectControl.Location = new System.Drawing.Point(0, 0);
            this.angleSelectControl.Margin = new System.Windows.Forms.Padding(0, 0, 8, 0);
            this.angleSelectControl.Name = "angleSelectControl";
            this.myNormalTablePanel1.SetRow(this.angleSelectControl, 0);
            this.angleSelectControl.Size = new System.Drawing.Size(64, 64);
            this.angleSelectControl.TabIndex = 1;
            this.angleSelectControl.AngleChanged += new NorvoFen.ExtendedControls.Core.Specialized.AngleSelection.AngleSelector.AngleChangedDelegate(this.angleSelectControl_AngleChanged);
            // 
            // sizeYSpinEdit
            // 
            this.myNormalTablePanel2.SetColumn(this.sizeYSpinEdit, 1);
            this.sizeYSpinEdit.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.sizeYSpinEdit.Location = new System.Drawing.Point(44, 37);
            this.sizeYSpinEdit.Margin = new System.Windows.Forms.Padding(0, 0, 4, 7);
            this.sizeYSpinEdit.Name = "sizeYSpinEdit";
            this.sizeYSpinEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.sizeYSpinEdit.Properties.Appearance.Options.UseFont = true;
            this.sizeYSpinEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.sizeYSpinEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.sizeYSpinEdit.Properties.AutoHeight = false;
            this.sizeYSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.sizeYSpinEdit.Properties.Mask.EditMask = "f2";
            this.sizeYSpinEdit.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.sizeYSpinEdit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.myNormalTablePanel2.SetRow(this.sizeYSpinEdit, 1);
            this.sizeYSpinEdit.Size = new System.Drawing.Size(93, 30);
            this.sizeYSpinEdit.TabIndex = 7;
            // 
            // repeatXCheckEdit
            // 
            this.myNormalTablePanel2.SetColumn(this.repeatXCheckEdit, 0);
            this.myNormalTablePanel2.SetColumnSpan(this.repeatXCheckEdit, 3);
            this.repeatXCheckEdit.Location = new System.Drawing.Point(0, 81);
            this.repeatXCheckEdit.Margin = new System.Windows.Forms.Padding(0, 7, 0, 7);
            this.repeatXCheckEdit.Name = "repeatXCheckEdit";
            this.repeatXCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.repeatXCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.repeatXCheckEdit.Properties.Appearance.Options.UseFont = true;
            this.repeatXCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            this.repeatXCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.repeatXCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.repeatXCheckEdit.Properties.AutoWidth = true;
            this.repeatXCheckEdit.Properties.Caption = "Horizontal wiederholen";
            this.myNormalTablePanel2.SetRow(this.repeatXCheckEdit, 2);
            this.repeatXCheckEdit.Size = new System.Drawing.Size(159, 17);
            this.repeatXCheckEdit.TabIndex = 9;
            // 
            // sizeXSpinEdit
            // 
            this.myNormalTablePanel2.SetColumn(this.sizeXSpinEdit, 1);
            this.sizeXSpinEdit.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.sizeXSpinEdit.Location = new System.Drawing.Point(44, 0);
            this.sizeXSpinEdit.Margin = new System.Windows.Forms.Padding(0, 0, 4, 7);
            this.sizeXSpinEdit.Name = "sizeXSpinEdit";
            this.sizeXSpinEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.sizeXSpinEdit.Properties.Appearance.Options.UseFont = true;
            this.sizeXSpinEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.sizeXSpinEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.sizeXSpinEdit.Properties.AutoHeight = false;
            this.sizeXSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.sizeXSpinEdit.Properties.Mask.EditMask = "f2";
            this.sizeXSpinEdit.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.sizeXSpinEdit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.myNormalTablePanel2.SetRow(this.sizeXSpinEdit, 0);
            this.sizeXSpinEdit.Size = new System.Drawing.Size(93, 30);
            this.sizeXSpinEdit.TabIndex = 4;
            // 
            // sizeYUnitComboBox
            // 
            this.myNormalTablePanel2.SetColumn(this.sizeYUnitComboBox, 2);
            this.sizeYUnitComboBox.DisplayMember = null;
            this.sizeYUnitComboBox.Location = new System.Drawing.Point(141, 37);
            this.sizeYUnitComboBox.Name = "sizeYUnitComboBox";
            this.sizeYUnitComboBox.Properties.AllowFocused = false;
            this.sizeYUnitComboBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.sizeYUnitComboBox.Properties.Appearance.Options.UseFont = true;
            this.sizeYUnitComboBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.sizeYUnitComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.sizeYUnitComboBox.Properties.AutoHeight = false;
            this.sizeYUnitComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.sizeYUnitComboBox.Properties.DropDownRows = 20;
            this.sizeYUnitComboBox.Properties.Items.AddRange(new object[] {
            "%",
            "px"});
            this.sizeYUnitComboBox.Properties.NullValuePrompt = null;
            this.sizeYUnitComboBox.Properties.ShowNullValuePrompt = ShowNullValuePromptOptions.Default;
            this.sizeYUnitComboBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.myNormalTablePanel2.SetRow(this.sizeYUnitComboBox, 1);
            this.sizeYUnitComboBox.Size = new System.Drawing.Size(60, 30);
            this.sizeYUnitComboBox.TabIndex = 8;
            // 
            // repeatYCheckEdit
            // 
            this.myNormalTablePanel2.SetColumn(this.repeatYCheckEdit, 0);
            this.myNormalTablePanel2.SetColumnSpan(this.repeatYCheckEdit, 3);
            this.repeatYCheckEdit.Location = new System.Drawing.Point(0, 105);
            this.repeatYCheckEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 14);
            this.repeatYCheckEdit.Name = "repeatYCheckEdit";
            this.repeatYCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.repeatYCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.repeatYCheckEdit.Properties.Appearance.Options.UseFont = true;
            this.repeatYCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            this.repeatYCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.repeatYCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.repeatYCheckEdit.Properties.AutoWidth = true;
            this.repeatYCheckEdit.Properties.Caption = "Vertikal wiederholen";
            this.myNormalTablePanel2.SetRow(this.repeatYCheckEdit, 3);
            this.repeatYCheckEdit.Size = new System.Drawing.Size(142, 17);
            this.repeatYCheckEdit.TabIndex = 10;
            // 
            // sizeXUnitComboBox
            // 
            this.myNormalTablePanel2.SetColumn(this.sizeXUnitComboBox, 2);
            this.sizeXUnitComboBox.DisplayMember = null;
            this.sizeXUnitComboBox.Location = new System.Drawing.Point(141, 0);
            this.sizeXUnitComboBox.Name = "sizeXUnitComboBox";
            this.sizeXUnitComboBox.Properties.AllowFocused = false;
            this.sizeXUnitComboBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.sizeXUnitComboBox.Properties.Appearance.Options.UseFont = true;
            this.sizeXUnitComboBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.sizeXUnitComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.sizeXUnitComboBox.Properties.AutoHeight = false;
            this.sizeXUnitComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.sizeXUnitComboBox.Properties.DropDownRows = 20;
            this.sizeXUnitComboBox.Properties.Items.AddRange(new object[] {
            "%",
            "px"});
            this.sizeXUnitComboBox.Properties.NullValuePrompt = null;
            this.sizeXUnitComboBox.Properties.ShowNullValuePrompt = ShowNullValuePromptOptions.Default;
            this.sizeXUnitComboBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.myNormalTablePanel2.SetRow(this.sizeXUnitComboBox, 0);
            this.sizeXUnitComboBox.Size = new System.Drawing.Size(60, 30);
            this.sizeXUnitComboBox.TabIndex = 5;
            // 
            // angleSpinEdit
            // 
            this.myNormalTablePanel1.SetColumn(this.angleSpinEdit, 1);
            this.angleSpinEdit.EditValue = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.angleSpinEdit.Location = new System.Drawing.Point(72, 17);
            this.angleSpinEdit.Margin = new System.Windows.Forms.Padding(0);
            this.angleSpinEdit.Name = "angleSpinEdit";
            this.angleSpinEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.angleSpinEdit.Properties.Appearance.Options.UseFont = true;
            this.angleSpinEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.angleSpinEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.angleSpinEdit.Properties.AutoHeight = false;
            this.angleSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.angleSpinEdit.Properties.IsFloatValue = false;
            this.angleSpinEdit.Properties.Mask.EditMask = "n0";
            this.angleSpinEdit.Properties.MaxValue = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.myNormalTablePanel1.SetRow(this.angleSpinEdit, 0);
            this.angleSpinEdit.Size = new System.Drawing.Size(61, 30);
            this.angleSpinEdit.TabIndex = 2;
            this.angleSpinEdit.EditValueChanged += new System.EventHandler(this.angleSpinEdit_EditValueChanged);
            // 
            // myLabelControl3
            // 
            this.myLabelControl3.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.myLabelControl3.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.myLabelControl3.Appearance.Options.UseFont = true;
            this.myLabelControl3.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel2.SetColumn(this.myLabelControl3, 0);
            this.myLabelControl3.IsGrayed = false;
            this.myLabelControl3.Location = new System.Drawing.Point(0, 6);
            this.myLabelControl3.Name = "myLabelControl3";
            this.myNormalTablePanel2.SetRow(this.myLabelControl3, 0);
            this.myLabelControl3.Size = new System.Drawing.Size(36, 17);
            this.myLabelControl3.TabIndex = 3;
            this.myLabelControl3.Text = "Breite:";
            // 
            // myLabelControl1
            // 
            this.myLabelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.myLabelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.myLabelControl1.Appearance.Options.UseFont = true;
            this.myLabelControl1.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel2.SetColumn(this.myLabelControl1, 0);
            this.myLabelControl1.IsGrayed = false;
            this.myLabelControl1.Location = new System.Drawing.Point(0, 43);
            this.myLabelControl1.Name = "myLabelControl1";
            this.myNormalTablePanel2.SetRow(this.myLabelControl1, 1);
            this.myLabelControl1.Size = new System.Drawing.Size(34, 17);
            this.myLabelControl1.TabIndex = 6;
            this.myLabelControl1.Text = "Höhe:";
            // 
            // formTopHorizontalLine
            // 
            this.formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F);
            this.formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
            this.formTopHorizontalLine.Name = "formTopHorizontalLine";
            this.formTopHorizontalLine.Size = new System.Drawing.Size(476, 1);
            this.formTopHorizontalLine.TabIndex = 3;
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
            this.tablePanel1.Size = new System.Drawing.Size(446, 26);
            this.tablePanel1.TabIndex = 0;
            // 
            // myFormMainContentTablePanel1
            // 
            this.myFormMainContentTablePanel1.AutoSize = true;
            this.myFormMainContentTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myFormMainContentTablePanel1.Controls.Add(this.myNormalTablePanel2);
            this.myFormMainContentTablePanel1.Controls.Add(this.myNormalTablePanel1);
            this.myFormMainContentTablePanel1.Controls.Add(this.gradientControl);
            this.myFormMainContentTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myFormMainContentTablePanel1.Location = new System.Drawing.Point(0, 1);
            this.myFormMainContentTablePanel1.Name = "myFormMainContentTablePanel1";
            this.myFormMainContentTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myFormMainContentTablePanel1.Size = new System.Drawing.Size(476, 281);
            this.myFormMainContentTablePanel1.TabIndex = 0;
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.AutoSize = false;
            this.myFormMainContentTablePanel1.SetColumn(this.myNormalTablePanel1, 0);
            this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F)});
            this.myNormalTablePanel1.Controls.Add(this.angleSelectControl);
            this.myNormalTablePanel1.Controls.Add(this.angleSpinEdit);
            this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel1.Location = new System.Drawing.Point(16, 86);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myFormMainContentTablePanel1.SetRow(this.myNormalTablePanel1, 1);
            this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Size = new System.Drawing.Size(133, 173);
            this.myNormalTablePanel1.TabIndex = 1;
            // 
            // myNormalTablePanel2
            // 
            this.myNormalTablePanel2.AutoSize = false;
            this.myFormMainContentTablePanel1.SetColumn(this.myNormalTablePanel2, 2);
            this.myNormalTablePanel2.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel2.Controls.Add(this.myLabelControl3);
            this.myNormalTablePanel2.Controls.Add(this.sizeXSpinEdit);
            this.myNormalTablePanel2.Controls.Add(this.placeholderBackColorActive);
            this.myNormalTablePanel2.Controls.Add(this.sizeXUnitComboBox);
            this.myNormalTablePanel2.Controls.Add(this.myLabelControl6);
            this.myNormalTablePanel2.Controls.Add(this.myLabelControl1);
            this.myNormalTablePanel2.Controls.Add(this.repeatYCheckEdit);
            this.myNormalTablePanel2.Controls.Add(this.repeatXCheckEdit);
            this.myNormalTablePanel2.Controls.Add(this.sizeYSpinEdit);
            this.myNormalTablePanel2.Controls.Add(this.sizeYUnitComboBox);
            this.myNormalTablePanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel2.Location = new System.Drawing.Point(169, 86);
            this.myNormalTablePanel2.Name = "myNormalTablePanel2";
            this.myFormMainContentTablePanel1.SetRow(this.myNormalTablePanel2, 1);
            this.myNormalTablePanel2.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel2.Size = new System.Drawing.Size(201, 173);
            this.myNormalTablePanel2.TabIndex = 2;
            // 
            // CssGradientSelectEditForm
            // 
            this.AcceptButton = this.buttonOK;
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(476, 326);
            this.Controls.Add(this.myFormMainContentTablePanel1);
            this.Controls.Add(this.formBottomPanel1);
            this.Controls.Add(this.formTopHorizontalLine);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CssGradientSelectEditForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Farbverlauf";
            this.Load += new System.EventHandler(this.CssGradientSelectEditForm_Load);
            this.formBottomPanel1.ResumeLayout(false);
            this.formBottomPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.placeholderBackColorActive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.placeholderBackColorActive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sizeYSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sizeYSpinEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repeatXCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sizeXSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sizeXSpinEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sizeYUnitComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repeatYCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sizeXUnitComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.angleSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.angleSpinEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.tablePanel1).EndInit();
            this.tablePanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.myFormMainContentTablePanel1).EndInit();
            this.myFormMainContentTablePanel1.ResumeLayout(false);
            this.myFormMainContentTablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.myNormalTablePanel1).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.myNormalTablePanel2).EndInit();
            this.myNormalTablePanel2.ResumeLayout(false);
            this.myNormalTablePanel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel formBottomPanel1;
        private MySimpleButton buttonCancel;
        private MySimpleButton buttonOK;
        private MySpinEdit sizeYSpinEdit;
        private MyCheckEdit repeatXCheckEdit;
        private MySpinEdit sizeXSpinEdit;
        private MyComboBoxEdit sizeYUnitComboBox;
        private MyCheckEdit repeatYCheckEdit;
        private MyComboBoxEdit sizeXUnitComboBox;
        private MySpinEdit angleSpinEdit;
        private MyLabelControl myLabelControl3;
        private GradientSelectionControl gradientControl;
        private NorvoFen.ExtendedControls.Core.Specialized.AngleSelection.AngleSelector angleSelectControl;
        private MyLabelControl myLabelControl1;
        private MySpinEdit placeholderBackColorActive;
        private MyLabelControl myLabelControl6;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine formTopHorizontalLine;
        private MyFooterTablePanel tablePanel1;
        private MyFormMainContentTablePanel myFormMainContentTablePanel1;
        private MyNormalTablePanel myNormalTablePanel1;
        private MyNormalTablePanel myNormalTablePanel2;
    }
}
