namespace NorvoFen.Main.PageContent.Articles.Styles.EditStyleField
{
    partial class ArticleStyleFieldsEditUserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ArticleStyleFieldsEditUserControl));
            this.buttonEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.buttonDelete = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.elementsTreeList = new NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Normal.MyTreeList();
            this.nameTreeColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.typeTreeColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.barManager = new NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyBarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.tablePanelToolStripMenuItem = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.buttonHeadline = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem24 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem26 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem29 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem30 = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem25 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem20 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem21 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem22 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem19 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem9 = new DevExpress.XtraBars.BarButtonItem();
            this.buttonImageSelectionCrop = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem11 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem12 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem14 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem6 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem7 = new DevExpress.XtraBars.BarButtonItem();
            this.buttonItemTemplateSelect = new DevExpress.XtraBars.BarButtonItem();
            this.buttonColumnWidths = new DevExpress.XtraBars.BarButtonItem();
            this.buttonTabularData = new DevExpress.XtraBars.BarButtonItem();
            this.buttonFontFamily = new DevExpress.XtraBars.BarButtonItem();
            this.buttonFontSize = new DevExpress.XtraBars.BarButtonItem();
            this.buttonCssBackgroundImage = new DevExpress.XtraBars.BarButtonItem();
            this.buttonCssGradient = new DevExpress.XtraBars.BarButtonItem();
            this.buttonTokenEdit = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem3 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem15 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem17 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem18 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem23 = new DevExpress.XtraBars.BarButtonItem();
            this.buttonSoapCall = new DevExpress.XtraBars.BarButtonItem();
            this.LabelToolStripMenuItem = new DevExpress.XtraBars.BarButtonItem();
            this.pictureBoxSelectToolStripMenuItem = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem4 = new DevExpress.XtraBars.BarSubItem();
            this.barSubItem5 = new DevExpress.XtraBars.BarSubItem();
            this.barSubItem6 = new DevExpress.XtraBars.BarSubItem();
            this.popupMenu = new NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu(this.components);
            this.buttonNew = new NorvoFen.ExtendedControls.Core.Skinning.CustomDropDownButton.Normal.MyDropDownButton();
            this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.elementsTreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonEdit
            // 
            this.buttonEdit.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.buttonEdit.Appearance.Options.UseFont = true;
            this.buttonEdit.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.buttonEdit.AppearanceDisabled.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.buttonEdit, 1);
            this.buttonEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonEdit.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonEdit.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonEdit.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonEdit.Location = new System.Drawing.Point(304, 33);
            this.buttonEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 7);
            this.buttonEdit.MinimumSize = new System.Drawing.Size(0, 26);
            this.buttonEdit.Name = "buttonEdit";
            this.myNormalTablePanel1.SetRow(this.buttonEdit, 1);
            this.buttonEdit.Size = new System.Drawing.Size(93, 26);
            this.buttonEdit.TabIndex = 7;
            this.buttonEdit.Text = "&BEARBEITEN";
            this.buttonEdit.WantDrawFocusRectangle = true;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.buttonDelete.Appearance.Options.UseFont = true;
            this.buttonDelete.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.buttonDelete.AppearanceDisabled.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.buttonDelete, 1);
            this.buttonDelete.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonDelete.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonDelete.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonDelete.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonDelete.Location = new System.Drawing.Point(304, 66);
            this.buttonDelete.Margin = new System.Windows.Forms.Padding(0, 0, 0, 7);
            this.buttonDelete.MinimumSize = new System.Drawing.Size(0, 26);
            this.buttonDelete.Name = "buttonDelete";
            this.myNormalTablePanel1.SetRow(this.buttonDelete, 2);
            this.buttonDelete.Size = new System.Drawing.Size(93, 26);
            this.buttonDelete.TabIndex = 7;
            this.buttonDelete.Text = "&LÖSCHEN";
            this.buttonDelete.WantDrawFocusRectangle = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // elementsTreeList
            // 
            this.elementsTreeList.AutoCheckChilds = false;
            this.elementsTreeList.AutoCheckParents = false;
            this.myNormalTablePanel1.SetColumn(this.elementsTreeList, 0);
            this.elementsTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.nameTreeColumn,
            this.typeTreeColumn});
            this.elementsTreeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementsTreeList.EnableNavigationList = false;
            this.elementsTreeList.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.elementsTreeList.LeftPadding = 0;
            this.elementsTreeList.Location = new System.Drawing.Point(0, 0);
            this.elementsTreeList.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.elementsTreeList.Name = "elementsTreeList";
            this.elementsTreeList.NoItemsMessage = "Keine Elemente";
            this.elementsTreeList.OptionsBehavior.Editable = false;
            this.elementsTreeList.OptionsBehavior.ResizeNodes = false;
            this.elementsTreeList.OptionsDragAndDrop.DragNodesMode = DevExpress.XtraTreeList.DragNodesMode.Single;
            this.elementsTreeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.elementsTreeList.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.elementsTreeList.OptionsView.ShowHorzLines = false;
            this.elementsTreeList.OptionsView.ShowIndicator = false;
            this.elementsTreeList.OptionsView.ShowVertLines = false;
            this.myNormalTablePanel1.SetRow(this.elementsTreeList, 0);
            this.myNormalTablePanel1.SetRowSpan(this.elementsTreeList, 4);
            this.elementsTreeList.ShowNoItemsMessage = false;
            this.elementsTreeList.Size = new System.Drawing.Size(299, 172);
            this.elementsTreeList.TabIndex = 8;
            this.elementsTreeList.SelectionChanged += new System.EventHandler(this.elementsTreeList_SelectionChanged);
            this.elementsTreeList.DragDrop += new System.Windows.Forms.DragEventHandler(this.elementsTreeList_DragDrop);
            this.elementsTreeList.DragEnter += new System.Windows.Forms.DragEventHandler(this.elementsTreeList_DragEnter);
            this.elementsTreeList.DragOver += new System.Windows.Forms.DragEventHandler(this.elementsTreeList_DragOver);
            this.elementsTreeList.DoubleClick += new System.EventHandler(this.elementsTreeList_DoubleClick);
            // 
            // nameTreeColumn
            // 
            this.nameTreeColumn.Caption = "Element";
            this.nameTreeColumn.FieldName = "Name";
            this.nameTreeColumn.Name = "nameTreeColumn";
            this.nameTreeColumn.OptionsColumn.AllowEdit = false;
            this.nameTreeColumn.OptionsColumn.AllowMove = false;
            this.nameTreeColumn.OptionsColumn.AllowSort = false;
            this.nameTreeColumn.OptionsColumn.ReadOnly = true;
            this.nameTreeColumn.Visible = true;
            this.nameTreeColumn.VisibleIndex = 0;
            this.nameTreeColumn.Width = 158;
            // 
            // typeTreeColumn
            // 
            this.typeTreeColumn.Caption = "Typ";
            this.typeTreeColumn.FieldName = "Type";
            this.typeTreeColumn.Name = "typeTreeColumn";
            this.typeTreeColumn.OptionsColumn.AllowEdit = false;
            this.typeTreeColumn.OptionsColumn.AllowMove = false;
            this.typeTreeColumn.OptionsColumn.AllowSize = false;
            this.typeTreeColumn.OptionsColumn.AllowSort = false;
            this.typeTreeColumn.OptionsColumn.FixedWidth = true;
            this.typeTreeColumn.OptionsColumn.ReadOnly = true;
            this.typeTreeColumn.Visible = true;
            this.typeTreeColumn.VisibleIndex = 1;
            this.typeTreeColumn.Width = 120;
            // 
            // barManager
            // 
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItem1,
            this.tablePanelToolStripMenuItem,
            this.barSubItem1,
            this.barSubItem2,
            this.barButtonItem2,
            this.barSubItem3,
            this.barSubItem4,
            this.barSubItem5,
            this.barSubItem6,
            this.buttonSoapCall,
            this.barButtonItem6,
            this.barButtonItem7,
            this.buttonItemTemplateSelect,
            this.barButtonItem9,
            this.buttonImageSelectionCrop,
            this.barButtonItem11,
            this.barButtonItem12,
            this.barButtonItem14,
            this.barButtonItem15,
            this.barButtonItem17,
            this.barButtonItem18,
            this.barButtonItem19,
            this.barButtonItem20,
            this.barButtonItem21,
            this.barButtonItem22,
            this.barButtonItem23,
            this.barButtonItem24,
            this.barButtonItem25,
            this.barButtonItem26,
            this.barButtonItem29,
            this.barButtonItem30,
            this.buttonHeadline,
            this.buttonColumnWidths,
            this.buttonTabularData,
            this.buttonFontFamily,
            this.buttonFontSize,
            this.buttonCssBackgroundImage,
            this.buttonCssGradient,
            this.barButtonItem3,
            this.LabelToolStripMenuItem,
            this.buttonTokenEdit,
            this.pictureBoxSelectToolStripMenuItem,
            this.barButtonItem4});
            this.barManager.MaxItemId = 49;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager;
            this.barDockControlTop.Size = new System.Drawing.Size(397, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 172);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Size = new System.Drawing.Size(397, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 172);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(397, 0);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 172);
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "Gruppe";
            this.barButtonItem1.Id = 0;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.groupToolStripMenuItem_Click);
            // 
            // tablePanelToolStripMenuItem
            // 
            this.tablePanelToolStripMenuItem.Caption = "Tabellen-Layout-Element";
            this.tablePanelToolStripMenuItem.Id = 143;
            this.tablePanelToolStripMenuItem.Name = "tablePanelToolStripMenuItem";
            this.tablePanelToolStripMenuItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.tablePanelToolStripMenuItem_Click);
            // 
            // barSubItem1
            // 
            this.barSubItem1.Caption = "Text                            ";
            this.barSubItem1.Id = 1;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonHeadline),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem24, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem26),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem29, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem30)});
            this.barSubItem1.Name = "barSubItem1";
            // 
            // buttonHeadline
            // 
            this.buttonHeadline.Caption = "Überschrift";
            this.buttonHeadline.Id = 36;
            this.buttonHeadline.Name = "buttonHeadline";
            this.buttonHeadline.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.singleHeadlineToolStripMenuItem_Click);
            // 
            // barButtonItem24
            // 
            this.barButtonItem24.Caption = "Einzeiliges Textfeld";
            this.barButtonItem24.Id = 29;
            this.barButtonItem24.Name = "barButtonItem24";
            this.barButtonItem24.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.textBoxSingleLineToolStripMenuItem_Click);
            // 
            // barButtonItem26
            // 
            this.barButtonItem26.Caption = "Mehrzeiliges Textfeld";
            this.barButtonItem26.Id = 31;
            this.barButtonItem26.Name = "barButtonItem26";
            this.barButtonItem26.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.textBoxMultiLineToolStripMenuItem_Click);
            // 
            // barButtonItem29
            // 
            this.barButtonItem29.Caption = "Grafischer HTML-Editor";
            this.barButtonItem29.Id = 34;
            this.barButtonItem29.Name = "barButtonItem29";
            this.barButtonItem29.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.advancedHTMLEditorToolStripMenuItem_Click);
            // 
            // barButtonItem30
            // 
            this.barButtonItem30.Caption = "HTML-Quelltext-Editor";
            this.barButtonItem30.Id = 35;
            this.barButtonItem30.Name = "barButtonItem30";
            this.barButtonItem30.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.hTMLSourceCodeEditorToolStripMenuItem_Click);
            // 
            // barSubItem2
            // 
            this.barSubItem2.Caption = "Verschiedenes                            ";
            this.barSubItem2.Id = 2;
            this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem25),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem20),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem21),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem3),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem22),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem19),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem9),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonImageSelectionCrop),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem11),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem12),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem14),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem6),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem7),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonItemTemplateSelect),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonColumnWidths),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonTabularData),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonFontFamily),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonFontSize),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonCssBackgroundImage),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonCssGradient),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonTokenEdit),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem4)});
            this.barSubItem2.Name = "barSubItem2";
            // 
            // barButtonItem25
            // 
            this.barButtonItem25.Caption = "Nummerisches Textfeld";
            this.barButtonItem25.Id = 30;
            this.barButtonItem25.Name = "barButtonItem25";
            this.barButtonItem25.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.textBoxSingleLineWithUpdownControlToolStripMenuItem_Click);
            // 
            // barButtonItem20
            // 
            this.barButtonItem20.Caption = "Datumsauswahl";
            this.barButtonItem20.Id = 25;
            this.barButtonItem20.Name = "barButtonItem20";
            this.barButtonItem20.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.dateInputToolStripMenuItem_Click);
            // 
            // barButtonItem21
            // 
            this.barButtonItem21.Caption = "Listenfeld";
            this.barButtonItem21.Id = 26;
            this.barButtonItem21.Name = "barButtonItem21";
            this.barButtonItem21.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.listBoxToolStripMenuItem_Click);
            // 
            // barButtonItem3
            // 
            this.barButtonItem3.Caption = "Mehrfachauswahl-Listenfeld";
            this.barButtonItem3.Id = 44;
            this.barButtonItem3.Name = "barButtonItem3";
            this.barButtonItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.checkedListBoxToolStripMenuItem_Click);
            // 
            // barButtonItem22
            // 
            this.barButtonItem22.Caption = "Kontrollkästchen";
            this.barButtonItem22.Id = 27;
            this.barButtonItem22.Name = "barButtonItem22";
            this.barButtonItem22.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.checkBoxToolStripMenuItem_Click);
            // 
            // barButtonItem19
            // 
            this.barButtonItem19.Caption = "Farbauswahl";
            this.barButtonItem19.Id = 24;
            this.barButtonItem19.Name = "barButtonItem19";
            this.barButtonItem19.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.colorSelectionToolStripMenuItem_Click);
            // 
            // barButtonItem9
            // 
            this.barButtonItem9.Caption = "Bildauswahl";
            this.barButtonItem9.Id = 14;
            this.barButtonItem9.Name = "barButtonItem9";
            this.barButtonItem9.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.imageSelectionToolStripMenuItem_Click);
            // 
            // buttonImageSelectionCrop
            // 
            this.buttonImageSelectionCrop.Caption = "Bildauswahl (zuschneiden)";
            this.buttonImageSelectionCrop.Id = 15;
            this.buttonImageSelectionCrop.Name = "buttonImageSelectionCrop";
            this.buttonImageSelectionCrop.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.imageSelectionextendedToolStripMenuItem_Click);
            // 
            // barButtonItem11
            // 
            this.barButtonItem11.Caption = "Bilderalbum-Auswahl";
            this.barButtonItem11.Id = 16;
            this.barButtonItem11.Name = "barButtonItem11";
            this.barButtonItem11.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.imageAlbumSelectionToolStripMenuItem_Click);
            // 
            // barButtonItem12
            // 
            this.barButtonItem12.Caption = "Dateiauswahl";
            this.barButtonItem12.Id = 17;
            this.barButtonItem12.Name = "barButtonItem12";
            this.barButtonItem12.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.fileSelectionToolStripMenuItem_Click);
            // 
            // barButtonItem14
            // 
            this.barButtonItem14.Caption = "URL-Auswahl";
            this.barButtonItem14.Id = 19;
            this.barButtonItem14.Name = "barButtonItem14";
            this.barButtonItem14.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.uRLSelectionToolStripMenuItem_Click);
            // 
            // barButtonItem6
            // 
            this.barButtonItem6.Caption = "Artikel-Übersicht";
            this.barButtonItem6.Id = 11;
            this.barButtonItem6.Name = "barButtonItem6";
            this.barButtonItem6.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.webArticleOverviewStripMenuItem_Click);
            // 
            // barButtonItem7
            // 
            this.barButtonItem7.Caption = "Artikel-Auswahl";
            this.barButtonItem7.Id = 12;
            this.barButtonItem7.Name = "barButtonItem7";
            this.barButtonItem7.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.pageItemSelectionToolStripMenuItem_Click);
            // 
            // buttonItemTemplateSelect
            // 
            this.buttonItemTemplateSelect.Caption = "Elementvorlagen-Auswahl";
            this.buttonItemTemplateSelect.Id = 13;
            this.buttonItemTemplateSelect.Name = "buttonItemTemplateSelect";
            this.buttonItemTemplateSelect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemTemplateSelectionToolStripMenuItem_Click);
            // 
            // buttonColumnWidths
            // 
            this.buttonColumnWidths.Caption = "Spaltenbreiten";
            this.buttonColumnWidths.Id = 38;
            this.buttonColumnWidths.Name = "buttonColumnWidths";
            this.buttonColumnWidths.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.columnWidthsToolStripMenuItem_Click);
            // 
            // buttonTabularData
            // 
            this.buttonTabularData.Caption = "Tabellarische Daten";
            this.buttonTabularData.Id = 39;
            this.buttonTabularData.Name = "buttonTabularData";
            this.buttonTabularData.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.tabularDataToolStripMenuItem_Click);
            // 
            // buttonFontFamily
            // 
            this.buttonFontFamily.Caption = "Schriftart";
            this.buttonFontFamily.Id = 40;
            this.buttonFontFamily.Name = "buttonFontFamily";
            this.buttonFontFamily.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.fontFamilySelectToolStripMenuItem_Click);
            // 
            // buttonFontSize
            // 
            this.buttonFontSize.Caption = "Schriftgröße";
            this.buttonFontSize.Id = 41;
            this.buttonFontSize.Name = "buttonFontSize";
            this.buttonFontSize.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.fontSizeSelectToolStripMenuItem_Click);
            // 
            // buttonCssBackgroundImage
            // 
            this.buttonCssBackgroundImage.Caption = "CSS-Hintergrundbild";
            this.buttonCssBackgroundImage.Id = 42;
            this.buttonCssBackgroundImage.Name = "buttonCssBackgroundImage";
            this.buttonCssBackgroundImage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonCssBackgroundImage_ItemClick);
            // 
            // buttonCssGradient
            // 
            this.buttonCssGradient.Caption = "CSS-Farbverlauf";
            this.buttonCssGradient.Id = 43;
            this.buttonCssGradient.Name = "buttonCssGradient";
            this.buttonCssGradient.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonCssGradient_ItemClick);
            // 
            // buttonTokenEdit
            // 
            this.buttonTokenEdit.Caption = "Tag-Eingabe";
            this.buttonTokenEdit.Id = 46;
            this.buttonTokenEdit.Name = "buttonTokenEdit";
            this.buttonTokenEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonTokenEdit_ItemClick);
            // 
            // barButtonItem4
            // 
            this.barButtonItem4.Caption = "Mehrfach-Seitenauswahl";
            this.barButtonItem4.Id = 48;
            this.barButtonItem4.Name = "barButtonItem4";
            this.barButtonItem4.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.multiplePageSelectionStripMenuItem_Click);
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "barButtonItem2";
            this.barButtonItem2.Id = 3;
            this.barButtonItem2.Name = "barButtonItem2";
            // 
            // barSubItem3
            // 
            this.barSubItem3.Caption = "Informationen                            ";
            this.barSubItem3.Id = 4;
            this.barSubItem3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem15),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem17),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem18),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem23),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonSoapCall),
            new DevExpress.XtraBars.LinkPersistInfo(this.LabelToolStripMenuItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.pictureBoxSelectToolStripMenuItem)});
            this.barSubItem3.Name = "barSubItem3";
            // 
            // barButtonItem15
            // 
            this.barButtonItem15.Caption = "Abstand/Linie";
            this.barButtonItem15.Id = 20;
            this.barButtonItem15.Name = "barButtonItem15";
            this.barButtonItem15.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.distancelineToolStripMenuItem_Click);
            // 
            // barButtonItem17
            // 
            this.barButtonItem17.Caption = "Anmerkung";
            this.barButtonItem17.Id = 22;
            this.barButtonItem17.Name = "barButtonItem17";
            this.barButtonItem17.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.hTMLAnnotationToolStripMenuItem_Click);
            // 
            // barButtonItem18
            // 
            this.barButtonItem18.Caption = "Info-Link";
            this.barButtonItem18.Id = 23;
            this.barButtonItem18.Name = "barButtonItem18";
            this.barButtonItem18.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.linkLabelToolStripMenuItem_Click);
            // 
            // barButtonItem23
            // 
            this.barButtonItem23.Caption = "Web-Browser";
            this.barButtonItem23.Id = 28;
            this.barButtonItem23.Name = "barButtonItem23";
            this.barButtonItem23.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.webBrowserToolStripMenuItem_Click);
            // 
            // buttonSoapCall
            // 
            this.buttonSoapCall.Caption = "Webdienst-Aufruf";
            this.buttonSoapCall.Id = 8;
            this.buttonSoapCall.Name = "buttonSoapCall";
            this.buttonSoapCall.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.webServiceCallToolStripMenuItem_Click);
            // 
            // LabelToolStripMenuItem
            // 
            this.LabelToolStripMenuItem.Caption = "Label";
            this.LabelToolStripMenuItem.Id = 45;
            this.LabelToolStripMenuItem.Name = "LabelToolStripMenuItem";
            this.LabelToolStripMenuItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.LabelToolStripMenuItem_Click);
            // 
            // pictureBoxSelectToolStripMenuItem
            // 
            this.pictureBoxSelectToolStripMenuItem.Caption = "Bild";
            this.pictureBoxSelectToolStripMenuItem.Id = 47;
            this.pictureBoxSelectToolStripMenuItem.Name = "pictureBoxSelectToolStripMenuItem";
            this.pictureBoxSelectToolStripMenuItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.pictureBoxSelectToolStripMenuItem_Click);
            // 
            // barSubItem4
            // 
            this.barSubItem4.Caption = "Asset-Auswahl";
            this.barSubItem4.Id = 5;
            this.barSubItem4.Name = "barSubItem4";
            // 
            // barSubItem5
            // 
            this.barSubItem5.Caption = "Erweitert";
            this.barSubItem5.Id = 6;
            this.barSubItem5.Name = "barSubItem5";
            // 
            // barSubItem6
            // 
            this.barSubItem6.Caption = "Nicht-visuell";
            this.barSubItem6.Id = 7;
            this.barSubItem6.Name = "barSubItem6";
            // 
            // popupMenu
            // 
            this.popupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem3),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.tablePanelToolStripMenuItem)});
            this.popupMenu.Manager = this.barManager;
            this.popupMenu.Name = "popupMenu";
            this.popupMenu.BeforePopup += new System.ComponentModel.CancelEventHandler(this.newItemContextMenuStrip_Opening);
            // 
            // buttonNew
            // 
            this.buttonNew.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.buttonNew.Appearance.Options.UseFont = true;
            this.myNormalTablePanel1.SetColumn(this.buttonNew, 1);
            this.buttonNew.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonNew.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Show;
            this.buttonNew.DropDownControl = this.popupMenu;
            this.buttonNew.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonNew.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleRight;
            this.buttonNew.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonNew.ImageOptions.SvgImage")));
            this.buttonNew.Location = new System.Drawing.Point(304, 0);
            this.buttonNew.Margin = new System.Windows.Forms.Padding(0, 0, 0, 7);
            this.buttonNew.MinimumSize = new System.Drawing.Size(0, 26);
            this.buttonNew.Name = "buttonNew";
            this.myNormalTablePanel1.SetRow(this.buttonNew, 0);
            this.buttonNew.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.buttonNew.Size = new System.Drawing.Size(93, 26);
            this.buttonNew.TabIndex = 6;
            this.buttonNew.Text = "N&EU";
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.AutoSize = false;
            this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F)});
            this.myNormalTablePanel1.Controls.Add(this.elementsTreeList);
            this.myNormalTablePanel1.Controls.Add(this.buttonDelete);
            this.myNormalTablePanel1.Controls.Add(this.buttonEdit);
            this.myNormalTablePanel1.Controls.Add(this.buttonNew);
            this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Size = new System.Drawing.Size(397, 172);
            this.myNormalTablePanel1.TabIndex = 13;
            // 
            // ArticleStyleFieldsEditUserControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.myNormalTablePanel1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.MinimumSize = new System.Drawing.Size(397, 172);
            this.Name = "ArticleStyleFieldsEditUserControl";
            this.Size = new System.Drawing.Size(397, 172);
            this.Load += new System.EventHandler(this.PageItemStyleFieldsEditUserControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.elementsTreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonEdit;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonDelete;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Normal.MyTreeList elementsTreeList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn nameTreeColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn typeTreeColumn;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyBarManager barManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu popupMenu;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomDropDownButton.Normal.MyDropDownButton buttonNew;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem tablePanelToolStripMenuItem;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        private DevExpress.XtraBars.BarSubItem barSubItem3;
        private DevExpress.XtraBars.BarSubItem barSubItem4;
        private DevExpress.XtraBars.BarSubItem barSubItem5;
        private DevExpress.XtraBars.BarSubItem barSubItem6;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem15;
        private DevExpress.XtraBars.BarButtonItem barButtonItem17;
        private DevExpress.XtraBars.BarButtonItem barButtonItem18;
        private DevExpress.XtraBars.BarButtonItem barButtonItem19;
        private DevExpress.XtraBars.BarButtonItem barButtonItem9;
        private DevExpress.XtraBars.BarButtonItem buttonImageSelectionCrop;
        private DevExpress.XtraBars.BarButtonItem barButtonItem11;
        private DevExpress.XtraBars.BarButtonItem barButtonItem12;
        private DevExpress.XtraBars.BarButtonItem barButtonItem14;
        private DevExpress.XtraBars.BarButtonItem barButtonItem6;
        private DevExpress.XtraBars.BarButtonItem barButtonItem7;
        private DevExpress.XtraBars.BarButtonItem buttonItemTemplateSelect;
        private DevExpress.XtraBars.BarButtonItem buttonSoapCall;
        private DevExpress.XtraBars.BarButtonItem barButtonItem24;
        private DevExpress.XtraBars.BarButtonItem barButtonItem25;
        private DevExpress.XtraBars.BarButtonItem barButtonItem26;
        private DevExpress.XtraBars.BarButtonItem barButtonItem29;
        private DevExpress.XtraBars.BarButtonItem barButtonItem30;
        private DevExpress.XtraBars.BarButtonItem barButtonItem20;
        private DevExpress.XtraBars.BarButtonItem barButtonItem21;
        private DevExpress.XtraBars.BarButtonItem barButtonItem22;
        private DevExpress.XtraBars.BarButtonItem barButtonItem23;
        private DevExpress.XtraBars.BarButtonItem buttonHeadline;
        private DevExpress.XtraBars.BarButtonItem buttonColumnWidths;
        private DevExpress.XtraBars.BarButtonItem buttonTabularData;
        private DevExpress.XtraBars.BarButtonItem buttonFontFamily;
        private DevExpress.XtraBars.BarButtonItem buttonFontSize;
        private DevExpress.XtraBars.BarButtonItem buttonCssBackgroundImage;
        private DevExpress.XtraBars.BarButtonItem buttonCssGradient;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarButtonItem LabelToolStripMenuItem;
        private DevExpress.XtraBars.BarButtonItem buttonTokenEdit;
        private DevExpress.XtraBars.BarButtonItem pictureBoxSelectToolStripMenuItem;
        private DevExpress.XtraBars.BarButtonItem barButtonItem4;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
    }
}
