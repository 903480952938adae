namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.TabularData.Customizing
{
  partial class TabularDataColumnsEditUserControl
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

    #region Component Designer generated code

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TabularDataColumnsEditUserControl));
      this.buttonMoveDown = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton();
      this.buttonMoveUp = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton();
      this.buttonDelete = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton();
      this.elementsListBox = new NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.HtmlForm.ExtendedListBox();
      this.noElementPlaceholderLabel = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
      this.popupMenu1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu(this.components);
      this.buttonAddTextColumn = new DevExpress.XtraBars.BarButtonItem();
      this.buttonAddNumericColumn = new DevExpress.XtraBars.BarButtonItem();
      this.buttonAddListColumn = new DevExpress.XtraBars.BarButtonItem();
      this.buttonAddDateColumn = new DevExpress.XtraBars.BarButtonItem();
      this.buttonAddWysiwygColumn = new DevExpress.XtraBars.BarButtonItem();
      this.barManager1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyBarManager(this.components);
      this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
      this.buttonAddCheckBoxes = new DevExpress.XtraBars.BarButtonItem();
      this.buttonAddDescriptionText = new DevExpress.XtraBars.BarButtonItem();
      this.buttonAddAdditionalText = new DevExpress.XtraBars.BarButtonItem();
      this.buttonAddSeparator = new DevExpress.XtraBars.BarButtonItem();
      this.buttonAddFileUpload = new DevExpress.XtraBars.BarButtonItem();
      this.buttonImportImage = new NorvoFen.ExtendedControls.Core.Skinning.CustomDropDownButton.Footer.MyFormFooterDropDownButton();
      this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
      this.myNormalTablePanel2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
      this.detailsHolderPanel = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyPureBorderlessPanelControl();
      ((System.ComponentModel.ISupportInitialize)(this.elementsListBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
      this.myNormalTablePanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel2)).BeginInit();
      this.myNormalTablePanel2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.detailsHolderPanel)).BeginInit();
      this.detailsHolderPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // buttonMoveDown
      // 
      this.buttonMoveDown.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
      this.buttonMoveDown.Appearance.Options.UseFont = true;
      this.myNormalTablePanel1.SetColumn(this.buttonMoveDown, 4);
      this.buttonMoveDown.Dock = System.Windows.Forms.DockStyle.Fill;
      this.buttonMoveDown.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
      this.buttonMoveDown.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
      this.buttonMoveDown.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonMoveDown.ImageOptions.SvgImage")));
      this.buttonMoveDown.InternalCaptionOffset = new System.Drawing.Point(0, 0);
      this.buttonMoveDown.InternalImageOffset = new System.Drawing.Point(0, 0);
      this.buttonMoveDown.Location = new System.Drawing.Point(113, 0);
      this.buttonMoveDown.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
      this.buttonMoveDown.Name = "buttonMoveDown";
      this.myNormalTablePanel1.SetRow(this.buttonMoveDown, 0);
      this.buttonMoveDown.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
      this.buttonMoveDown.Size = new System.Drawing.Size(26, 26);
      this.buttonMoveDown.TabIndex = 5;
      this.buttonMoveDown.TabStop = false;
      this.buttonMoveDown.ToolTip = "Spalte nach unten";
      this.buttonMoveDown.Click += new System.EventHandler(this.buttonMoveItemDown_ItemClick);
      // 
      // buttonMoveUp
      // 
      this.buttonMoveUp.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
      this.buttonMoveUp.Appearance.Options.UseFont = true;
      this.myNormalTablePanel1.SetColumn(this.buttonMoveUp, 3);
      this.buttonMoveUp.Dock = System.Windows.Forms.DockStyle.Fill;
      this.buttonMoveUp.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
      this.buttonMoveUp.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
      this.buttonMoveUp.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonMoveUp.ImageOptions.SvgImage")));
      this.buttonMoveUp.InternalCaptionOffset = new System.Drawing.Point(0, 0);
      this.buttonMoveUp.InternalImageOffset = new System.Drawing.Point(0, 0);
      this.buttonMoveUp.Location = new System.Drawing.Point(82, 0);
      this.buttonMoveUp.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
      this.buttonMoveUp.Name = "buttonMoveUp";
      this.myNormalTablePanel1.SetRow(this.buttonMoveUp, 0);
      this.buttonMoveUp.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
      this.buttonMoveUp.Size = new System.Drawing.Size(26, 26);
      this.buttonMoveUp.TabIndex = 4;
      this.buttonMoveUp.TabStop = false;
      this.buttonMoveUp.ToolTip = "Spalte nach oben";
      this.buttonMoveUp.Click += new System.EventHandler(this.buttonMoveItemUp_ItemClick);
      // 
      // buttonDelete
      // 
      this.buttonDelete.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
      this.buttonDelete.Appearance.Options.UseFont = true;
      this.myNormalTablePanel1.SetColumn(this.buttonDelete, 1);
      this.buttonDelete.Dock = System.Windows.Forms.DockStyle.Fill;
      this.buttonDelete.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
      this.buttonDelete.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
      this.buttonDelete.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonDelete.ImageOptions.SvgImage")));
      this.buttonDelete.InternalCaptionOffset = new System.Drawing.Point(0, 0);
      this.buttonDelete.InternalImageOffset = new System.Drawing.Point(0, 0);
      this.buttonDelete.Location = new System.Drawing.Point(31, 0);
      this.buttonDelete.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
      this.buttonDelete.Name = "buttonDelete";
      this.myNormalTablePanel1.SetRow(this.buttonDelete, 0);
      this.buttonDelete.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
      this.buttonDelete.Size = new System.Drawing.Size(26, 26);
      this.buttonDelete.TabIndex = 3;
      this.buttonDelete.TabStop = false;
      this.buttonDelete.ToolTip = "Spalte löschen";
      this.buttonDelete.Click += new System.EventHandler(this.buttonDeleteItem_ItemClick);
      // 
      // elementsListBox
      // 
      this.elementsListBox.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
      this.elementsListBox.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
      this.elementsListBox.Appearance.Options.UseFont = true;
      this.elementsListBox.Appearance.Options.UseForeColor = true;
      this.elementsListBox.Appearance.Options.UseTextOptions = true;
      this.elementsListBox.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
      this.elementsListBox.AppearanceHighlight.BackColor = System.Drawing.Color.FromArgb(220, 233, 242);
      this.elementsListBox.AppearanceHighlight.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
      this.elementsListBox.AppearanceHighlight.Options.UseBackColor = true;
      this.elementsListBox.AppearanceHighlight.Options.UseForeColor = true;
      this.elementsListBox.AppearanceSelected.BackColor = System.Drawing.Color.FromArgb(220, 233, 242);
      this.elementsListBox.AppearanceSelected.Options.UseBackColor = true;
      this.myNormalTablePanel2.SetColumn(this.elementsListBox, 0);
      this.elementsListBox.Dock = System.Windows.Forms.DockStyle.Fill;
      this.elementsListBox.Location = new System.Drawing.Point(0, 0);
      this.elementsListBox.Margin = new System.Windows.Forms.Padding(0, 0, 14, 5);
      this.elementsListBox.Name = "elementsListBox";
      this.myNormalTablePanel2.SetRow(this.elementsListBox, 0);
      this.elementsListBox.Size = new System.Drawing.Size(157, 295);
      this.elementsListBox.TabIndex = 1;
      this.elementsListBox.WantDisabledBorder = false;
      this.elementsListBox.SelectedIndexChanged += new System.EventHandler(this.elementsListBox_SelectedIndexChanged);
      // 
      // noElementPlaceholderLabel
      // 
      this.noElementPlaceholderLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
      this.noElementPlaceholderLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
      this.noElementPlaceholderLabel.Appearance.Options.UseFont = true;
      this.noElementPlaceholderLabel.Appearance.Options.UseForeColor = true;
      this.noElementPlaceholderLabel.Appearance.Options.UseTextOptions = true;
      this.noElementPlaceholderLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      this.noElementPlaceholderLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
      this.noElementPlaceholderLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.noElementPlaceholderLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      this.noElementPlaceholderLabel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.noElementPlaceholderLabel.IsGrayed = false;
      this.noElementPlaceholderLabel.Location = new System.Drawing.Point(0, 0);
      this.noElementPlaceholderLabel.Margin = new System.Windows.Forms.Padding(0);
      this.noElementPlaceholderLabel.Name = "noElementPlaceholderLabel";
      this.noElementPlaceholderLabel.Size = new System.Drawing.Size(389, 295);
      this.noElementPlaceholderLabel.TabIndex = 6;
      this.noElementPlaceholderLabel.Text = "Spalte auswählen oder Neue hinzufügen";
      // 
      // popupMenu1
      // 
      this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[]
                                                {
                                                  new DevExpress.XtraBars.LinkPersistInfo(this.buttonAddTextColumn),
                                                  new DevExpress.XtraBars.LinkPersistInfo(this.buttonAddNumericColumn),
                                                  new DevExpress.XtraBars.LinkPersistInfo(this.buttonAddListColumn),
                                                  new DevExpress.XtraBars.LinkPersistInfo(this.buttonAddDateColumn),
                                                  new DevExpress.XtraBars.LinkPersistInfo(this.buttonAddWysiwygColumn)
                                                });
      this.popupMenu1.Manager = this.barManager1;
      this.popupMenu1.Name = "popupMenu1";
      // 
      // buttonAddTextColumn
      // 
      this.buttonAddTextColumn.Caption = "Text";
      this.buttonAddTextColumn.Id = 13;
      this.buttonAddTextColumn.Name = "buttonAddTextColumn";
      this.buttonAddTextColumn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonAddTextColumn_ItemClick);
      // 
      // buttonAddNumericColumn
      // 
      this.buttonAddNumericColumn.Caption = "Zahl";
      this.buttonAddNumericColumn.Id = 14;
      this.buttonAddNumericColumn.Name = "buttonAddNumericColumn";
      this.buttonAddNumericColumn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonAddNumericColumn_ItemClick);
      // 
      // buttonAddListColumn
      // 
      this.buttonAddListColumn.Caption = "Liste";
      this.buttonAddListColumn.Id = 15;
      this.buttonAddListColumn.Name = "buttonAddListColumn";
      this.buttonAddListColumn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonAddListColumn_ItemClick);
      // 
      // buttonAddDateColumn
      // 
      this.buttonAddDateColumn.Caption = "Datum";
      this.buttonAddDateColumn.Id = 16;
      this.buttonAddDateColumn.Name = "buttonAddDateColumn";
      this.buttonAddDateColumn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonAddLinkColumn_ItemClick);
      // 
      // buttonAddWysiwygColumn
      // 
      this.buttonAddWysiwygColumn.Caption = "Grafischer HTML-Editor";
      this.buttonAddWysiwygColumn.Id = 22;
      this.buttonAddWysiwygColumn.Name = "buttonAddWysiwygColumn";
      this.buttonAddWysiwygColumn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonAddWysiwygColumn_ItemClick);
      // 
      // barManager1
      // 
      this.barManager1.DockControls.Add(this.barDockControlTop);
      this.barManager1.DockControls.Add(this.barDockControlBottom);
      this.barManager1.DockControls.Add(this.barDockControlLeft);
      this.barManager1.DockControls.Add(this.barDockControlRight);
      this.barManager1.Form = this;
      this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[]
                                      {
                                        this.buttonAddTextColumn,
                                        this.buttonAddNumericColumn,
                                        this.buttonAddListColumn,
                                        this.buttonAddDateColumn,
                                        this.buttonAddCheckBoxes,
                                        this.buttonAddDescriptionText,
                                        this.buttonAddAdditionalText,
                                        this.buttonAddSeparator,
                                        this.buttonAddFileUpload,
                                        this.buttonAddWysiwygColumn
                                      });
      this.barManager1.MaxItemId = 23;
      // 
      // barDockControlTop
      // 
      this.barDockControlTop.CausesValidation = false;
      this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
      this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
      this.barDockControlTop.Manager = this.barManager1;
      this.barDockControlTop.Size = new System.Drawing.Size(560, 0);
      // 
      // barDockControlBottom
      // 
      this.barDockControlBottom.CausesValidation = false;
      this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.barDockControlBottom.Location = new System.Drawing.Point(0, 326);
      this.barDockControlBottom.Manager = this.barManager1;
      this.barDockControlBottom.Size = new System.Drawing.Size(560, 0);
      // 
      // barDockControlLeft
      // 
      this.barDockControlLeft.CausesValidation = false;
      this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
      this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
      this.barDockControlLeft.Manager = this.barManager1;
      this.barDockControlLeft.Size = new System.Drawing.Size(0, 326);
      // 
      // barDockControlRight
      // 
      this.barDockControlRight.CausesValidation = false;
      this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
      this.barDockControlRight.Location = new System.Drawing.Point(560, 0);
      this.barDockControlRight.Manager = this.barManager1;
      this.barDockControlRight.Size = new System.Drawing.Size(0, 326);
      // 
      // buttonAddCheckBoxes
      // 
      this.buttonAddCheckBoxes.Caption = "Kontrollkästchen";
      this.buttonAddCheckBoxes.Id = 17;
      this.buttonAddCheckBoxes.Name = "buttonAddCheckBoxes";
      // 
      // buttonAddDescriptionText
      // 
      this.buttonAddDescriptionText.Caption = "Beschreibungstext";
      this.buttonAddDescriptionText.Id = 18;
      this.buttonAddDescriptionText.Name = "buttonAddDescriptionText";
      // 
      // buttonAddAdditionalText
      // 
      this.buttonAddAdditionalText.Caption = "Zusatztext";
      this.buttonAddAdditionalText.Id = 19;
      this.buttonAddAdditionalText.Name = "buttonAddAdditionalText";
      // 
      // buttonAddSeparator
      // 
      this.buttonAddSeparator.Caption = "Trennlinie";
      this.buttonAddSeparator.Id = 20;
      this.buttonAddSeparator.Name = "buttonAddSeparator";
      // 
      // buttonAddFileUpload
      // 
      this.buttonAddFileUpload.Caption = "Dateiupload";
      this.buttonAddFileUpload.Id = 21;
      this.buttonAddFileUpload.Name = "buttonAddFileUpload";
      // 
      // buttonImportImage
      // 
      this.buttonImportImage.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
      this.buttonImportImage.Appearance.Options.UseFont = true;
      this.myNormalTablePanel1.SetColumn(this.buttonImportImage, 0);
      this.buttonImportImage.Dock = System.Windows.Forms.DockStyle.Fill;
      this.buttonImportImage.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Show;
      this.buttonImportImage.DropDownControl = this.popupMenu1;
      this.buttonImportImage.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
      this.buttonImportImage.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
      this.buttonImportImage.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonImportImage.ImageOptions.SvgImage")));
      this.buttonImportImage.Location = new System.Drawing.Point(0, 0);
      this.buttonImportImage.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
      this.buttonImportImage.MenuManager = this.barManager1;
      this.buttonImportImage.Name = "buttonImportImage";
      this.myNormalTablePanel1.SetRow(this.buttonImportImage, 0);
      this.buttonImportImage.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
      this.buttonImportImage.Size = new System.Drawing.Size(26, 26);
      this.buttonImportImage.TabIndex = 2;
      this.buttonImportImage.TabStop = false;
      this.buttonImportImage.ToolTip = "Neue Spalte";
      this.buttonImportImage.WantCenterDropDownArrow = true;
      // 
      // myNormalTablePanel1
      // 
      this.myNormalTablePanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.myNormalTablePanel2.SetColumn(this.myNormalTablePanel1, 0);
      this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[]
                                                {
                                                  new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F),
                                                  new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F),
                                                  new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 31F),
                                                  new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F),
                                                  new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F),
                                                  new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)
                                                });
      this.myNormalTablePanel2.SetColumnSpan(this.myNormalTablePanel1, 2);
      this.myNormalTablePanel1.Controls.Add(this.buttonImportImage);
      this.myNormalTablePanel1.Controls.Add(this.buttonMoveDown);
      this.myNormalTablePanel1.Controls.Add(this.buttonDelete);
      this.myNormalTablePanel1.Controls.Add(this.buttonMoveUp);
      this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Top;
      this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 300);
      this.myNormalTablePanel1.Name = "myNormalTablePanel1";
      this.myNormalTablePanel2.SetRow(this.myNormalTablePanel1, 1);
      this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[]
                                             {
                                               new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
                                               new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)
                                             });
      this.myNormalTablePanel1.Size = new System.Drawing.Size(560, 26);
      this.myNormalTablePanel1.TabIndex = 12;
      // 
      // myNormalTablePanel2
      // 
      this.myNormalTablePanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.myNormalTablePanel2.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[]
                                                {
                                                  new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
                                                  new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)
                                                });
      this.myNormalTablePanel2.Controls.Add(this.detailsHolderPanel);
      this.myNormalTablePanel2.Controls.Add(this.elementsListBox);
      this.myNormalTablePanel2.Controls.Add(this.myNormalTablePanel1);
      this.myNormalTablePanel2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.myNormalTablePanel2.Location = new System.Drawing.Point(0, 0);
      this.myNormalTablePanel2.Name = "myNormalTablePanel2";
      this.myNormalTablePanel2.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[]
                                             {
                                               new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
                                               new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)
                                             });
      this.myNormalTablePanel2.Size = new System.Drawing.Size(560, 326);
      this.myNormalTablePanel2.TabIndex = 13;
      // 
      // detailsHolderPanel
      // 
      this.detailsHolderPanel.AutoSize = true;
      this.detailsHolderPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.detailsHolderPanel.BackColor = System.Drawing.Color.Transparent;
      this.myNormalTablePanel2.SetColumn(this.detailsHolderPanel, 1);
      this.detailsHolderPanel.Controls.Add(this.noElementPlaceholderLabel);
      this.detailsHolderPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.detailsHolderPanel.Font = new System.Drawing.Font("Segoe UI", 10F);
      this.detailsHolderPanel.Location = new System.Drawing.Point(171, 0);
      this.detailsHolderPanel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
      this.detailsHolderPanel.Name = "detailsHolderPanel";
      this.myNormalTablePanel2.SetRow(this.detailsHolderPanel, 0);
      this.detailsHolderPanel.Size = new System.Drawing.Size(389, 295);
      this.detailsHolderPanel.TabIndex = 16;
      // 
      // TabularDataColumnsEditUserControl
      // 
      this.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
      this.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
      this.Appearance.Options.UseBackColor = true;
      this.Appearance.Options.UseFont = true;
      this.Appearance.Options.UseForeColor = true;
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.myNormalTablePanel2);
      this.Controls.Add(this.barDockControlLeft);
      this.Controls.Add(this.barDockControlRight);
      this.Controls.Add(this.barDockControlBottom);
      this.Controls.Add(this.barDockControlTop);
      this.Name = "TabularDataColumnsEditUserControl";
      this.Size = new System.Drawing.Size(560, 326);
      ((System.ComponentModel.ISupportInitialize)(this.elementsListBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
      this.myNormalTablePanel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel2)).EndInit();
      this.myNormalTablePanel2.ResumeLayout(false);
      this.myNormalTablePanel2.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.detailsHolderPanel)).EndInit();
      this.detailsHolderPanel.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton buttonMoveDown;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton buttonMoveUp;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton buttonDelete;
    private NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.HtmlForm.ExtendedListBox elementsListBox;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl noElementPlaceholderLabel;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu popupMenu1;
    private DevExpress.XtraBars.BarButtonItem buttonAddTextColumn;
    private DevExpress.XtraBars.BarButtonItem buttonAddNumericColumn;
    private DevExpress.XtraBars.BarButtonItem buttonAddListColumn;
    private DevExpress.XtraBars.BarButtonItem buttonAddDateColumn;
    private DevExpress.XtraBars.BarButtonItem buttonAddCheckBoxes;
    private DevExpress.XtraBars.BarButtonItem buttonAddDescriptionText;
    private DevExpress.XtraBars.BarButtonItem buttonAddAdditionalText;
    private DevExpress.XtraBars.BarButtonItem buttonAddSeparator;
    private DevExpress.XtraBars.BarButtonItem buttonAddFileUpload;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyBarManager barManager1;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomDropDownButton.Footer.MyFormFooterDropDownButton buttonImportImage;
    private DevExpress.XtraBars.BarButtonItem buttonAddWysiwygColumn;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel2;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyPureBorderlessPanelControl detailsHolderPanel;
  }
}
