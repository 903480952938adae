using NorvoFen.ExtendedControls.Core.Skinning.CustomBar;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomDropDownButton.Footer;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.ExtendedControls.Core.General;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.HtmlForm
{
    public partial class HtmlFormEditUserControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HtmlFormEditUserControl));
      this.subjectTextBox = new MyTextEdit();
      this.subjectLabel = new MyLabelControl();
      this.emailLabel = new MyLabelControl();
      this.buttonImportImage = new MyFormFooterDropDownButton();
      this.popupMenu1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu(this.components);
      this.buttonAddTextBoxSingleLine = new DevExpress.XtraBars.BarButtonItem();
      this.buttonAddTextBoxMultiLine = new DevExpress.XtraBars.BarButtonItem();
      this.buttonAddListBox = new DevExpress.XtraBars.BarButtonItem();
      this.buttonAddRadioButtons = new DevExpress.XtraBars.BarButtonItem();
      this.buttonAddCheckBoxes = new DevExpress.XtraBars.BarButtonItem();
      this.buttonAddDescriptionText = new DevExpress.XtraBars.BarButtonItem();
      this.buttonAddAdditionalText = new DevExpress.XtraBars.BarButtonItem();
      this.buttonAddSeparator = new DevExpress.XtraBars.BarButtonItem();
      this.buttonAddFileUpload = new DevExpress.XtraBars.BarButtonItem();
      this.barManager1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyBarManager(this.components);
      this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
      this.buttonMoveDown = new MyFormFooterSimpleButton();
      this.buttonMoveUp = new MyFormFooterSimpleButton();
      this.buttonDelete = new MyFormFooterSimpleButton();
      this.elementsListBox = new ExtendedListBox();
      this.noElementPlaceholderLabel = new MyLabelControl();
      this.lineUserControl1 = new LineUserControl();
      this.labelControl1 = new MyLabelControl();
      this.fieldOptionsDropDownButton = new MyFormFooterDropDownButton();
      this.emailComboBox = new MyTextEdit();
      this.myNormalTablePanel1 = new MyNormalTablePanel();
      this.myNormalTablePanel2 = new MyNormalTablePanel();
      this.myNormalTablePanel3 = new MyNormalTablePanel();
      this.myPureBorderlessPanelControl1 = new MyPureBorderlessPanelControl();
      this.myNormalTablePanel4 = new MyNormalTablePanel();
      ((System.ComponentModel.ISupportInitialize)(this.subjectTextBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.subjectTextBox.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.elementsListBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.emailComboBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.emailComboBox.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
      this.myNormalTablePanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel2)).BeginInit();
      this.myNormalTablePanel2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel3)).BeginInit();
      this.myNormalTablePanel3.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.myPureBorderlessPanelControl1)).BeginInit();
      this.myPureBorderlessPanelControl1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel4)).BeginInit();
      this.myNormalTablePanel4.SuspendLayout();
      this.SuspendLayout();
      // 
      // subjectTextBox
      // 
      this.myNormalTablePanel1.SetColumn(this.subjectTextBox, 1);
      this.subjectTextBox.Dock = System.Windows.Forms.DockStyle.Top;
      this.subjectTextBox.Location = new System.Drawing.Point(117, 0);
      this.subjectTextBox.Name = "subjectTextBox";
      this.subjectTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
      this.subjectTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
      this.subjectTextBox.Properties.Appearance.Options.UseFont = true;
      this.subjectTextBox.Properties.Appearance.Options.UseForeColor = true;
      this.subjectTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
      this.subjectTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
      this.subjectTextBox.Properties.AutoHeight = false;
      this.subjectTextBox.Properties.NullValuePrompt = null;
      this.subjectTextBox.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)((DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue) | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused));
      this.myNormalTablePanel1.SetRow(this.subjectTextBox, 0);
      this.subjectTextBox.Size = new System.Drawing.Size(335, 30);
      this.subjectTextBox.TabIndex = 1;
      this.subjectTextBox.EditValueChanged += new System.EventHandler(this.subjectTextBox_EditValueChanged);
      // 
      // subjectLabel
      // 
      this.subjectLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
      this.subjectLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
      this.subjectLabel.Appearance.Options.UseFont = true;
      this.subjectLabel.Appearance.Options.UseForeColor = true;
      this.myNormalTablePanel1.SetColumn(this.subjectLabel, 0);
      this.subjectLabel.IsGrayed = false;
      this.subjectLabel.Location = new System.Drawing.Point(0, 6);
      this.subjectLabel.Name = "subjectLabel";
      this.myNormalTablePanel1.SetRow(this.subjectLabel, 0);
      this.subjectLabel.Size = new System.Drawing.Size(83, 17);
      this.subjectLabel.TabIndex = 0;
      this.subjectLabel.Text = "E-Mail-Betreff:";
      // 
      // emailLabel
      // 
      this.emailLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
      this.emailLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
      this.emailLabel.Appearance.Options.UseFont = true;
      this.emailLabel.Appearance.Options.UseForeColor = true;
      this.myNormalTablePanel1.SetColumn(this.emailLabel, 0);
      this.emailLabel.IsGrayed = false;
      this.emailLabel.Location = new System.Drawing.Point(0, 43);
      this.emailLabel.Name = "emailLabel";
      this.myNormalTablePanel1.SetRow(this.emailLabel, 1);
      this.emailLabel.Size = new System.Drawing.Size(109, 17);
      this.emailLabel.TabIndex = 2;
      this.emailLabel.Text = "Empfänger-E-Mail:";
      // 
      // buttonImportImage
      // 
      this.buttonImportImage.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
      this.buttonImportImage.Appearance.Options.UseFont = true;
      this.myNormalTablePanel2.SetColumn(this.buttonImportImage, 0);
      this.buttonImportImage.Dock = System.Windows.Forms.DockStyle.Fill;
      this.buttonImportImage.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Show;
      this.buttonImportImage.DropDownControl = this.popupMenu1;
      this.buttonImportImage.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
      this.buttonImportImage.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
      this.buttonImportImage.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonImportImage.ImageOptions.SvgImage")));
      this.buttonImportImage.Location = new System.Drawing.Point(0, 0);
      this.buttonImportImage.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
      this.buttonImportImage.Name = "buttonImportImage";
      this.myNormalTablePanel2.SetRow(this.buttonImportImage, 0);
      this.buttonImportImage.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
      this.buttonImportImage.Size = new System.Drawing.Size(26, 26);
      this.buttonImportImage.TabIndex = 8;
      this.buttonImportImage.TabStop = false;
      this.buttonImportImage.ToolTip = "Neues Feld";
      this.buttonImportImage.WantCenterDropDownArrow = true;
      // 
      // popupMenu1
      // 
      this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonAddTextBoxSingleLine),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonAddTextBoxMultiLine),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonAddListBox, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonAddRadioButtons),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonAddCheckBoxes),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonAddDescriptionText, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonAddAdditionalText),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonAddSeparator),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonAddFileUpload, true)});
      this.popupMenu1.Manager = this.barManager1;
      this.popupMenu1.Name = "popupMenu1";
      // 
      // buttonAddTextBoxSingleLine
      // 
      this.buttonAddTextBoxSingleLine.Caption = "Einzeiliges Textfeld";
      this.buttonAddTextBoxSingleLine.Id = 13;
      this.buttonAddTextBoxSingleLine.Name = "buttonAddTextBoxSingleLine";
      this.buttonAddTextBoxSingleLine.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonAddFieldTextBox_ItemClick);
      // 
      // buttonAddTextBoxMultiLine
      // 
      this.buttonAddTextBoxMultiLine.Caption = "Mehrzeiliges Textfeld";
      this.buttonAddTextBoxMultiLine.Id = 14;
      this.buttonAddTextBoxMultiLine.Name = "buttonAddTextBoxMultiLine";
      this.buttonAddTextBoxMultiLine.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonAddFieldTextBoxMultiLine_ItemClick);
      // 
      // buttonAddListBox
      // 
      this.buttonAddListBox.Caption = "Listenfeld";
      this.buttonAddListBox.Id = 15;
      this.buttonAddListBox.Name = "buttonAddListBox";
      this.buttonAddListBox.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonAddFieldListBox_ItemClick);
      // 
      // buttonAddRadioButtons
      // 
      this.buttonAddRadioButtons.Caption = "Optionsschaltflächen";
      this.buttonAddRadioButtons.Id = 16;
      this.buttonAddRadioButtons.Name = "buttonAddRadioButtons";
      this.buttonAddRadioButtons.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonAddFieldRadioButtons_ItemClick);
      // 
      // buttonAddCheckBoxes
      // 
      this.buttonAddCheckBoxes.Caption = "Kontrollkästchen";
      this.buttonAddCheckBoxes.Id = 17;
      this.buttonAddCheckBoxes.Name = "buttonAddCheckBoxes";
      this.buttonAddCheckBoxes.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonAddFieldCheckBoxes_ItemClick);
      // 
      // buttonAddDescriptionText
      // 
      this.buttonAddDescriptionText.Caption = "Beschreibungstext";
      this.buttonAddDescriptionText.Id = 18;
      this.buttonAddDescriptionText.Name = "buttonAddDescriptionText";
      this.buttonAddDescriptionText.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonAddFieldDescriptionText_ItemClick);
      // 
      // buttonAddAdditionalText
      // 
      this.buttonAddAdditionalText.Caption = "Zusatztext";
      this.buttonAddAdditionalText.Id = 19;
      this.buttonAddAdditionalText.Name = "buttonAddAdditionalText";
      this.buttonAddAdditionalText.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonAddFieldAdditionalText_ItemClick);
      // 
      // buttonAddSeparator
      // 
      this.buttonAddSeparator.Caption = "Trennlinie";
      this.buttonAddSeparator.Id = 20;
      this.buttonAddSeparator.Name = "buttonAddSeparator";
      this.buttonAddSeparator.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonAddFieldSeparator_ItemClick);
      // 
      // buttonAddFileUpload
      // 
      this.buttonAddFileUpload.Caption = "Dateiupload";
      this.buttonAddFileUpload.Id = 21;
      this.buttonAddFileUpload.Name = "buttonAddFileUpload";
      this.buttonAddFileUpload.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonAddFieldFileUpload_ItemClick);
      // 
      // barManager1
      // 
      this.barManager1.DockControls.Add(this.barDockControlTop);
      this.barManager1.DockControls.Add(this.barDockControlBottom);
      this.barManager1.DockControls.Add(this.barDockControlLeft);
      this.barManager1.DockControls.Add(this.barDockControlRight);
      this.barManager1.Form = this;
      this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.buttonAddTextBoxSingleLine,
            this.buttonAddTextBoxMultiLine,
            this.buttonAddListBox,
            this.buttonAddRadioButtons,
            this.buttonAddCheckBoxes,
            this.buttonAddDescriptionText,
            this.buttonAddAdditionalText,
            this.buttonAddSeparator,
            this.buttonAddFileUpload});
      this.barManager1.MaxItemId = 22;
      // 
      // barDockControlTop
      // 
      this.barDockControlTop.CausesValidation = false;
      this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
      this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
      this.barDockControlTop.Manager = this.barManager1;
      this.barDockControlTop.Size = new System.Drawing.Size(452, 0);
      // 
      // barDockControlBottom
      // 
      this.barDockControlBottom.CausesValidation = false;
      this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.barDockControlBottom.Location = new System.Drawing.Point(0, 485);
      this.barDockControlBottom.Manager = this.barManager1;
      this.barDockControlBottom.Size = new System.Drawing.Size(452, 0);
      // 
      // barDockControlLeft
      // 
      this.barDockControlLeft.CausesValidation = false;
      this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
      this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
      this.barDockControlLeft.Manager = this.barManager1;
      this.barDockControlLeft.Size = new System.Drawing.Size(0, 485);
      // 
      // barDockControlRight
      // 
      this.barDockControlRight.CausesValidation = false;
      this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
      this.barDockControlRight.Location = new System.Drawing.Point(452, 0);
      this.barDockControlRight.Manager = this.barManager1;
      this.barDockControlRight.Size = new System.Drawing.Size(0, 485);
      // 
      // buttonMoveDown
      // 
      this.buttonMoveDown.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
      this.buttonMoveDown.Appearance.Options.UseFont = true;
      this.myNormalTablePanel2.SetColumn(this.buttonMoveDown, 4);
      this.buttonMoveDown.Dock = System.Windows.Forms.DockStyle.Fill;
      this.buttonMoveDown.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
      this.buttonMoveDown.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
      this.buttonMoveDown.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonMoveDown.ImageOptions.SvgImage")));
      this.buttonMoveDown.InternalCaptionOffset = new System.Drawing.Point(0, 0);
      this.buttonMoveDown.InternalImageOffset = new System.Drawing.Point(0, 0);
      this.buttonMoveDown.Location = new System.Drawing.Point(113, 0);
      this.buttonMoveDown.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
      this.buttonMoveDown.Name = "buttonMoveDown";
      this.myNormalTablePanel2.SetRow(this.buttonMoveDown, 0);
      this.buttonMoveDown.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
      this.buttonMoveDown.Size = new System.Drawing.Size(26, 26);
      this.buttonMoveDown.TabIndex = 11;
      this.buttonMoveDown.TabStop = false;
      this.buttonMoveDown.ToolTip = "Feld nach unten";
      this.buttonMoveDown.Click += new System.EventHandler(this.buttonMoveItemDown_ItemClick);
      // 
      // buttonMoveUp
      // 
      this.buttonMoveUp.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
      this.buttonMoveUp.Appearance.Options.UseFont = true;
      this.myNormalTablePanel2.SetColumn(this.buttonMoveUp, 3);
      this.buttonMoveUp.Dock = System.Windows.Forms.DockStyle.Fill;
      this.buttonMoveUp.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
      this.buttonMoveUp.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
      this.buttonMoveUp.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonMoveUp.ImageOptions.SvgImage")));
      this.buttonMoveUp.InternalCaptionOffset = new System.Drawing.Point(0, 0);
      this.buttonMoveUp.InternalImageOffset = new System.Drawing.Point(0, 0);
      this.buttonMoveUp.Location = new System.Drawing.Point(82, 0);
      this.buttonMoveUp.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
      this.buttonMoveUp.Name = "buttonMoveUp";
      this.myNormalTablePanel2.SetRow(this.buttonMoveUp, 0);
      this.buttonMoveUp.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
      this.buttonMoveUp.Size = new System.Drawing.Size(26, 26);
      this.buttonMoveUp.TabIndex = 10;
      this.buttonMoveUp.TabStop = false;
      this.buttonMoveUp.ToolTip = "Feld nach oben";
      this.buttonMoveUp.Click += new System.EventHandler(this.buttonMoveItemUp_ItemClick);
      // 
      // buttonDelete
      // 
      this.buttonDelete.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
      this.buttonDelete.Appearance.Options.UseFont = true;
      this.myNormalTablePanel2.SetColumn(this.buttonDelete, 1);
      this.buttonDelete.Dock = System.Windows.Forms.DockStyle.Fill;
      this.buttonDelete.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
      this.buttonDelete.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
      this.buttonDelete.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonDelete.ImageOptions.SvgImage")));
      this.buttonDelete.InternalCaptionOffset = new System.Drawing.Point(0, 0);
      this.buttonDelete.InternalImageOffset = new System.Drawing.Point(0, 0);
      this.buttonDelete.Location = new System.Drawing.Point(31, 0);
      this.buttonDelete.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
      this.buttonDelete.Name = "buttonDelete";
      this.myNormalTablePanel2.SetRow(this.buttonDelete, 0);
      this.buttonDelete.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
      this.buttonDelete.Size = new System.Drawing.Size(26, 26);
      this.buttonDelete.TabIndex = 9;
      this.buttonDelete.TabStop = false;
      this.buttonDelete.ToolTip = "Feld löschen";
      this.buttonDelete.Click += new System.EventHandler(this.buttonDeleteItem_ItemClick);
      // 
      // elementsListBox
      // 
      this.elementsListBox.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
      this.elementsListBox.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
      this.elementsListBox.Appearance.Options.UseFont = true;
      this.elementsListBox.Appearance.Options.UseForeColor = true;
      this.elementsListBox.Appearance.Options.UseTextOptions = true;
      this.elementsListBox.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
      this.elementsListBox.AppearanceHighlight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(233)))), ((int)(((byte)(242)))));
      this.elementsListBox.AppearanceHighlight.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
      this.elementsListBox.AppearanceHighlight.Options.UseBackColor = true;
      this.elementsListBox.AppearanceHighlight.Options.UseForeColor = true;
      this.elementsListBox.AppearanceSelected.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(233)))), ((int)(((byte)(242)))));
      this.elementsListBox.AppearanceSelected.Options.UseBackColor = true;
      this.myNormalTablePanel3.SetColumn(this.elementsListBox, 0);
      this.elementsListBox.Dock = System.Windows.Forms.DockStyle.Fill;
      this.elementsListBox.Location = new System.Drawing.Point(0, 23);
      this.elementsListBox.Margin = new System.Windows.Forms.Padding(0, 0, 14, 7);
      this.elementsListBox.Name = "elementsListBox";
      this.myNormalTablePanel3.SetRow(this.elementsListBox, 1);
      this.elementsListBox.Size = new System.Drawing.Size(181, 320);
      this.elementsListBox.TabIndex = 7;
      this.elementsListBox.WantDisabledBorder = false;
      this.elementsListBox.SelectedIndexChanged += new System.EventHandler(this.elementsListBox_SelectedIndexChanged);
      // 
      // noElementPlaceholderLabel
      // 
      this.noElementPlaceholderLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
      this.noElementPlaceholderLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
      this.noElementPlaceholderLabel.Appearance.Options.UseFont = true;
      this.noElementPlaceholderLabel.Appearance.Options.UseForeColor = true;
      this.noElementPlaceholderLabel.Appearance.Options.UseTextOptions = true;
      this.noElementPlaceholderLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      this.noElementPlaceholderLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
      this.noElementPlaceholderLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
      this.noElementPlaceholderLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      this.noElementPlaceholderLabel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.noElementPlaceholderLabel.IsGrayed = false;
      this.noElementPlaceholderLabel.Location = new System.Drawing.Point(0, 0);
      this.noElementPlaceholderLabel.Margin = new System.Windows.Forms.Padding(0);
      this.noElementPlaceholderLabel.Name = "noElementPlaceholderLabel";
      this.noElementPlaceholderLabel.Size = new System.Drawing.Size(257, 320);
      this.noElementPlaceholderLabel.TabIndex = 12;
      this.noElementPlaceholderLabel.Text = "Feld auswählen oder Neues hinzufügen";
      // 
      // lineUserControl1
      // 
      this.myNormalTablePanel4.SetColumn(this.lineUserControl1, 0);
      this.lineUserControl1.Dock = System.Windows.Forms.DockStyle.Top;
      this.lineUserControl1.Location = new System.Drawing.Point(0, 87);
      this.lineUserControl1.Margin = new System.Windows.Forms.Padding(0);
      this.lineUserControl1.Name = "lineUserControl1";
      this.myNormalTablePanel4.SetRow(this.lineUserControl1, 2);
      this.lineUserControl1.Size = new System.Drawing.Size(452, 1);
      this.lineUserControl1.TabIndex = 5;
      // 
      // labelControl1
      // 
      this.labelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
      this.labelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
      this.labelControl1.Appearance.Options.UseFont = true;
      this.labelControl1.Appearance.Options.UseForeColor = true;
      this.myNormalTablePanel3.SetColumn(this.labelControl1, 0);
      this.myNormalTablePanel3.SetColumnSpan(this.labelControl1, 2);
      this.labelControl1.IsGrayed = false;
      this.labelControl1.Location = new System.Drawing.Point(0, 3);
      this.labelControl1.Name = "labelControl1";
      this.myNormalTablePanel3.SetRow(this.labelControl1, 0);
      this.labelControl1.Size = new System.Drawing.Size(89, 17);
      this.labelControl1.TabIndex = 6;
      this.labelControl1.Text = "Formularfelder:";
      // 
      // fieldOptionsDropDownButton
      // 
      this.fieldOptionsDropDownButton.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
      this.fieldOptionsDropDownButton.Appearance.Options.UseFont = true;
      this.myNormalTablePanel2.SetColumn(this.fieldOptionsDropDownButton, 6);
      this.fieldOptionsDropDownButton.Dock = System.Windows.Forms.DockStyle.Fill;
      this.fieldOptionsDropDownButton.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Show;
      this.fieldOptionsDropDownButton.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
      this.fieldOptionsDropDownButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
      this.fieldOptionsDropDownButton.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("fieldOptionsDropDownButton.ImageOptions.SvgImage")));
      this.fieldOptionsDropDownButton.Location = new System.Drawing.Point(426, 0);
      this.fieldOptionsDropDownButton.Margin = new System.Windows.Forms.Padding(0);
      this.fieldOptionsDropDownButton.Name = "fieldOptionsDropDownButton";
      this.myNormalTablePanel2.SetRow(this.fieldOptionsDropDownButton, 0);
      this.fieldOptionsDropDownButton.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
      this.fieldOptionsDropDownButton.Size = new System.Drawing.Size(26, 26);
      this.fieldOptionsDropDownButton.TabIndex = 25;
      this.fieldOptionsDropDownButton.TabStop = false;
      this.fieldOptionsDropDownButton.Visible = false;
      this.fieldOptionsDropDownButton.WantCenterDropDownArrow = true;
      this.fieldOptionsDropDownButton.ArrowButtonClick += new System.EventHandler(this.fieldOptionsDropDownButton_ArrowButtonClick);
      this.fieldOptionsDropDownButton.ShowDropDownControl += new DevExpress.XtraEditors.ShowDropDownControlEventHandler(this.fieldOptionsDropDownButton_ShowDropDownControl);
      // 
      // emailComboBox
      // 
      this.myNormalTablePanel1.SetColumn(this.emailComboBox, 1);
      this.emailComboBox.Dock = System.Windows.Forms.DockStyle.Top;
      this.emailComboBox.Location = new System.Drawing.Point(117, 37);
      this.emailComboBox.Margin = new System.Windows.Forms.Padding(0);
      this.emailComboBox.Name = "emailComboBox";
      this.emailComboBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
      this.emailComboBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
      this.emailComboBox.Properties.Appearance.Options.UseFont = true;
      this.emailComboBox.Properties.Appearance.Options.UseForeColor = true;
      this.emailComboBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
      this.emailComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
      this.emailComboBox.Properties.AutoHeight = false;
      this.emailComboBox.Properties.NullValuePrompt = "info@example.com";
      this.emailComboBox.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)((DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue) | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused));
      this.myNormalTablePanel1.SetRow(this.emailComboBox, 1);
      this.emailComboBox.Size = new System.Drawing.Size(335, 30);
      this.emailComboBox.TabIndex = 3;
      this.emailComboBox.EditValueChanged += new System.EventHandler(this.emailComboBox_EditValueChanged);
      // 
      // myNormalTablePanel1
      // 
      this.myNormalTablePanel4.SetColumn(this.myNormalTablePanel1, 0);
      this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
      this.myNormalTablePanel1.Controls.Add(this.subjectLabel);
      this.myNormalTablePanel1.Controls.Add(this.emailLabel);
      this.myNormalTablePanel1.Controls.Add(this.subjectTextBox);
      this.myNormalTablePanel1.Controls.Add(this.emailComboBox);
      this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Top;
      this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
      this.myNormalTablePanel1.Name = "myNormalTablePanel1";
      this.myNormalTablePanel4.SetRow(this.myNormalTablePanel1, 0);
      this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
      this.myNormalTablePanel1.Size = new System.Drawing.Size(452, 67);
      this.myNormalTablePanel1.TabIndex = 30;
      // 
      // myNormalTablePanel2
      // 
      this.myNormalTablePanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.myNormalTablePanel4.SetColumn(this.myNormalTablePanel2, 0);
      this.myNormalTablePanel2.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F)});
      this.myNormalTablePanel2.Controls.Add(this.fieldOptionsDropDownButton);
      this.myNormalTablePanel2.Controls.Add(this.buttonMoveDown);
      this.myNormalTablePanel2.Controls.Add(this.buttonImportImage);
      this.myNormalTablePanel2.Controls.Add(this.buttonMoveUp);
      this.myNormalTablePanel2.Controls.Add(this.buttonDelete);
      this.myNormalTablePanel2.Dock = System.Windows.Forms.DockStyle.Top;
      this.myNormalTablePanel2.Location = new System.Drawing.Point(0, 459);
      this.myNormalTablePanel2.Name = "myNormalTablePanel2";
      this.myNormalTablePanel4.SetRow(this.myNormalTablePanel2, 5);
      this.myNormalTablePanel2.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
      this.myNormalTablePanel2.Size = new System.Drawing.Size(452, 26);
      this.myNormalTablePanel2.TabIndex = 35;
      // 
      // myNormalTablePanel3
      // 
      this.myNormalTablePanel3.AutoSize = false;
      this.myNormalTablePanel4.SetColumn(this.myNormalTablePanel3, 0);
      this.myNormalTablePanel3.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
      this.myNormalTablePanel3.Controls.Add(this.myPureBorderlessPanelControl1);
      this.myNormalTablePanel3.Controls.Add(this.labelControl1);
      this.myNormalTablePanel3.Controls.Add(this.elementsListBox);
      this.myNormalTablePanel3.Dock = System.Windows.Forms.DockStyle.Fill;
      this.myNormalTablePanel3.Location = new System.Drawing.Point(0, 109);
      this.myNormalTablePanel3.Name = "myNormalTablePanel3";
      this.myNormalTablePanel4.SetRow(this.myNormalTablePanel3, 4);
      this.myNormalTablePanel3.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
      this.myNormalTablePanel3.Size = new System.Drawing.Size(452, 350);
      this.myNormalTablePanel3.TabIndex = 36;
      // 
      // myPureBorderlessPanelControl1
      // 
      this.myPureBorderlessPanelControl1.BackColor = System.Drawing.Color.Transparent;
      this.myNormalTablePanel3.SetColumn(this.myPureBorderlessPanelControl1, 1);
      this.myPureBorderlessPanelControl1.Controls.Add(this.noElementPlaceholderLabel);
      this.myPureBorderlessPanelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.myPureBorderlessPanelControl1.Font = new System.Drawing.Font("Segoe UI", 10F);
      this.myPureBorderlessPanelControl1.Location = new System.Drawing.Point(195, 23);
      this.myPureBorderlessPanelControl1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 7);
      this.myPureBorderlessPanelControl1.Name = "myPureBorderlessPanelControl1";
      this.myNormalTablePanel3.SetRow(this.myPureBorderlessPanelControl1, 1);
      this.myPureBorderlessPanelControl1.Size = new System.Drawing.Size(257, 320);
      this.myPureBorderlessPanelControl1.TabIndex = 16;
      // 
      // myNormalTablePanel4
      // 
      this.myNormalTablePanel4.AutoSize = false;
      this.myNormalTablePanel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.myNormalTablePanel4.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
      this.myNormalTablePanel4.Controls.Add(this.lineUserControl1);
      this.myNormalTablePanel4.Controls.Add(this.myNormalTablePanel3);
      this.myNormalTablePanel4.Controls.Add(this.myNormalTablePanel1);
      this.myNormalTablePanel4.Controls.Add(this.myNormalTablePanel2);
      this.myNormalTablePanel4.Dock = System.Windows.Forms.DockStyle.Fill;
      this.myNormalTablePanel4.Location = new System.Drawing.Point(0, 0);
      this.myNormalTablePanel4.Name = "myNormalTablePanel4";
      this.myNormalTablePanel4.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 2F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)});
      this.myNormalTablePanel4.Size = new System.Drawing.Size(452, 485);
      this.myNormalTablePanel4.TabIndex = 37;
      // 
      // HtmlFormEditUserControl
      // 
      this.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
      this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
      this.Appearance.Options.UseBackColor = true;
      this.Appearance.Options.UseFont = true;
      this.Appearance.Options.UseForeColor = true;
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.myNormalTablePanel4);
      this.Controls.Add(this.barDockControlLeft);
      this.Controls.Add(this.barDockControlRight);
      this.Controls.Add(this.barDockControlBottom);
      this.Controls.Add(this.barDockControlTop);
      this.Name = "HtmlFormEditUserControl";
      this.Size = new System.Drawing.Size(452, 485);
      ((System.ComponentModel.ISupportInitialize)(this.subjectTextBox.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.subjectTextBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.elementsListBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.emailComboBox.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.emailComboBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
      this.myNormalTablePanel1.ResumeLayout(false);
      this.myNormalTablePanel1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel2)).EndInit();
      this.myNormalTablePanel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel3)).EndInit();
      this.myNormalTablePanel3.ResumeLayout(false);
      this.myNormalTablePanel3.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.myPureBorderlessPanelControl1)).EndInit();
      this.myPureBorderlessPanelControl1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel4)).EndInit();
      this.myNormalTablePanel4.ResumeLayout(false);
      this.myNormalTablePanel4.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

        }

    #endregion

    private MyTextEdit subjectTextBox;
    private MyLabelControl subjectLabel;
    private MyLabelControl emailLabel;
    private MyBarManager barManager1;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;
    private MyLabelControl noElementPlaceholderLabel;
    private LineUserControl lineUserControl1;
    private ExtendedListBox elementsListBox;
    private MyLabelControl labelControl1;
    private MyFormFooterSimpleButton buttonMoveDown;
    private MyFormFooterSimpleButton buttonMoveUp;
    private MyFormFooterSimpleButton buttonDelete;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu popupMenu1;
    private DevExpress.XtraBars.BarButtonItem buttonAddTextBoxSingleLine;
    private DevExpress.XtraBars.BarButtonItem buttonAddTextBoxMultiLine;
    private DevExpress.XtraBars.BarButtonItem buttonAddListBox;
    private DevExpress.XtraBars.BarButtonItem buttonAddRadioButtons;
    private DevExpress.XtraBars.BarButtonItem buttonAddCheckBoxes;
    private DevExpress.XtraBars.BarButtonItem buttonAddDescriptionText;
    private DevExpress.XtraBars.BarButtonItem buttonAddAdditionalText;
    private DevExpress.XtraBars.BarButtonItem buttonAddSeparator;
    private DevExpress.XtraBars.BarButtonItem buttonAddFileUpload;
    private MyFormFooterDropDownButton fieldOptionsDropDownButton;
    private MyTextEdit emailComboBox;
    private MyNormalTablePanel myNormalTablePanel1;
    private MyNormalTablePanel myNormalTablePanel2;
    private MyNormalTablePanel myNormalTablePanel4;
    private MyNormalTablePanel myNormalTablePanel3;
    private MyPureBorderlessPanelControl myPureBorderlessPanelControl1;
    private MyFormFooterDropDownButton buttonImportImage;
}
}
