namespace NorvoFen.Main.PageContent.Articles.Core;

partial class ArticleEditFormAdvanced
{
	private System.ComponentModel.IContainer components;

	protected override void Dispose(bool disposing)
	{
		if ( disposing && components != null )
			components.Dispose();

		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ArticleEditFormAdvanced));
		viewComboBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
		labelView = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
		alwaysBuildCheckBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
		objectIDComboBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
		labelObjectID = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
		childTablePanel = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
		buttonExpandCollapse2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomDropDownButton.Footer.MyFormFooterDropDownButton();
		publishRadio = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
		doNotPublishRadio = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
		labelActiveEnd = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
		activeEndDateTimePicker = new NorvoFen.ExtendedControls.Core.Skinning.CustomDateEdit.MyDateEdit();
		activeBeginDateTimePicker = new NorvoFen.ExtendedControls.Core.Skinning.CustomDateEdit.MyDateEdit();
		publishScheduled = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
		labelActiveBegin = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
		labelForID = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
		idLabel = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
		inlineCssTextBox = new NorvoFen.Main.PageContent.Articles.Styles.Css.InlineCssTextEditBase();
		cssClassTextBox = new NorvoFen.Main.PageContent.Articles.Styles.Css.CssClassTextEditBase();
		buttonExpandCollapse1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomDropDownButton.Footer.MyFormFooterDropDownButton();
		labelInlineCss = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
		labelCssClass = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
		buttonCancel = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
		buttonOK = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
		formBottomPanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel();
		tablePanel2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel();
		buttonRestoreAutoSavedVersion = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton();
		toolTipController1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomToolTip.MyToolTipController(components);
		formTopHorizontalLine = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine();
		mainTablePanel = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFormMainContentTablePanel();
		lineUserControl1 = new NorvoFen.ExtendedControls.Core.General.LineUserControl();
		separatorLine = new NorvoFen.ExtendedControls.Core.General.LineUserControl();
		((System.ComponentModel.ISupportInitialize)viewComboBox.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)alwaysBuildCheckBox.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)objectIDComboBox.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)childTablePanel).BeginInit();
		childTablePanel.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)publishRadio.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)doNotPublishRadio.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)activeEndDateTimePicker.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)activeEndDateTimePicker.Properties.CalendarTimeProperties).BeginInit();
		((System.ComponentModel.ISupportInitialize)activeBeginDateTimePicker.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)activeBeginDateTimePicker.Properties.CalendarTimeProperties).BeginInit();
		((System.ComponentModel.ISupportInitialize)publishScheduled.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)inlineCssTextBox).BeginInit();
		((System.ComponentModel.ISupportInitialize)inlineCssTextBox.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)cssClassTextBox).BeginInit();
		((System.ComponentModel.ISupportInitialize)cssClassTextBox.Properties).BeginInit();
		formBottomPanel1.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)tablePanel2).BeginInit();
		tablePanel2.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)mainTablePanel).BeginInit();
		mainTablePanel.SuspendLayout();
		SuspendLayout();
		// 
		// viewComboBox
		// 
		mainTablePanel.SetColumn(viewComboBox, 1);
		viewComboBox.DisplayMember = null;
		viewComboBox.Dock = System.Windows.Forms.DockStyle.Top;
		viewComboBox.Location = new System.Drawing.Point(91, 16);
		viewComboBox.Margin = new System.Windows.Forms.Padding(0, 0, 5, 7);
		viewComboBox.MaxWidth = 0;
		viewComboBox.MinWidth = 0;
		viewComboBox.Name = "viewComboBox";
		viewComboBox.Properties.AllowFocused = false;
		viewComboBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
		viewComboBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
		viewComboBox.Properties.Appearance.Options.UseFont = true;
		viewComboBox.Properties.Appearance.Options.UseForeColor = true;
		viewComboBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
		viewComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
		viewComboBox.Properties.AutoHeight = false;
		viewComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
		viewComboBox.Properties.DropDownRows = 20;
		viewComboBox.Properties.NullValuePrompt = null;
		viewComboBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
		viewComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
		mainTablePanel.SetRow(viewComboBox, 0);
		viewComboBox.Size = new System.Drawing.Size(272, 30);
		viewComboBox.TabIndex = 1;
		// 
		// labelView
		// 
		labelView.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
		labelView.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
		labelView.Appearance.Options.UseFont = true;
		labelView.Appearance.Options.UseForeColor = true;
		mainTablePanel.SetColumn(labelView, 0);
		labelView.IsGrayed = false;
		labelView.Location = new System.Drawing.Point(16, 22);
		labelView.Margin = new System.Windows.Forms.Padding(0, 0, 8, 0);
		labelView.Name = "labelView";
		mainTablePanel.SetRow(labelView, 0);
		labelView.Size = new System.Drawing.Size(44, 17);
		labelView.TabIndex = 0;
		labelView.Text = "&Ansicht:";
		// 
		// alwaysBuildCheckBox
		// 
		mainTablePanel.SetColumn(alwaysBuildCheckBox, 0);
		mainTablePanel.SetColumnSpan(alwaysBuildCheckBox, 3);
		alwaysBuildCheckBox.Dock = System.Windows.Forms.DockStyle.Left;
		alwaysBuildCheckBox.Location = new System.Drawing.Point(16, 410);
		alwaysBuildCheckBox.Margin = new System.Windows.Forms.Padding(0, 7, 0, 0);
		alwaysBuildCheckBox.Name = "alwaysBuildCheckBox";
		alwaysBuildCheckBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
		alwaysBuildCheckBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
		alwaysBuildCheckBox.Properties.Appearance.Options.UseFont = true;
		alwaysBuildCheckBox.Properties.Appearance.Options.UseForeColor = true;
		alwaysBuildCheckBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
		alwaysBuildCheckBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
		alwaysBuildCheckBox.Properties.AutoWidth = true;
		alwaysBuildCheckBox.Properties.Caption = "Seite jedes mal erstellen";
		mainTablePanel.SetRow(alwaysBuildCheckBox, 12);
		alwaysBuildCheckBox.Size = new System.Drawing.Size(165, 17);
		alwaysBuildCheckBox.TabIndex = 0;
		// 
		// objectIDComboBox
		// 
		mainTablePanel.SetColumn(objectIDComboBox, 1);
		objectIDComboBox.DisplayMember = null;
		objectIDComboBox.Dock = System.Windows.Forms.DockStyle.Top;
		objectIDComboBox.Location = new System.Drawing.Point(91, 343);
		objectIDComboBox.Margin = new System.Windows.Forms.Padding(0, 0, 5, 7);
		objectIDComboBox.MaxWidth = 0;
		objectIDComboBox.MinWidth = 0;
		objectIDComboBox.Name = "objectIDComboBox";
		objectIDComboBox.Properties.AllowFocused = false;
		objectIDComboBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
		objectIDComboBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
		objectIDComboBox.Properties.Appearance.Options.UseFont = true;
		objectIDComboBox.Properties.Appearance.Options.UseForeColor = true;
		objectIDComboBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
		objectIDComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
		objectIDComboBox.Properties.AutoHeight = false;
		objectIDComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
		objectIDComboBox.Properties.DropDownRows = 20;
		objectIDComboBox.Properties.NullValuePrompt = null;
		objectIDComboBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
		mainTablePanel.SetRow(objectIDComboBox, 10);
		objectIDComboBox.Size = new System.Drawing.Size(272, 30);
		objectIDComboBox.TabIndex = 11;
		// 
		// labelObjectID
		// 
		labelObjectID.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
		labelObjectID.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
		labelObjectID.Appearance.Options.UseFont = true;
		labelObjectID.Appearance.Options.UseForeColor = true;
		mainTablePanel.SetColumn(labelObjectID, 0);
		labelObjectID.IsGrayed = false;
		labelObjectID.Location = new System.Drawing.Point(16, 349);
		labelObjectID.Margin = new System.Windows.Forms.Padding(0, 0, 8, 0);
		labelObjectID.Name = "labelObjectID";
		mainTablePanel.SetRow(labelObjectID, 10);
		labelObjectID.Size = new System.Drawing.Size(58, 17);
		labelObjectID.TabIndex = 10;
		labelObjectID.Text = "Objekt-ID:";
		// 
		// childTablePanel
		// 
		childTablePanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		mainTablePanel.SetColumn(childTablePanel, 0);
		childTablePanel.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F) });
		mainTablePanel.SetColumnSpan(childTablePanel, 3);
		childTablePanel.Controls.Add(buttonExpandCollapse2);
		childTablePanel.Controls.Add(publishRadio);
		childTablePanel.Controls.Add(doNotPublishRadio);
		childTablePanel.Controls.Add(labelActiveEnd);
		childTablePanel.Controls.Add(activeEndDateTimePicker);
		childTablePanel.Controls.Add(activeBeginDateTimePicker);
		childTablePanel.Controls.Add(publishScheduled);
		childTablePanel.Controls.Add(labelActiveBegin);
		childTablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
		childTablePanel.Location = new System.Drawing.Point(16, 162);
		childTablePanel.Name = "childTablePanel";
		mainTablePanel.SetRow(childTablePanel, 6);
		childTablePanel.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
		childTablePanel.Size = new System.Drawing.Size(376, 139);
		childTablePanel.TabIndex = 8;
		// 
		// buttonExpandCollapse2
		// 
		buttonExpandCollapse2.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
		buttonExpandCollapse2.Appearance.Options.UseFont = true;
		childTablePanel.SetColumn(buttonExpandCollapse2, 2);
		buttonExpandCollapse2.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Hide;
		buttonExpandCollapse2.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
		buttonExpandCollapse2.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
		buttonExpandCollapse2.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("buttonExpandCollapse2.ImageOptions.SvgImage");
		buttonExpandCollapse2.Location = new System.Drawing.Point(352, 111);
		buttonExpandCollapse2.Name = "buttonExpandCollapse2";
		childTablePanel.SetRow(buttonExpandCollapse2, 4);
		buttonExpandCollapse2.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
		buttonExpandCollapse2.Size = new System.Drawing.Size(18, 18);
		buttonExpandCollapse2.TabIndex = 7;
		buttonExpandCollapse2.TabStop = false;
		buttonExpandCollapse2.Tag = "expanded";
		buttonExpandCollapse2.WantCenterDropDownArrow = true;
		buttonExpandCollapse2.Click += new System.EventHandler(buttonExpandCollapse2_Click);
		// 
		// publishRadio
		// 
		childTablePanel.SetColumn(publishRadio, 0);
		childTablePanel.SetColumnSpan(publishRadio, 2);
		publishRadio.Dock = System.Windows.Forms.DockStyle.Left;
		publishRadio.Location = new System.Drawing.Point(0, 0);
		publishRadio.Name = "publishRadio";
		publishRadio.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
		publishRadio.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
		publishRadio.Properties.Appearance.Options.UseFont = true;
		publishRadio.Properties.Appearance.Options.UseForeColor = true;
		publishRadio.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
		publishRadio.Properties.AppearanceDisabled.Options.UseForeColor = true;
		publishRadio.Properties.AutoWidth = true;
		publishRadio.Properties.Caption = "Artikel ist sichtbar";
		publishRadio.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
		publishRadio.Properties.RadioGroupIndex = 1;
		childTablePanel.SetRow(publishRadio, 0);
		publishRadio.Size = new System.Drawing.Size(127, 17);
		publishRadio.TabIndex = 0;
		publishRadio.TabStop = false;
		publishRadio.CheckedChanged += new System.EventHandler(publishRadio_CheckedChanged);
		// 
		// doNotPublishRadio
		// 
		childTablePanel.SetColumn(doNotPublishRadio, 0);
		childTablePanel.SetColumnSpan(doNotPublishRadio, 2);
		doNotPublishRadio.Location = new System.Drawing.Point(0, 24);
		doNotPublishRadio.Name = "doNotPublishRadio";
		doNotPublishRadio.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
		doNotPublishRadio.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
		doNotPublishRadio.Properties.Appearance.Options.UseFont = true;
		doNotPublishRadio.Properties.Appearance.Options.UseForeColor = true;
		doNotPublishRadio.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
		doNotPublishRadio.Properties.AppearanceDisabled.Options.UseForeColor = true;
		doNotPublishRadio.Properties.AutoWidth = true;
		doNotPublishRadio.Properties.Caption = "Artikel ist unsichtbar";
		doNotPublishRadio.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
		doNotPublishRadio.Properties.RadioGroupIndex = 1;
		childTablePanel.SetRow(doNotPublishRadio, 1);
		doNotPublishRadio.Size = new System.Drawing.Size(141, 17);
		doNotPublishRadio.TabIndex = 1;
		doNotPublishRadio.TabStop = false;
		doNotPublishRadio.CheckedChanged += new System.EventHandler(doNotPublishRadio_CheckedChanged);
		// 
		// labelActiveEnd
		// 
		labelActiveEnd.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
		labelActiveEnd.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
		labelActiveEnd.Appearance.Options.UseFont = true;
		labelActiveEnd.Appearance.Options.UseForeColor = true;
		childTablePanel.SetColumn(labelActiveEnd, 0);
		labelActiveEnd.IsGrayed = false;
		labelActiveEnd.Location = new System.Drawing.Point(21, 115);
		labelActiveEnd.Margin = new System.Windows.Forms.Padding(21, 0, 8, 0);
		labelActiveEnd.Name = "labelActiveEnd";
		childTablePanel.SetRow(labelActiveEnd, 4);
		labelActiveEnd.Size = new System.Drawing.Size(71, 17);
		labelActiveEnd.TabIndex = 5;
		labelActiveEnd.Text = "Sichtbar bis:";
		// 
		// activeEndDateTimePicker
		// 
		childTablePanel.SetColumn(activeEndDateTimePicker, 1);
		activeEndDateTimePicker.Dock = System.Windows.Forms.DockStyle.Top;
		activeEndDateTimePicker.EditValue = new System.DateTime(2012, 4, 20, 0, 0, 0, 0);
		activeEndDateTimePicker.Location = new System.Drawing.Point(104, 109);
		activeEndDateTimePicker.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
		activeEndDateTimePicker.Name = "activeEndDateTimePicker";
		activeEndDateTimePicker.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
		activeEndDateTimePicker.Properties.Appearance.Options.UseFont = true;
		activeEndDateTimePicker.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
		activeEndDateTimePicker.Properties.AppearanceDisabled.Options.UseForeColor = true;
		activeEndDateTimePicker.Properties.AutoHeight = false;
		activeEndDateTimePicker.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
		activeEndDateTimePicker.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
		childTablePanel.SetRow(activeEndDateTimePicker, 4);
		activeEndDateTimePicker.Size = new System.Drawing.Size(243, 30);
		activeEndDateTimePicker.TabIndex = 6;
		// 
		// activeBeginDateTimePicker
		// 
		childTablePanel.SetColumn(activeBeginDateTimePicker, 1);
		activeBeginDateTimePicker.Dock = System.Windows.Forms.DockStyle.Top;
		activeBeginDateTimePicker.EditValue = new System.DateTime(2012, 4, 20, 0, 0, 0, 0);
		activeBeginDateTimePicker.Location = new System.Drawing.Point(104, 72);
		activeBeginDateTimePicker.Margin = new System.Windows.Forms.Padding(0, 0, 5, 7);
		activeBeginDateTimePicker.Name = "activeBeginDateTimePicker";
		activeBeginDateTimePicker.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
		activeBeginDateTimePicker.Properties.Appearance.Options.UseFont = true;
		activeBeginDateTimePicker.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
		activeBeginDateTimePicker.Properties.AppearanceDisabled.Options.UseForeColor = true;
		activeBeginDateTimePicker.Properties.AutoHeight = false;
		activeBeginDateTimePicker.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
		activeBeginDateTimePicker.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
		childTablePanel.SetRow(activeBeginDateTimePicker, 3);
		activeBeginDateTimePicker.Size = new System.Drawing.Size(243, 30);
		activeBeginDateTimePicker.TabIndex = 4;
		// 
		// publishScheduled
		// 
		childTablePanel.SetColumn(publishScheduled, 0);
		childTablePanel.SetColumnSpan(publishScheduled, 2);
		publishScheduled.Location = new System.Drawing.Point(0, 48);
		publishScheduled.Name = "publishScheduled";
		publishScheduled.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
		publishScheduled.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
		publishScheduled.Properties.Appearance.Options.UseFont = true;
		publishScheduled.Properties.Appearance.Options.UseForeColor = true;
		publishScheduled.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
		publishScheduled.Properties.AppearanceDisabled.Options.UseForeColor = true;
		publishScheduled.Properties.AutoWidth = true;
		publishScheduled.Properties.Caption = "Zeitgesteuerte Sichtbarkeit:";
		publishScheduled.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
		publishScheduled.Properties.RadioGroupIndex = 1;
		childTablePanel.SetRow(publishScheduled, 2);
		publishScheduled.Size = new System.Drawing.Size(181, 17);
		publishScheduled.TabIndex = 2;
		publishScheduled.TabStop = false;
		publishScheduled.CheckedChanged += new System.EventHandler(publishScheduled_CheckedChanged);
		// 
		// labelActiveBegin
		// 
		labelActiveBegin.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
		labelActiveBegin.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
		labelActiveBegin.Appearance.Options.UseFont = true;
		labelActiveBegin.Appearance.Options.UseForeColor = true;
		childTablePanel.SetColumn(labelActiveBegin, 0);
		labelActiveBegin.IsGrayed = false;
		labelActiveBegin.Location = new System.Drawing.Point(21, 78);
		labelActiveBegin.Margin = new System.Windows.Forms.Padding(21, 0, 8, 0);
		labelActiveBegin.Name = "labelActiveBegin";
		childTablePanel.SetRow(labelActiveBegin, 3);
		labelActiveBegin.Size = new System.Drawing.Size(75, 17);
		labelActiveBegin.TabIndex = 3;
		labelActiveBegin.Text = "Sichtbar von:";
		// 
		// labelForID
		// 
		labelForID.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
		labelForID.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
		labelForID.Appearance.Options.UseFont = true;
		labelForID.Appearance.Options.UseForeColor = true;
		mainTablePanel.SetColumn(labelForID, 0);
		labelForID.IsGrayed = false;
		labelForID.Location = new System.Drawing.Point(16, 383);
		labelForID.Margin = new System.Windows.Forms.Padding(0, 0, 8, 0);
		labelForID.Name = "labelForID";
		mainTablePanel.SetRow(labelForID, 11);
		labelForID.Size = new System.Drawing.Size(56, 17);
		labelForID.TabIndex = 12;
		labelForID.Text = "Artikel-ID:";
		// 
		// idLabel
		// 
		idLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
		idLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
		idLabel.Appearance.Options.UseFont = true;
		idLabel.Appearance.Options.UseForeColor = true;
		mainTablePanel.SetColumn(idLabel, 1);
		idLabel.IsGrayed = false;
		idLabel.Location = new System.Drawing.Point(91, 383);
		idLabel.Name = "idLabel";
		mainTablePanel.SetRow(idLabel, 11);
		idLabel.Size = new System.Drawing.Size(30, 17);
		idLabel.TabIndex = 13;
		idLabel.Text = "<ID>";
		// 
		// inlineCssTextBox
		// 
		mainTablePanel.SetColumn(inlineCssTextBox, 1);
		inlineCssTextBox.Dock = System.Windows.Forms.DockStyle.Top;
		inlineCssTextBox.Location = new System.Drawing.Point(91, 90);
		inlineCssTextBox.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
		inlineCssTextBox.Name = "inlineCssTextBox";
		inlineCssTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
		inlineCssTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
		inlineCssTextBox.Properties.Appearance.Options.UseFont = true;
		inlineCssTextBox.Properties.Appearance.Options.UseForeColor = true;
		inlineCssTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
		inlineCssTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
		inlineCssTextBox.Properties.AutoHeight = false;
		inlineCssTextBox.Properties.NullValuePrompt = null;
		inlineCssTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
		mainTablePanel.SetRow(inlineCssTextBox, 2);
		inlineCssTextBox.Size = new System.Drawing.Size(272, 30);
		inlineCssTextBox.TabIndex = 5;
		// 
		// cssClassTextBox
		// 
		mainTablePanel.SetColumn(cssClassTextBox, 1);
		cssClassTextBox.Dock = System.Windows.Forms.DockStyle.Top;
		cssClassTextBox.Location = new System.Drawing.Point(91, 53);
		cssClassTextBox.Margin = new System.Windows.Forms.Padding(0, 0, 5, 7);
		cssClassTextBox.Name = "cssClassTextBox";
		cssClassTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
		cssClassTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
		cssClassTextBox.Properties.Appearance.Options.UseFont = true;
		cssClassTextBox.Properties.Appearance.Options.UseForeColor = true;
		cssClassTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
		cssClassTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
		cssClassTextBox.Properties.AutoHeight = false;
		cssClassTextBox.Properties.NullValuePrompt = null;
		cssClassTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
		mainTablePanel.SetRow(cssClassTextBox, 1);
		cssClassTextBox.Size = new System.Drawing.Size(272, 30);
		cssClassTextBox.TabIndex = 3;
		// 
		// buttonExpandCollapse1
		// 
		buttonExpandCollapse1.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
		buttonExpandCollapse1.Appearance.Options.UseFont = true;
		mainTablePanel.SetColumn(buttonExpandCollapse1, 2);
		buttonExpandCollapse1.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Hide;
		buttonExpandCollapse1.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
		buttonExpandCollapse1.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
		buttonExpandCollapse1.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("buttonExpandCollapse1.ImageOptions.SvgImage");
		buttonExpandCollapse1.Location = new System.Drawing.Point(368, 92);
		buttonExpandCollapse1.Name = "buttonExpandCollapse1";
		mainTablePanel.SetRow(buttonExpandCollapse1, 2);
		buttonExpandCollapse1.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
		buttonExpandCollapse1.Size = new System.Drawing.Size(18, 18);
		buttonExpandCollapse1.TabIndex = 6;
		buttonExpandCollapse1.TabStop = false;
		buttonExpandCollapse1.Tag = "expanded";
		buttonExpandCollapse1.WantCenterDropDownArrow = true;
		buttonExpandCollapse1.Click += new System.EventHandler(buttonExpandCollapse1_Click);
		// 
		// labelInlineCss
		// 
		labelInlineCss.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
		labelInlineCss.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
		labelInlineCss.Appearance.Options.UseFont = true;
		labelInlineCss.Appearance.Options.UseForeColor = true;
		mainTablePanel.SetColumn(labelInlineCss, 0);
		labelInlineCss.IsGrayed = false;
		labelInlineCss.Location = new System.Drawing.Point(16, 96);
		labelInlineCss.Margin = new System.Windows.Forms.Padding(0, 0, 8, 0);
		labelInlineCss.Name = "labelInlineCss";
		mainTablePanel.SetRow(labelInlineCss, 2);
		labelInlineCss.Size = new System.Drawing.Size(60, 17);
		labelInlineCss.TabIndex = 4;
		labelInlineCss.Text = "&Inline-CSS:";
		// 
		// labelCssClass
		// 
		labelCssClass.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
		labelCssClass.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
		labelCssClass.Appearance.Options.UseFont = true;
		labelCssClass.Appearance.Options.UseForeColor = true;
		mainTablePanel.SetColumn(labelCssClass, 0);
		labelCssClass.IsGrayed = false;
		labelCssClass.Location = new System.Drawing.Point(16, 59);
		labelCssClass.Margin = new System.Windows.Forms.Padding(0, 0, 8, 0);
		labelCssClass.Name = "labelCssClass";
		mainTablePanel.SetRow(labelCssClass, 1);
		labelCssClass.Size = new System.Drawing.Size(67, 17);
		labelCssClass.TabIndex = 2;
		labelCssClass.Text = "CSS-&Klasse:";
		// 
		// buttonCancel
		// 
		buttonCancel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
		buttonCancel.Appearance.Options.UseFont = true;
		buttonCancel.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
		buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
		tablePanel2.SetColumn(buttonCancel, 3);
		buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		buttonCancel.Dock = System.Windows.Forms.DockStyle.Fill;
		buttonCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
		buttonCancel.InternalCaptionOffset = new System.Drawing.Point(0, 0);
		buttonCancel.InternalImageOffset = new System.Drawing.Point(0, 0);
		buttonCancel.Location = new System.Drawing.Point(285, 0);
		buttonCancel.Margin = new System.Windows.Forms.Padding(0);
		buttonCancel.Name = "buttonCancel";
		tablePanel2.SetRow(buttonCancel, 0);
		buttonCancel.Size = new System.Drawing.Size(93, 26);
		buttonCancel.TabIndex = 1;
		buttonCancel.Text = "ABBRECHEN";
		buttonCancel.WantDrawFocusRectangle = true;
		// 
		// buttonOK
		// 
		buttonOK.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
		buttonOK.Appearance.Options.UseFont = true;
		buttonOK.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
		buttonOK.AppearanceDisabled.Options.UseForeColor = true;
		tablePanel2.SetColumn(buttonOK, 2);
		buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
		buttonOK.Dock = System.Windows.Forms.DockStyle.Fill;
		buttonOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
		buttonOK.InternalCaptionOffset = new System.Drawing.Point(0, 0);
		buttonOK.InternalImageOffset = new System.Drawing.Point(0, 0);
		buttonOK.Location = new System.Drawing.Point(187, 0);
		buttonOK.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
		buttonOK.Name = "buttonOK";
		tablePanel2.SetRow(buttonOK, 0);
		buttonOK.Size = new System.Drawing.Size(93, 26);
		buttonOK.TabIndex = 0;
		buttonOK.Text = "OK";
		buttonOK.WantDrawFocusRectangle = true;
		buttonOK.Click += new System.EventHandler(buttonOK_Click);
		// 
		// formBottomPanel1
		// 
		formBottomPanel1.Controls.Add(tablePanel2);
		formBottomPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
		formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 13F);
		formBottomPanel1.Location = new System.Drawing.Point(0, 446);
		formBottomPanel1.Name = "formBottomPanel1";
		formBottomPanel1.Size = new System.Drawing.Size(408, 44);
		formBottomPanel1.TabIndex = 1;
		// 
		// tablePanel2
		// 
		tablePanel2.Appearance.BackColor = System.Drawing.Color.Transparent;
		tablePanel2.Appearance.Options.UseBackColor = true;
		tablePanel2.AutoSize = false;
		tablePanel2.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F),
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98F),
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F) });
		tablePanel2.Controls.Add(buttonRestoreAutoSavedVersion);
		tablePanel2.Controls.Add(buttonOK);
		tablePanel2.Controls.Add(buttonCancel);
		tablePanel2.Dock = System.Windows.Forms.DockStyle.Fill;
		tablePanel2.Location = new System.Drawing.Point(15, 9);
		tablePanel2.Name = "tablePanel2";
		tablePanel2.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
		tablePanel2.Size = new System.Drawing.Size(378, 26);
		tablePanel2.TabIndex = 0;
		// 
		// buttonRestoreAutoSavedVersion
		// 
		buttonRestoreAutoSavedVersion.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
		buttonRestoreAutoSavedVersion.Appearance.Options.UseFont = true;
		tablePanel2.SetColumn(buttonRestoreAutoSavedVersion, 0);
		buttonRestoreAutoSavedVersion.Dock = System.Windows.Forms.DockStyle.Fill;
		buttonRestoreAutoSavedVersion.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
		buttonRestoreAutoSavedVersion.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
		buttonRestoreAutoSavedVersion.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("buttonRestoreAutoSavedVersion.ImageOptions.SvgImage");
		buttonRestoreAutoSavedVersion.InternalCaptionOffset = new System.Drawing.Point(0, 0);
		buttonRestoreAutoSavedVersion.InternalImageOffset = new System.Drawing.Point(0, 0);
		buttonRestoreAutoSavedVersion.Location = new System.Drawing.Point(0, 0);
		buttonRestoreAutoSavedVersion.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
		buttonRestoreAutoSavedVersion.Name = "buttonRestoreAutoSavedVersion";
		tablePanel2.SetRow(buttonRestoreAutoSavedVersion, 0);
		buttonRestoreAutoSavedVersion.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
		buttonRestoreAutoSavedVersion.Size = new System.Drawing.Size(26, 26);
		buttonRestoreAutoSavedVersion.TabIndex = 2;
		buttonRestoreAutoSavedVersion.TabStop = false;
		buttonRestoreAutoSavedVersion.ToolTip = "Vorherige Version";
		buttonRestoreAutoSavedVersion.Visible = false;
		buttonRestoreAutoSavedVersion.Click += new System.EventHandler(buttonRestoreAutoSavedVersion_Click);
		// 
		// formTopHorizontalLine
		// 
		formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
		formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F);
		formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
		formTopHorizontalLine.Name = "formTopHorizontalLine";
		formTopHorizontalLine.Size = new System.Drawing.Size(408, 1);
		formTopHorizontalLine.TabIndex = 3;
		// 
		// mainTablePanel
		// 
		mainTablePanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		mainTablePanel.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F) });
		mainTablePanel.Controls.Add(lineUserControl1);
		mainTablePanel.Controls.Add(alwaysBuildCheckBox);
		mainTablePanel.Controls.Add(labelObjectID);
		mainTablePanel.Controls.Add(idLabel);
		mainTablePanel.Controls.Add(labelForID);
		mainTablePanel.Controls.Add(objectIDComboBox);
		mainTablePanel.Controls.Add(childTablePanel);
		mainTablePanel.Controls.Add(separatorLine);
		mainTablePanel.Controls.Add(labelView);
		mainTablePanel.Controls.Add(viewComboBox);
		mainTablePanel.Controls.Add(labelCssClass);
		mainTablePanel.Controls.Add(cssClassTextBox);
		mainTablePanel.Controls.Add(buttonExpandCollapse1);
		mainTablePanel.Controls.Add(inlineCssTextBox);
		mainTablePanel.Controls.Add(labelInlineCss);
		mainTablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
		mainTablePanel.Location = new System.Drawing.Point(0, 1);
		mainTablePanel.Name = "mainTablePanel";
		mainTablePanel.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 26F),
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 2F),
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 26F),
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 26F),
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 2F),
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 26F),
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
		mainTablePanel.Size = new System.Drawing.Size(408, 445);
		mainTablePanel.TabIndex = 0;
		// 
		// lineUserControl1
		// 
		mainTablePanel.SetColumn(lineUserControl1, 0);
		mainTablePanel.SetColumnSpan(lineUserControl1, 3);
		lineUserControl1.Dock = System.Windows.Forms.DockStyle.Top;
		lineUserControl1.Location = new System.Drawing.Point(16, 321);
		lineUserControl1.Margin = new System.Windows.Forms.Padding(0);
		lineUserControl1.Name = "lineUserControl1";
		mainTablePanel.SetRow(lineUserControl1, 8);
		lineUserControl1.Size = new System.Drawing.Size(376, 1);
		lineUserControl1.TabIndex = 9;
		// 
		// separatorLine
		// 
		mainTablePanel.SetColumn(separatorLine, 0);
		mainTablePanel.SetColumnSpan(separatorLine, 3);
		separatorLine.Dock = System.Windows.Forms.DockStyle.Top;
		separatorLine.Location = new System.Drawing.Point(16, 140);
		separatorLine.Margin = new System.Windows.Forms.Padding(0);
		separatorLine.Name = "separatorLine";
		mainTablePanel.SetRow(separatorLine, 4);
		separatorLine.Size = new System.Drawing.Size(376, 1);
		separatorLine.TabIndex = 7;
		// 
		// ArticleEditFormAdvanced
		// 
		AcceptButton = buttonOK;
		Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
		Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
		Appearance.Options.UseBackColor = true;
		Appearance.Options.UseFont = true;
		Appearance.Options.UseForeColor = true;
		AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		CancelButton = buttonCancel;
		ClientSize = new System.Drawing.Size(408, 490);
		Controls.Add(mainTablePanel);
		Controls.Add(formBottomPanel1);
		Controls.Add(formTopHorizontalLine);
		FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		Name = "ArticleEditFormAdvanced";
		ShowIcon = false;
		ShowInTaskbar = false;
		StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		Text = "Einstellungen";
		FormClosing += new System.Windows.Forms.FormClosingEventHandler(ArticleEditForm_FormClosing);
		Load += new System.EventHandler(ArticleEditForm_Load);
		((System.ComponentModel.ISupportInitialize)viewComboBox.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)alwaysBuildCheckBox.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)objectIDComboBox.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)childTablePanel).EndInit();
		childTablePanel.ResumeLayout(false);
		childTablePanel.PerformLayout();
		((System.ComponentModel.ISupportInitialize)publishRadio.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)doNotPublishRadio.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)activeEndDateTimePicker.Properties.CalendarTimeProperties).EndInit();
		((System.ComponentModel.ISupportInitialize)activeEndDateTimePicker.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)activeBeginDateTimePicker.Properties.CalendarTimeProperties).EndInit();
		((System.ComponentModel.ISupportInitialize)activeBeginDateTimePicker.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)publishScheduled.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)inlineCssTextBox.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)inlineCssTextBox).EndInit();
		((System.ComponentModel.ISupportInitialize)cssClassTextBox.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)cssClassTextBox).EndInit();
		formBottomPanel1.ResumeLayout(false);
		formBottomPanel1.PerformLayout();
		((System.ComponentModel.ISupportInitialize)tablePanel2).EndInit();
		tablePanel2.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)mainTablePanel).EndInit();
		mainTablePanel.ResumeLayout(false);
		mainTablePanel.PerformLayout();
		ResumeLayout(false);
	}

	private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonCancel;
	private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonOK;
	private NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit viewComboBox;
	private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelView;
	private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit alwaysBuildCheckBox;
	private NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit objectIDComboBox;
	private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelObjectID;
	private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel formBottomPanel1;
	private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit doNotPublishRadio;
	private NorvoFen.ExtendedControls.Core.Skinning.CustomDateEdit.MyDateEdit activeEndDateTimePicker;
	private NorvoFen.ExtendedControls.Core.Skinning.CustomDateEdit.MyDateEdit activeBeginDateTimePicker;
	private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit publishScheduled;
	private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelActiveBegin;
	private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelActiveEnd;
	private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit publishRadio;
	private NorvoFen.ExtendedControls.Core.Skinning.CustomToolTip.MyToolTipController toolTipController1;
	private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl idLabel;
	private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelForID;
	private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton buttonRestoreAutoSavedVersion;
	private NorvoFen.ExtendedControls.Core.Skinning.CustomDropDownButton.Footer.MyFormFooterDropDownButton buttonExpandCollapse1;
	private NorvoFen.ExtendedControls.Core.Skinning.CustomDropDownButton.Footer.MyFormFooterDropDownButton buttonExpandCollapse2;
	private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelInlineCss;
	private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelCssClass;
	private NorvoFen.Main.PageContent.Articles.Styles.Css.InlineCssTextEditBase inlineCssTextBox;
	private NorvoFen.Main.PageContent.Articles.Styles.Css.CssClassTextEditBase cssClassTextBox;
	private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine formTopHorizontalLine;
	private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel tablePanel2;
	private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFormMainContentTablePanel mainTablePanel;
	private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel childTablePanel;
	private NorvoFen.ExtendedControls.Core.General.LineUserControl separatorLine;
	private NorvoFen.ExtendedControls.Core.General.LineUserControl lineUserControl1;
}
