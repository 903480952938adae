using System.Windows.Forms;
namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Padding4 {
    partial class Padding4UserControlContentControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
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

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            allSameCheckEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            changedTimer = new System.Windows.Forms.Timer(components);
            CmdOK = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            paddingTopSpinEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit();
            paddingTopUnitControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
            paddingRightUnitControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
            paddingRightSpinEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit();
            paddingLeftUnitControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
            paddingLeftSpinEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit();
            paddingBottomUnitControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
            paddingBottomSpinEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit();
            leftDeleteHoverButtonControl = new NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Padding4.DeleteHoverButtonControl();
            topDeleteHoverButtonControl = new NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Padding4.DeleteHoverButtonControl();
            bottomDeleteHoverButtonControl = new NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Padding4.DeleteHoverButtonControl();
            rightDeleteHoverButtonControl = new NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Padding4.DeleteHoverButtonControl();
            myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            myNormalTablePanel2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(allSameCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(paddingTopSpinEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(paddingTopSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(paddingTopUnitControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(paddingRightUnitControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(paddingRightSpinEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(paddingRightSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(paddingLeftUnitControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(paddingLeftSpinEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(paddingLeftSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(paddingBottomUnitControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(paddingBottomSpinEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(paddingBottomSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(myNormalTablePanel1)).BeginInit();
            myNormalTablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(myNormalTablePanel2)).BeginInit();
            myNormalTablePanel2.SuspendLayout();
            SuspendLayout();
            // 
            // allSameCheckEdit
            // 
            allSameCheckEdit.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            myNormalTablePanel1.SetColumn(allSameCheckEdit, 0);
            allSameCheckEdit.Location = new System.Drawing.Point(0, 6);
            allSameCheckEdit.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            allSameCheckEdit.Name = "allSameCheckEdit";
            allSameCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            allSameCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            allSameCheckEdit.Properties.Appearance.Options.UseFont = true;
            allSameCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            allSameCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            allSameCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            allSameCheckEdit.Properties.AutoWidth = true;
            allSameCheckEdit.Properties.Caption = "Alle gleich";
            myNormalTablePanel1.SetRow(allSameCheckEdit, 0);
            allSameCheckEdit.Size = new System.Drawing.Size(83, 17);
            allSameCheckEdit.TabIndex = 1;
            allSameCheckEdit.CheckedChanged += allSameCheckEdit_CheckedChanged;
            // 
            // changedTimer
            // 
            changedTimer.Interval = 200;
            changedTimer.Tick += changedTimer_Tick;
            // 
            // CmdOK
            // 
            CmdOK.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            CmdOK.Appearance.Options.UseFont = true;
            CmdOK.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            CmdOK.AppearanceDisabled.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(CmdOK, 1);
            CmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            CmdOK.Dock = System.Windows.Forms.DockStyle.Fill;
            CmdOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            CmdOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            CmdOK.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            CmdOK.InternalImageOffset = new System.Drawing.Point(0, 0);
            CmdOK.Location = new System.Drawing.Point(380, 0);
            CmdOK.Margin = new System.Windows.Forms.Padding(0);
            CmdOK.Name = "CmdOK";
            myNormalTablePanel1.SetRow(CmdOK, 0);
            CmdOK.Size = new System.Drawing.Size(83, 26);
            CmdOK.TabIndex = 0;
            CmdOK.Text = "OK";
            CmdOK.WantDrawFocusRectangle = true;
            CmdOK.Click += buttonOK_Click;
            // 
            // paddingTopSpinEdit
            // 
            myNormalTablePanel2.SetColumn(paddingTopSpinEdit, 2);
            paddingTopSpinEdit.Dock = System.Windows.Forms.DockStyle.Top;
            paddingTopSpinEdit.EditValue = (decimal)10;
            paddingTopSpinEdit.Location = new System.Drawing.Point(149, 0);
            paddingTopSpinEdit.Margin = new System.Windows.Forms.Padding(0, 0, 3, 7);
            paddingTopSpinEdit.MaxWidth = 0;
            paddingTopSpinEdit.MinWidth = 0;
            paddingTopSpinEdit.Name = "paddingTopSpinEdit";
            paddingTopSpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            paddingTopSpinEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            paddingTopSpinEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            paddingTopSpinEdit.Properties.Appearance.Options.UseFont = true;
            paddingTopSpinEdit.Properties.Appearance.Options.UseForeColor = true;
            paddingTopSpinEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            paddingTopSpinEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            paddingTopSpinEdit.Properties.AutoHeight = false;
            paddingTopSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            paddingTopSpinEdit.Properties.Mask.EditMask = "f2";
            paddingTopSpinEdit.Properties.MaxValue = new decimal(new int[] { 1000, 0, 0, 0 });
            paddingTopSpinEdit.Properties.MinValue = new decimal(new int[] { 1000, 0, 0, int.MinValue });
            myNormalTablePanel2.SetRow(paddingTopSpinEdit, 0);
            paddingTopSpinEdit.Size = new System.Drawing.Size(76, 30);
            paddingTopSpinEdit.TabIndex = 1;
            paddingTopSpinEdit.EditValueChanged += spinEdit_EditValueChanged;
            // 
            // paddingTopUnitControl
            // 
            myNormalTablePanel2.SetColumn(paddingTopUnitControl, 3);
            paddingTopUnitControl.DisplayMember = null;
            paddingTopUnitControl.Dock = System.Windows.Forms.DockStyle.Top;
            paddingTopUnitControl.Location = new System.Drawing.Point(228, 0);
            paddingTopUnitControl.MaxWidth = 0;
            paddingTopUnitControl.MinWidth = 0;
            paddingTopUnitControl.Name = "paddingTopUnitControl";
            paddingTopUnitControl.Properties.AllowFocused = false;
            paddingTopUnitControl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            paddingTopUnitControl.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            paddingTopUnitControl.Properties.Appearance.Options.UseFont = true;
            paddingTopUnitControl.Properties.Appearance.Options.UseForeColor = true;
            paddingTopUnitControl.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            paddingTopUnitControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
            paddingTopUnitControl.Properties.AutoHeight = false;
            paddingTopUnitControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            paddingTopUnitControl.Properties.DropDownRows = 20;
            paddingTopUnitControl.Properties.NullValuePrompt = null;
            paddingTopUnitControl.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly | DevExpress.XtraEditors.ShowNullValuePromptOptions.NoText;
            paddingTopUnitControl.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            myNormalTablePanel2.SetRow(paddingTopUnitControl, 0);
            paddingTopUnitControl.Size = new System.Drawing.Size(70, 30);
            paddingTopUnitControl.TabIndex = 2;
            paddingTopUnitControl.EditValueChanged += comboBox_EditValueChanged;
            // 
            // paddingRightUnitControl
            // 
            myNormalTablePanel2.SetColumn(paddingRightUnitControl, 5);
            paddingRightUnitControl.DisplayMember = null;
            paddingRightUnitControl.Dock = System.Windows.Forms.DockStyle.Top;
            paddingRightUnitControl.Location = new System.Drawing.Point(377, 37);
            paddingRightUnitControl.MaxWidth = 0;
            paddingRightUnitControl.MinWidth = 0;
            paddingRightUnitControl.Name = "paddingRightUnitControl";
            paddingRightUnitControl.Properties.AllowFocused = false;
            paddingRightUnitControl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            paddingRightUnitControl.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            paddingRightUnitControl.Properties.Appearance.Options.UseFont = true;
            paddingRightUnitControl.Properties.Appearance.Options.UseForeColor = true;
            paddingRightUnitControl.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            paddingRightUnitControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
            paddingRightUnitControl.Properties.AutoHeight = false;
            paddingRightUnitControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            paddingRightUnitControl.Properties.DropDownRows = 20;
            paddingRightUnitControl.Properties.NullValuePrompt = null;
            paddingRightUnitControl.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly | DevExpress.XtraEditors.ShowNullValuePromptOptions.NoText;
            paddingRightUnitControl.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            myNormalTablePanel2.SetRow(paddingRightUnitControl, 1);
            paddingRightUnitControl.Size = new System.Drawing.Size(70, 30);
            paddingRightUnitControl.TabIndex = 6;
            paddingRightUnitControl.EditValueChanged += comboBox_EditValueChanged;
            // 
            // paddingRightSpinEdit
            // 
            myNormalTablePanel2.SetColumn(paddingRightSpinEdit, 4);
            paddingRightSpinEdit.Dock = System.Windows.Forms.DockStyle.Top;
            paddingRightSpinEdit.EditValue = (decimal)10;
            paddingRightSpinEdit.Location = new System.Drawing.Point(298, 37);
            paddingRightSpinEdit.Margin = new System.Windows.Forms.Padding(0, 0, 3, 7);
            paddingRightSpinEdit.MaxWidth = 0;
            paddingRightSpinEdit.MinWidth = 0;
            paddingRightSpinEdit.Name = "paddingRightSpinEdit";
            paddingRightSpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            paddingRightSpinEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            paddingRightSpinEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            paddingRightSpinEdit.Properties.Appearance.Options.UseFont = true;
            paddingRightSpinEdit.Properties.Appearance.Options.UseForeColor = true;
            paddingRightSpinEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            paddingRightSpinEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            paddingRightSpinEdit.Properties.AutoHeight = false;
            paddingRightSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            paddingRightSpinEdit.Properties.Mask.EditMask = "f2";
            paddingRightSpinEdit.Properties.MaxValue = new decimal(new int[] { 1000, 0, 0, 0 });
            paddingRightSpinEdit.Properties.MinValue = new decimal(new int[] { 1000, 0, 0, int.MinValue });
            myNormalTablePanel2.SetRow(paddingRightSpinEdit, 1);
            paddingRightSpinEdit.Size = new System.Drawing.Size(76, 30);
            paddingRightSpinEdit.TabIndex = 5;
            paddingRightSpinEdit.EditValueChanged += spinEdit_EditValueChanged;
            // 
            // paddingLeftUnitControl
            // 
            myNormalTablePanel2.SetColumn(paddingLeftUnitControl, 1);
            paddingLeftUnitControl.DisplayMember = null;
            paddingLeftUnitControl.Dock = System.Windows.Forms.DockStyle.Top;
            paddingLeftUnitControl.Location = new System.Drawing.Point(79, 37);
            paddingLeftUnitControl.MaxWidth = 0;
            paddingLeftUnitControl.MinWidth = 0;
            paddingLeftUnitControl.Name = "paddingLeftUnitControl";
            paddingLeftUnitControl.Properties.AllowFocused = false;
            paddingLeftUnitControl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            paddingLeftUnitControl.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            paddingLeftUnitControl.Properties.Appearance.Options.UseFont = true;
            paddingLeftUnitControl.Properties.Appearance.Options.UseForeColor = true;
            paddingLeftUnitControl.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            paddingLeftUnitControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
            paddingLeftUnitControl.Properties.AutoHeight = false;
            paddingLeftUnitControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            paddingLeftUnitControl.Properties.DropDownRows = 20;
            paddingLeftUnitControl.Properties.NullValuePrompt = null;
            paddingLeftUnitControl.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly | DevExpress.XtraEditors.ShowNullValuePromptOptions.NoText;
            paddingLeftUnitControl.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            myNormalTablePanel2.SetRow(paddingLeftUnitControl, 1);
            paddingLeftUnitControl.Size = new System.Drawing.Size(70, 30);
            paddingLeftUnitControl.TabIndex = 4;
            paddingLeftUnitControl.EditValueChanged += comboBox_EditValueChanged;
            // 
            // paddingLeftSpinEdit
            // 
            myNormalTablePanel2.SetColumn(paddingLeftSpinEdit, 0);
            paddingLeftSpinEdit.Dock = System.Windows.Forms.DockStyle.Top;
            paddingLeftSpinEdit.EditValue = (decimal)10;
            paddingLeftSpinEdit.Location = new System.Drawing.Point(0, 37);
            paddingLeftSpinEdit.Margin = new System.Windows.Forms.Padding(0, 0, 3, 7);
            paddingLeftSpinEdit.MaxWidth = 0;
            paddingLeftSpinEdit.MinWidth = 0;
            paddingLeftSpinEdit.Name = "paddingLeftSpinEdit";
            paddingLeftSpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            paddingLeftSpinEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            paddingLeftSpinEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            paddingLeftSpinEdit.Properties.Appearance.Options.UseFont = true;
            paddingLeftSpinEdit.Properties.Appearance.Options.UseForeColor = true;
            paddingLeftSpinEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            paddingLeftSpinEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            paddingLeftSpinEdit.Properties.AutoHeight = false;
            paddingLeftSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            paddingLeftSpinEdit.Properties.Mask.EditMask = "f2";
            paddingLeftSpinEdit.Properties.MaxValue = new decimal(new int[] { 1000, 0, 0, 0 });
            paddingLeftSpinEdit.Properties.MinValue = new decimal(new int[] { 1000, 0, 0, int.MinValue });
            myNormalTablePanel2.SetRow(paddingLeftSpinEdit, 1);
            paddingLeftSpinEdit.Size = new System.Drawing.Size(76, 30);
            paddingLeftSpinEdit.TabIndex = 3;
            paddingLeftSpinEdit.EditValueChanged += spinEdit_EditValueChanged;
            // 
            // paddingBottomUnitControl
            // 
            myNormalTablePanel2.SetColumn(paddingBottomUnitControl, 3);
            paddingBottomUnitControl.DisplayMember = null;
            paddingBottomUnitControl.Dock = System.Windows.Forms.DockStyle.Top;
            paddingBottomUnitControl.Location = new System.Drawing.Point(228, 74);
            paddingBottomUnitControl.Margin = new System.Windows.Forms.Padding(0);
            paddingBottomUnitControl.MaxWidth = 0;
            paddingBottomUnitControl.MinWidth = 0;
            paddingBottomUnitControl.Name = "paddingBottomUnitControl";
            paddingBottomUnitControl.Properties.AllowFocused = false;
            paddingBottomUnitControl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            paddingBottomUnitControl.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            paddingBottomUnitControl.Properties.Appearance.Options.UseFont = true;
            paddingBottomUnitControl.Properties.Appearance.Options.UseForeColor = true;
            paddingBottomUnitControl.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            paddingBottomUnitControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
            paddingBottomUnitControl.Properties.AutoHeight = false;
            paddingBottomUnitControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            paddingBottomUnitControl.Properties.DropDownRows = 20;
            paddingBottomUnitControl.Properties.NullValuePrompt = null;
            paddingBottomUnitControl.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly | DevExpress.XtraEditors.ShowNullValuePromptOptions.NoText;
            paddingBottomUnitControl.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            myNormalTablePanel2.SetRow(paddingBottomUnitControl, 2);
            paddingBottomUnitControl.Size = new System.Drawing.Size(70, 30);
            paddingBottomUnitControl.TabIndex = 8;
            paddingBottomUnitControl.EditValueChanged += comboBox_EditValueChanged;
            // 
            // paddingBottomSpinEdit
            // 
            myNormalTablePanel2.SetColumn(paddingBottomSpinEdit, 2);
            paddingBottomSpinEdit.Dock = System.Windows.Forms.DockStyle.Top;
            paddingBottomSpinEdit.EditValue = (decimal)10;
            paddingBottomSpinEdit.Location = new System.Drawing.Point(149, 74);
            paddingBottomSpinEdit.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            paddingBottomSpinEdit.MaxWidth = 0;
            paddingBottomSpinEdit.MinWidth = 0;
            paddingBottomSpinEdit.Name = "paddingBottomSpinEdit";
            paddingBottomSpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            paddingBottomSpinEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            paddingBottomSpinEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            paddingBottomSpinEdit.Properties.Appearance.Options.UseFont = true;
            paddingBottomSpinEdit.Properties.Appearance.Options.UseForeColor = true;
            paddingBottomSpinEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            paddingBottomSpinEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            paddingBottomSpinEdit.Properties.AutoHeight = false;
            paddingBottomSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            paddingBottomSpinEdit.Properties.Mask.EditMask = "f2";
            paddingBottomSpinEdit.Properties.MaxValue = new decimal(new int[] { 1000, 0, 0, 0 });
            paddingBottomSpinEdit.Properties.MinValue = new decimal(new int[] { 1000, 0, 0, int.MinValue });
            myNormalTablePanel2.SetRow(paddingBottomSpinEdit, 2);
            paddingBottomSpinEdit.Size = new System.Drawing.Size(76, 30);
            paddingBottomSpinEdit.TabIndex = 7;
            paddingBottomSpinEdit.EditValueChanged += spinEdit_EditValueChanged;
            // 
            // leftDeleteHoverButtonControl
            // 
            leftDeleteHoverButtonControl.BackColor = System.Drawing.Color.Transparent;
            leftDeleteHoverButtonControl.Cursor = System.Windows.Forms.Cursors.Hand;
            leftDeleteHoverButtonControl.Location = new System.Drawing.Point(167, 60);
            leftDeleteHoverButtonControl.Name = "leftDeleteHoverButtonControl";
            leftDeleteHoverButtonControl.Size = new System.Drawing.Size(16, 16);
            leftDeleteHoverButtonControl.TabIndex = 11;
            leftDeleteHoverButtonControl.TabStop = false;
            leftDeleteHoverButtonControl.ToolTipText = "Wert löschen";
            leftDeleteHoverButtonControl.DeleteClick += leftDeleteHoverButtonControl_DeleteClick;
            // 
            // topDeleteHoverButtonControl
            // 
            topDeleteHoverButtonControl.BackColor = System.Drawing.Color.Transparent;
            topDeleteHoverButtonControl.Cursor = System.Windows.Forms.Cursors.Hand;
            topDeleteHoverButtonControl.Location = new System.Drawing.Point(313, 23);
            topDeleteHoverButtonControl.Name = "topDeleteHoverButtonControl";
            topDeleteHoverButtonControl.Size = new System.Drawing.Size(16, 16);
            topDeleteHoverButtonControl.TabIndex = 2;
            topDeleteHoverButtonControl.TabStop = false;
            topDeleteHoverButtonControl.ToolTipText = "Wert löschen";
            topDeleteHoverButtonControl.DeleteClick += topDeleteHoverButtonControl_DeleteClick;
            // 
            // bottomDeleteHoverButtonControl
            // 
            bottomDeleteHoverButtonControl.BackColor = System.Drawing.Color.Transparent;
            bottomDeleteHoverButtonControl.Cursor = System.Windows.Forms.Cursors.Hand;
            bottomDeleteHoverButtonControl.Location = new System.Drawing.Point(313, 96);
            bottomDeleteHoverButtonControl.Name = "bottomDeleteHoverButtonControl";
            bottomDeleteHoverButtonControl.Size = new System.Drawing.Size(16, 16);
            bottomDeleteHoverButtonControl.TabIndex = 8;
            bottomDeleteHoverButtonControl.TabStop = false;
            bottomDeleteHoverButtonControl.ToolTipText = "Wert löschen";
            bottomDeleteHoverButtonControl.DeleteClick += bottomDeleteHoverButtonControl_DeleteClick;
            // 
            // rightDeleteHoverButtonControl
            // 
            rightDeleteHoverButtonControl.BackColor = System.Drawing.Color.Transparent;
            rightDeleteHoverButtonControl.Cursor = System.Windows.Forms.Cursors.Hand;
            rightDeleteHoverButtonControl.Location = new System.Drawing.Point(460, 60);
            rightDeleteHoverButtonControl.Name = "rightDeleteHoverButtonControl";
            rightDeleteHoverButtonControl.Size = new System.Drawing.Size(16, 16);
            rightDeleteHoverButtonControl.TabIndex = 5;
            rightDeleteHoverButtonControl.TabStop = false;
            rightDeleteHoverButtonControl.ToolTipText = "Wert löschen";
            rightDeleteHoverButtonControl.DeleteClick += rightDeleteHoverButtonControl_DeleteClick;
            // 
            // myNormalTablePanel1
            // 
            myNormalTablePanel1.AutoSize = false;
            myNormalTablePanel2.SetColumn(myNormalTablePanel1, 0);
            myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 83F) });
            myNormalTablePanel2.SetColumnSpan(myNormalTablePanel1, 7);
            myNormalTablePanel1.Controls.Add(CmdOK);
            myNormalTablePanel1.Controls.Add(allSameCheckEdit);
            myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            myNormalTablePanel1.Location = new System.Drawing.Point(0, 124);
            myNormalTablePanel1.Name = "myNormalTablePanel1";
            myNormalTablePanel2.SetRow(myNormalTablePanel1, 5);
            myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myNormalTablePanel1.Size = new System.Drawing.Size(463, 30);
            myNormalTablePanel1.TabIndex = 0;
            // 
            // myNormalTablePanel2
            // 
            myNormalTablePanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            myNormalTablePanel2.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myNormalTablePanel2.Controls.Add(myNormalTablePanel1);
            myNormalTablePanel2.Controls.Add(paddingTopSpinEdit);
            myNormalTablePanel2.Controls.Add(paddingTopUnitControl);
            myNormalTablePanel2.Controls.Add(paddingLeftSpinEdit);
            myNormalTablePanel2.Controls.Add(paddingLeftUnitControl);
            myNormalTablePanel2.Controls.Add(paddingBottomSpinEdit);
            myNormalTablePanel2.Controls.Add(paddingBottomUnitControl);
            myNormalTablePanel2.Controls.Add(paddingRightSpinEdit);
            myNormalTablePanel2.Controls.Add(paddingRightUnitControl);
            myNormalTablePanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            myNormalTablePanel2.Location = new System.Drawing.Point(16, 16);
            myNormalTablePanel2.Name = "myNormalTablePanel2";
            myNormalTablePanel2.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F) });
            myNormalTablePanel2.Size = new System.Drawing.Size(463, 154);
            myNormalTablePanel2.TabIndex = 0;
            // 
            // Padding4UserControlContentControl
            // 
            Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            Controls.Add(myNormalTablePanel2);
            Controls.Add(rightDeleteHoverButtonControl);
            Controls.Add(bottomDeleteHoverButtonControl);
            Controls.Add(topDeleteHoverButtonControl);
            Controls.Add(leftDeleteHoverButtonControl);
            Margin = new System.Windows.Forms.Padding(0);
            MinimumSize = new System.Drawing.Size(490, 186);
            Name = "Padding4UserControlContentControl";
            Padding = new System.Windows.Forms.Padding(16);
            Size = new System.Drawing.Size(495, 186);
            ((System.ComponentModel.ISupportInitialize)(allSameCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(paddingTopSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(paddingTopSpinEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(paddingTopUnitControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(paddingRightUnitControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(paddingRightSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(paddingRightSpinEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(paddingLeftUnitControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(paddingLeftSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(paddingLeftSpinEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(paddingBottomUnitControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(paddingBottomSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(paddingBottomSpinEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(myNormalTablePanel1)).EndInit();
            myNormalTablePanel1.ResumeLayout(false);
            myNormalTablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(myNormalTablePanel2)).EndInit();
            myNormalTablePanel2.ResumeLayout(false);
            myNormalTablePanel2.PerformLayout();
            ResumeLayout(false);

         }

        #endregion

        private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit allSameCheckEdit;
        private System.Windows.Forms.Timer changedTimer;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton CmdOK;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit paddingTopSpinEdit;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit paddingTopUnitControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit paddingRightUnitControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit paddingRightSpinEdit;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit paddingLeftUnitControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit paddingLeftSpinEdit;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit paddingBottomUnitControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit paddingBottomSpinEdit;
        private NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Padding4.DeleteHoverButtonControl leftDeleteHoverButtonControl;
        private NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Padding4.DeleteHoverButtonControl topDeleteHoverButtonControl;
        private NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Padding4.DeleteHoverButtonControl bottomDeleteHoverButtonControl;
        private NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Padding4.DeleteHoverButtonControl rightDeleteHoverButtonControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel2;
    }
}
