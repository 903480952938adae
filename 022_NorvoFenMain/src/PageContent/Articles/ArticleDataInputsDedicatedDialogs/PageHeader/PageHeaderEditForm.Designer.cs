namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.PageHeader
{
	partial class PageHeaderEditForm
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
		
		#region Vom Windows Form-Designer generierter Code
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		    this.components = new System.ComponentModel.Container();
		    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.PageHeader.PageHeaderEditForm));
		    this.clickThroughUrlControl = new NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.SingleImage.SimpleUrlEnterUserControl();
		    this.headlineControl = new NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Headline.SingleHeadlineUserControlNew();
		    this.descriptionTextBox = new NorvoFen.Main.PageContent.Articles.ArticleDataInputs.HtmlWysiwygEditor.BrowserBasedHtmlEditor();
		    this.imagePictureBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MyPictureBox();
		    this.optionsControl = new NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.PageHeader.MoreInformationControl();
		    this.itemsSelectControl = new NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.PageHeader.SelectionNew.ItemsSelectControl();
		    this.formBottomPanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel();
		    this.tablePanel2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel();
		    this.buttonOptions = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.FooterCheck.MyFormFooterCheckButton();
		    this.buttonCancel = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
		    this.buttonOK = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
		    this.barManager = new NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyBarManager(this.components);
		    this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
		    this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
		    this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
		    this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
		    this.deleteButton = new DevExpress.XtraBars.BarButtonItem();
		    this.buttonEditImage = new DevExpress.XtraBars.BarButtonItem();
		    this.buttonImportImage = new DevExpress.XtraBars.BarButtonItem();
		    this.buttonImageManagement = new DevExpress.XtraBars.BarButtonItem();
		    this.buttonNoImage = new DevExpress.XtraBars.BarButtonItem();
		    this.headerItemPopupMenu = new NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu(this.components);
		    this.toolTipController1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomToolTip.MyToolTipController(this.components);
		    this.imagePopupMenu = new NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu(this.components);
		    this.formTopHorizontalLine = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine();
		    this.symlinkInfoControl1 = new NorvoFen.Main.PageContent.Symlink.SymlinkInfoControl();
		    this.mainTablePanel = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFormMainContentTablePanel();
		    ((System.ComponentModel.ISupportInitialize)(this.descriptionTextBox)).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)(this.imagePictureBox)).BeginInit();
		    this.formBottomPanel1.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.tablePanel2)).BeginInit();
		    this.tablePanel2.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)(this.headerItemPopupMenu)).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)(this.imagePopupMenu)).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)(this.mainTablePanel)).BeginInit();
		    this.mainTablePanel.SuspendLayout();
		    this.SuspendLayout();
		    // 
		    // clickThroughUrlControl
		    // 
		    this.clickThroughUrlControl.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
		    this.clickThroughUrlControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.clickThroughUrlControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
		    this.clickThroughUrlControl.Appearance.Options.UseBackColor = true;
		    this.clickThroughUrlControl.Appearance.Options.UseFont = true;
		    this.clickThroughUrlControl.Appearance.Options.UseForeColor = true;
		    this.clickThroughUrlControl.AutoScrollPositionX = 0;
		    this.clickThroughUrlControl.AutoScrollPositionY = 0;
		    this.clickThroughUrlControl.AutoSize = true;
		    this.mainTablePanel.SetColumn(this.clickThroughUrlControl, 0);
		    this.clickThroughUrlControl.Dock = System.Windows.Forms.DockStyle.Top;
		    this.clickThroughUrlControl.IsModified = false;
		    this.clickThroughUrlControl.Location = new System.Drawing.Point(16, 214);
		    this.clickThroughUrlControl.Margin = new System.Windows.Forms.Padding(0);
		    this.clickThroughUrlControl.Name = "clickThroughUrlControl";
		    this.clickThroughUrlControl.NullValuePrompt = "Klick zum Bild-Klick-URL auswählen";
		    this.mainTablePanel.SetRow(this.clickThroughUrlControl, 1);
		    this.clickThroughUrlControl.Size = new System.Drawing.Size(660, 30);
		    this.clickThroughUrlControl.TabIndex = 0;
		    this.clickThroughUrlControl.Tag = "";
		    // 
		    // headlineControl
		    // 
		    this.headlineControl.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
		    this.headlineControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.headlineControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
		    this.headlineControl.Appearance.Options.UseBackColor = true;
		    this.headlineControl.Appearance.Options.UseFont = true;
		    this.headlineControl.Appearance.Options.UseForeColor = true;
		    this.headlineControl.AutoScrollPositionX = 0;
		    this.headlineControl.AutoScrollPositionY = 0;
		    this.mainTablePanel.SetColumn(this.headlineControl, 0);
		    this.headlineControl.Dock = System.Windows.Forms.DockStyle.Top;
		    this.headlineControl.Location = new System.Drawing.Point(16, 251);
		    this.headlineControl.Margin = new System.Windows.Forms.Padding(0, 7, 0, 7);
		    this.headlineControl.Name = "headlineControl";
		    this.headlineControl.NullValuePrompt = "Überschrift";
		    this.mainTablePanel.SetRow(this.headlineControl, 2);
		    this.headlineControl.Size = new System.Drawing.Size(660, 30);
		    this.headlineControl.TabIndex = 1;
		    this.headlineControl.ContentChanged += new System.EventHandler(this.headlineControl_ContentChanged);
		    // 
		    // descriptionTextBox
		    // 
		    this.descriptionTextBox.ArticleID = 0;
		    this.mainTablePanel.SetColumn(this.descriptionTextBox, 0);
		    this.descriptionTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
		    this.descriptionTextBox.FieldDefinition = null;
		    this.descriptionTextBox.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.descriptionTextBox.FontsChanged = false;
		    this.descriptionTextBox.IsFormMainWindow = false;
		    this.descriptionTextBox.IsModified = false;
		    this.descriptionTextBox.Location = new System.Drawing.Point(16, 288);
		    this.descriptionTextBox.MinimalEditor = true;
		    this.descriptionTextBox.Name = "descriptionTextBox";
		    this.descriptionTextBox.Padding = new System.Windows.Forms.Padding(1);
		    this.mainTablePanel.SetRow(this.descriptionTextBox, 3);
		    this.descriptionTextBox.Size = new System.Drawing.Size(660, 125);
		    this.descriptionTextBox.TabIndex = 2;
		    // 
		    // imagePictureBox
		    // 
		    this.imagePictureBox.BackColor = System.Drawing.Color.Transparent;
		    this.mainTablePanel.SetColumn(this.imagePictureBox, 0);
		    this.imagePictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
		    this.imagePictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
		    this.imagePictureBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		    this.imagePictureBox.Location = new System.Drawing.Point(16, 16);
		    this.imagePictureBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 7);
		    this.imagePictureBox.Name = "imagePictureBox";
		    this.mainTablePanel.SetRow(this.imagePictureBox, 0);
		    this.imagePictureBox.Size = new System.Drawing.Size(660, 191);
		    this.imagePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
		    this.imagePictureBox.TabIndex = 48;
		    this.imagePictureBox.TabStop = false;
		    this.imagePictureBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.imagePictureBox_Click);
		    this.imagePictureBox.MouseEnter += new System.EventHandler(this.imagePictureBox_MouseEnter);
		    this.imagePictureBox.MouseLeave += new System.EventHandler(this.imagePictureBox_MouseLeave);
		    // 
		    // optionsControl
		    // 
		    this.optionsControl.Appearance.BackColor = System.Drawing.Color.Transparent;
		    this.optionsControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.optionsControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
		    this.optionsControl.Appearance.Options.UseBackColor = true;
		    this.optionsControl.Appearance.Options.UseFont = true;
		    this.optionsControl.Appearance.Options.UseForeColor = true;
		    this.optionsControl.AutoScrollPositionX = 0;
		    this.optionsControl.AutoScrollPositionY = 0;
		    this.mainTablePanel.SetColumn(this.optionsControl, 0);
		    this.optionsControl.Dock = System.Windows.Forms.DockStyle.Fill;
		    this.optionsControl.Location = new System.Drawing.Point(16, 433);
		    this.optionsControl.Name = "optionsControl";
		    this.mainTablePanel.SetRow(this.optionsControl, 5);
		    this.optionsControl.Size = new System.Drawing.Size(660, 59);
		    this.optionsControl.TabIndex = 0;
		    // 
		    // itemsSelectControl
		    // 
		    this.itemsSelectControl.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
		    this.itemsSelectControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.itemsSelectControl.Appearance.Options.UseBackColor = true;
		    this.itemsSelectControl.Appearance.Options.UseFont = true;
		    this.itemsSelectControl.AutoScrollPositionX = 0;
		    this.itemsSelectControl.AutoScrollPositionY = 0;
		    this.itemsSelectControl.Dock = System.Windows.Forms.DockStyle.Top;
		    this.itemsSelectControl.EmptyText = null;
		    this.itemsSelectControl.Location = new System.Drawing.Point(0, 34);
		    this.itemsSelectControl.Name = "itemsSelectControl";
		    this.itemsSelectControl.Size = new System.Drawing.Size(692, 110);
		    this.itemsSelectControl.TabIndex = 0;
		    this.itemsSelectControl.PlusClick += new System.EventHandler(this.itemsSelectControl_WantAddNewItem);
		    this.itemsSelectControl.RightClickOnItem += new System.EventHandler<NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.Frontend.RightClickOnItemEventArgs>(this.itemsSelectControl_RightClickOnItem);
		    this.itemsSelectControl.SelectedHeaderItemChanged += new System.EventHandler<NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.Frontend.SelectedHeaderItemChangedEventArgs>(this.itemsSelectControl_ItemSelected);
		    // 
		    // formBottomPanel1
		    // 
		    this.formBottomPanel1.Controls.Add(this.tablePanel2);
		    this.formBottomPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
		    this.formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.formBottomPanel1.Location = new System.Drawing.Point(0, 652);
		    this.formBottomPanel1.Name = "formBottomPanel1";
		    this.formBottomPanel1.Size = new System.Drawing.Size(692, 44);
		    this.formBottomPanel1.TabIndex = 2;
		    // 
		    // tablePanel2
		    // 
		    this.tablePanel2.Appearance.BackColor = System.Drawing.Color.Transparent;
		    this.tablePanel2.Appearance.Options.UseBackColor = true;
		    this.tablePanel2.AutoSize = false;
		    this.tablePanel2.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F)});
		    this.tablePanel2.Controls.Add(this.buttonOptions);
		    this.tablePanel2.Controls.Add(this.buttonCancel);
		    this.tablePanel2.Controls.Add(this.buttonOK);
		    this.tablePanel2.Dock = System.Windows.Forms.DockStyle.Fill;
		    this.tablePanel2.Location = new System.Drawing.Point(15, 9);
		    this.tablePanel2.Name = "tablePanel2";
		    this.tablePanel2.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
		    this.tablePanel2.Size = new System.Drawing.Size(662, 26);
		    this.tablePanel2.TabIndex = 6;
		    // 
		    // buttonOptions
		    // 
		    this.buttonOptions.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.buttonOptions.Appearance.Options.UseFont = true;
		    this.tablePanel2.SetColumn(this.buttonOptions, 0);
		    this.buttonOptions.Dock = System.Windows.Forms.DockStyle.Fill;
		    this.buttonOptions.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
		    this.buttonOptions.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
		    this.buttonOptions.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonOptions.ImageOptions.SvgImage")));
		    this.buttonOptions.InternalCaptionOffset = new System.Drawing.Point(0, 0);
		    this.buttonOptions.InternalImageOffset = new System.Drawing.Point(0, 0);
		    this.buttonOptions.Location = new System.Drawing.Point(0, 0);
		    this.buttonOptions.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
		    this.buttonOptions.Name = "buttonOptions";
		    this.tablePanel2.SetRow(this.buttonOptions, 0);
		    this.buttonOptions.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
		    this.buttonOptions.Size = new System.Drawing.Size(26, 26);
		    this.buttonOptions.TabIndex = 3;
		    this.buttonOptions.TabStop = false;
		    this.buttonOptions.ToolTip = "Weitere Einstellungen";
		    this.buttonOptions.Click += new System.EventHandler(this.buttonOptions_Click);
		    // 
		    // buttonCancel
		    // 
		    this.buttonCancel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.buttonCancel.Appearance.Options.UseFont = true;
		    this.buttonCancel.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
		    this.buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
		    this.tablePanel2.SetColumn(this.buttonCancel, 3);
		    this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		    this.buttonCancel.Dock = System.Windows.Forms.DockStyle.Fill;
		    this.buttonCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
		    this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		    this.buttonCancel.InternalCaptionOffset = new System.Drawing.Point(0, 0);
		    this.buttonCancel.InternalImageOffset = new System.Drawing.Point(0, 0);
		    this.buttonCancel.Location = new System.Drawing.Point(569, 0);
		    this.buttonCancel.Margin = new System.Windows.Forms.Padding(0);
		    this.buttonCancel.Name = "buttonCancel";
		    this.tablePanel2.SetRow(this.buttonCancel, 0);
		    this.buttonCancel.Size = new System.Drawing.Size(93, 26);
		    this.buttonCancel.TabIndex = 1;
		    this.buttonCancel.Text = "ABBRECHEN";
		    this.buttonCancel.WantDrawFocusRectangle = true;
		    // 
		    // buttonOK
		    // 
		    this.buttonOK.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.buttonOK.Appearance.Options.UseFont = true;
		    this.buttonOK.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
		    this.buttonOK.AppearanceDisabled.Options.UseForeColor = true;
		    this.tablePanel2.SetColumn(this.buttonOK, 2);
		    this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
		    this.buttonOK.Dock = System.Windows.Forms.DockStyle.Fill;
		    this.buttonOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
		    this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		    this.buttonOK.InternalCaptionOffset = new System.Drawing.Point(0, 0);
		    this.buttonOK.InternalImageOffset = new System.Drawing.Point(0, 0);
		    this.buttonOK.Location = new System.Drawing.Point(471, 0);
		    this.buttonOK.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
		    this.buttonOK.Name = "buttonOK";
		    this.tablePanel2.SetRow(this.buttonOK, 0);
		    this.buttonOK.Size = new System.Drawing.Size(93, 26);
		    this.buttonOK.TabIndex = 0;
		    this.buttonOK.Text = "OK";
		    this.buttonOK.WantDrawFocusRectangle = true;
		    this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
		    // 
		    // barManager
		    // 
		    this.barManager.DockControls.Add(this.barDockControlTop);
		    this.barManager.DockControls.Add(this.barDockControlBottom);
		    this.barManager.DockControls.Add(this.barDockControlLeft);
		    this.barManager.DockControls.Add(this.barDockControlRight);
		    this.barManager.Form = this;
		    this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.deleteButton,
            this.buttonEditImage,
            this.buttonImportImage,
            this.buttonImageManagement,
            this.buttonNoImage});
		    this.barManager.MaxItemId = 6;
		    // 
		    // barDockControlTop
		    // 
		    this.barDockControlTop.CausesValidation = false;
		    this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
		    this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
		    this.barDockControlTop.Manager = this.barManager;
		    this.barDockControlTop.Size = new System.Drawing.Size(692, 0);
		    // 
		    // barDockControlBottom
		    // 
		    this.barDockControlBottom.CausesValidation = false;
		    this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
		    this.barDockControlBottom.Location = new System.Drawing.Point(0, 696);
		    this.barDockControlBottom.Manager = this.barManager;
		    this.barDockControlBottom.Size = new System.Drawing.Size(692, 0);
		    // 
		    // barDockControlLeft
		    // 
		    this.barDockControlLeft.CausesValidation = false;
		    this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
		    this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
		    this.barDockControlLeft.Manager = this.barManager;
		    this.barDockControlLeft.Size = new System.Drawing.Size(0, 696);
		    // 
		    // barDockControlRight
		    // 
		    this.barDockControlRight.CausesValidation = false;
		    this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
		    this.barDockControlRight.Location = new System.Drawing.Point(692, 0);
		    this.barDockControlRight.Manager = this.barManager;
		    this.barDockControlRight.Size = new System.Drawing.Size(0, 696);
		    // 
		    // deleteButton
		    // 
		    this.deleteButton.Caption = "Löschen";
		    this.deleteButton.Id = 0;
		    this.deleteButton.Name = "deleteButton";
		    this.deleteButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.deleteButton_ItemClick);
		    // 
		    // buttonEditImage
		    // 
		    this.buttonEditImage.Caption = "Bearbeiten";
		    this.buttonEditImage.Id = 1;
		    this.buttonEditImage.Name = "buttonEditImage";
		    this.buttonEditImage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonEditImage_ItemClick);
		    // 
		    // buttonImportImage
		    // 
		    this.buttonImportImage.Caption = "Bild auswählen";
		    this.buttonImportImage.Id = 2;
		    this.buttonImportImage.Name = "buttonImportImage";
		    this.buttonImportImage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonImportImage_ItemClick);
		    // 
		    // buttonImageManagement
		    // 
		    this.buttonImageManagement.Caption = "In Bilderverwaltung anzeigen";
		    this.buttonImageManagement.Id = 4;
		    this.buttonImageManagement.Name = "buttonImageManagement";
		    this.buttonImageManagement.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonImageManagement_ItemClick);
		    // 
		    // buttonNoImage
		    // 
		    this.buttonNoImage.Caption = "Kein Bild";
		    this.buttonNoImage.Id = 5;
		    this.buttonNoImage.Name = "buttonNoImage";
		    this.buttonNoImage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonNoImage_ItemClick);
		    // 
		    // headerItemPopupMenu
		    // 
		    this.headerItemPopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.deleteButton)});
		    this.headerItemPopupMenu.Manager = this.barManager;
		    this.headerItemPopupMenu.Name = "headerItemPopupMenu";
		    this.headerItemPopupMenu.BeforePopup += new System.ComponentModel.CancelEventHandler(this.headerItemPopupMenu_BeforePopup);
		    // 
		    // imagePopupMenu
		    // 
		    this.imagePopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonEditImage),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonImportImage, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonNoImage),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonImageManagement, true)});
		    this.imagePopupMenu.Manager = this.barManager;
		    this.imagePopupMenu.Name = "imagePopupMenu";
		    this.imagePopupMenu.BeforePopup += new System.ComponentModel.CancelEventHandler(this.imagePopupMenu_BeforePopup);
		    // 
		    // formTopHorizontalLine
		    // 
		    this.formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
		    this.formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
		    this.formTopHorizontalLine.Name = "formTopHorizontalLine";
		    this.formTopHorizontalLine.Size = new System.Drawing.Size(692, 1);
		    this.formTopHorizontalLine.TabIndex = 7;
		    // 
		    // symlinkInfoControl1
		    // 
		    this.symlinkInfoControl1.BackColor = System.Drawing.Color.White;
		    this.symlinkInfoControl1.DidAdjustHeight = false;
		    this.symlinkInfoControl1.Dock = System.Windows.Forms.DockStyle.Top;
		    this.symlinkInfoControl1.Location = new System.Drawing.Point(0, 1);
		    this.symlinkInfoControl1.Name = "symlinkInfoControl1";
		    this.symlinkInfoControl1.Size = new System.Drawing.Size(692, 33);
		    this.symlinkInfoControl1.TabIndex = 13;
		    this.symlinkInfoControl1.TabStop = false;
		    // 
		    // mainTablePanel
		    // 
		    this.mainTablePanel.AutoSize = false;
		    this.mainTablePanel.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
		    this.mainTablePanel.Controls.Add(this.optionsControl);
		    this.mainTablePanel.Controls.Add(this.imagePictureBox);
		    this.mainTablePanel.Controls.Add(this.clickThroughUrlControl);
		    this.mainTablePanel.Controls.Add(this.headlineControl);
		    this.mainTablePanel.Controls.Add(this.descriptionTextBox);
		    this.mainTablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
		    this.mainTablePanel.Location = new System.Drawing.Point(0, 144);
		    this.mainTablePanel.Name = "mainTablePanel";
		    this.mainTablePanel.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)});
		    this.mainTablePanel.Size = new System.Drawing.Size(692, 508);
		    this.mainTablePanel.TabIndex = 0;
		    // 
		    // PageHeaderEditForm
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
		    this.ClientSize = new System.Drawing.Size(692, 696);
		    this.Controls.Add(this.mainTablePanel);
		    this.Controls.Add(this.formBottomPanel1);
		    this.Controls.Add(this.itemsSelectControl);
		    this.Controls.Add(this.symlinkInfoControl1);
		    this.Controls.Add(this.formTopHorizontalLine);
		    this.Controls.Add(this.barDockControlLeft);
		    this.Controls.Add(this.barDockControlRight);
		    this.Controls.Add(this.barDockControlBottom);
		    this.Controls.Add(this.barDockControlTop);
		    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		    this.MaximizeBox = false;
		    this.MinimizeBox = false;
		    this.Name = "PageHeaderEditForm";
		    this.ShowIcon = false;
		    this.ShowInTaskbar = false;
		    this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		    this.Text = "Header";
		    this.Load += new System.EventHandler(this.PageHeaderEditForm_Load);
		    this.Shown += new System.EventHandler(this.PageHeaderEditForm_Shown);
		    this.SizeChanged += new System.EventHandler(this.PageHeaderEditForm_SizeChanged);
		    ((System.ComponentModel.ISupportInitialize)(this.descriptionTextBox)).EndInit();
		    ((System.ComponentModel.ISupportInitialize)(this.imagePictureBox)).EndInit();
		    this.formBottomPanel1.ResumeLayout(false);
		    this.formBottomPanel1.PerformLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.tablePanel2)).EndInit();
		    this.tablePanel2.ResumeLayout(false);
		    ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
		    ((System.ComponentModel.ISupportInitialize)(this.headerItemPopupMenu)).EndInit();
		    ((System.ComponentModel.ISupportInitialize)(this.imagePopupMenu)).EndInit();
		    ((System.ComponentModel.ISupportInitialize)(this.mainTablePanel)).EndInit();
		    this.mainTablePanel.ResumeLayout(false);
		    this.mainTablePanel.PerformLayout();
		    this.ResumeLayout(false);
		    this.PerformLayout();
		
		}
		
		#endregion
		
		private NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Headline.SingleHeadlineUserControlNew headlineControl;
		private NorvoFen.Main.PageContent.Articles.ArticleDataInputs.HtmlWysiwygEditor.BrowserBasedHtmlEditor descriptionTextBox;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MyPictureBox imagePictureBox;
		private NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.PageHeader.SelectionNew.ItemsSelectControl itemsSelectControl;
		private MoreInformationControl optionsControl;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyBarManager barManager;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarButtonItem deleteButton;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu headerItemPopupMenu;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomToolTip.MyToolTipController toolTipController1;
		private DevExpress.XtraBars.BarButtonItem buttonEditImage;
		private DevExpress.XtraBars.BarButtonItem buttonImportImage;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu imagePopupMenu;
		private DevExpress.XtraBars.BarButtonItem buttonImageManagement;
		private NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.SingleImage.SimpleUrlEnterUserControl clickThroughUrlControl;
		private DevExpress.XtraBars.BarButtonItem buttonNoImage;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine formTopHorizontalLine;
		private NorvoFen.Main.PageContent.Symlink.SymlinkInfoControl symlinkInfoControl1;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel tablePanel2;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFormMainContentTablePanel mainTablePanel;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel formBottomPanel1;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonCancel;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonOK;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.FooterCheck.MyFormFooterCheckButton buttonOptions;
	}
}
