namespace NorvoFen.Main.PageContent.Articles.Styles.EditStyleField;

partial class ArticleStyleFieldEditForm
{
	/// <summary>
	///  Required designer variable.
	/// </summary>
	private System.ComponentModel.IContainer components = null;

	/// <summary>
	///  Clean up any resources being used.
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

	#region Windows Form Designer generated code

	/// <summary>
	///  Required method for Designer support - do not modify
	///  the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ArticleStyleFieldEditForm));
		CmdOK = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
		CmdCancel = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
		propertyGrid1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPropertyGrid.MyPropertyGridControl();
		panel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyPanelControl();
		formBottomPanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel();
		defaultsInfoPictureBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl();
		formTopHorizontalLine = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine();
		tablePanel2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel();
		((System.ComponentModel.ISupportInitialize)propertyGrid1).BeginInit();
		((System.ComponentModel.ISupportInitialize)panel1).BeginInit();
		panel1.SuspendLayout();
		formBottomPanel1.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)tablePanel2).BeginInit();
		tablePanel2.SuspendLayout();
		SuspendLayout();
		// 
		// CmdOK
		// 
		CmdOK.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
		CmdOK.Appearance.Options.UseFont = true;
		CmdOK.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
		CmdOK.AppearanceDisabled.Options.UseForeColor = true;
		tablePanel2.SetColumn(CmdOK, 2);
		CmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
		CmdOK.Dock = System.Windows.Forms.DockStyle.Right;
		CmdOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
		CmdOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		CmdOK.InternalCaptionOffset = new System.Drawing.Point(0, 0);
		CmdOK.InternalImageOffset = new System.Drawing.Point(0, 0);
		CmdOK.Location = new System.Drawing.Point(273, 0);
		CmdOK.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
		CmdOK.Name = "CmdOK";
		tablePanel2.SetRow(CmdOK, 0);
		CmdOK.Size = new System.Drawing.Size(93, 26);
		CmdOK.TabIndex = 3;
		CmdOK.Text = "OK";
		CmdOK.WantDrawFocusRectangle = true;
		CmdOK.Click += cmdOK_Click;
		// 
		// CmdCancel
		// 
		CmdCancel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
		CmdCancel.Appearance.Options.UseFont = true;
		CmdCancel.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
		CmdCancel.AppearanceDisabled.Options.UseForeColor = true;
		tablePanel2.SetColumn(CmdCancel, 3);
		CmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		CmdCancel.Dock = System.Windows.Forms.DockStyle.Right;
		CmdCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
		CmdCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		CmdCancel.InternalCaptionOffset = new System.Drawing.Point(0, 0);
		CmdCancel.InternalImageOffset = new System.Drawing.Point(0, 0);
		CmdCancel.Location = new System.Drawing.Point(371, 0);
		CmdCancel.Margin = new System.Windows.Forms.Padding(0);
		CmdCancel.Name = "CmdCancel";
		tablePanel2.SetRow(CmdCancel, 0);
		CmdCancel.Size = new System.Drawing.Size(93, 26);
		CmdCancel.TabIndex = 4;
		CmdCancel.Text = "ABBRECHEN";
		CmdCancel.WantDrawFocusRectangle = true;
		// 
		// propertyGrid1
		// 
		propertyGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
		propertyGrid1.Font = new System.Drawing.Font("Segoe UI", 10F);
		propertyGrid1.Location = new System.Drawing.Point(16, 16);
		propertyGrid1.Name = "propertyGrid1";
		propertyGrid1.OptionsBehavior.ResizeRowHeaders = false;
		propertyGrid1.OptionsView.AllowReadOnlyRowAppearance = DevExpress.Utils.DefaultBoolean.False;
		propertyGrid1.OptionsView.ShowCollapseButtons = false;
		propertyGrid1.RecordWidth = 80;
		propertyGrid1.RowHeaderWidth = 120;
		propertyGrid1.Size = new System.Drawing.Size(462, 491);
		propertyGrid1.TabIndex = 2;
		propertyGrid1.CustomPropertyDescriptors += propertyGrid1_CustomPropertyDescriptors;
		propertyGrid1.CellValueChanged += propertyGrid1_CellValueChanged;
		// 
		// panel1
		// 
		panel1.Appearance.BackColor = System.Drawing.Color.Transparent;
		panel1.Appearance.Options.UseBackColor = true;
		panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		panel1.Controls.Add(propertyGrid1);
		panel1.Dock = System.Windows.Forms.DockStyle.Fill;
		panel1.Location = new System.Drawing.Point(0, 1);
		panel1.Name = "panel1";
		panel1.Padding = new System.Windows.Forms.Padding(16);
		panel1.Size = new System.Drawing.Size(494, 523);
		panel1.TabIndex = 0;
		// 
		// formBottomPanel1
		// 
		formBottomPanel1.Controls.Add(tablePanel2);
		formBottomPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
		formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 13F);
		formBottomPanel1.Location = new System.Drawing.Point(0, 524);
		formBottomPanel1.Name = "formBottomPanel1";
		formBottomPanel1.Size = new System.Drawing.Size(494, 44);
		formBottomPanel1.TabIndex = 6;
		// 
		// defaultsInfoPictureBox
		// 
		defaultsInfoPictureBox.ColorMode = NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureColorMode.HighContrast;
		tablePanel2.SetColumn(defaultsInfoPictureBox, 0);
		defaultsInfoPictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
		defaultsInfoPictureBox.Dock = System.Windows.Forms.DockStyle.Left;
		defaultsInfoPictureBox.ImageBackColor = System.Drawing.Color.FromArgb(236, 236, 236);
		defaultsInfoPictureBox.ImageForeColor = System.Drawing.Color.FromArgb(106, 106, 106);
		defaultsInfoPictureBox.Location = new System.Drawing.Point(0, 5);
		defaultsInfoPictureBox.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
		defaultsInfoPictureBox.Name = "defaultsInfoPictureBox";
		tablePanel2.SetRow(defaultsInfoPictureBox, 0);
		defaultsInfoPictureBox.Size = new System.Drawing.Size(16, 16);
		defaultsInfoPictureBox.SvgImage = ((DevExpress.Utils.Svg.SvgImage)resources.GetObject("defaultsInfoPictureBox.SvgImage"));
		defaultsInfoPictureBox.TabIndex = 96;
		defaultsInfoPictureBox.Text = "mySimpleSvgPictureControl1";
		// 
		// formTopHorizontalLine
		// 
		formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
		formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F);
		formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
		formTopHorizontalLine.Name = "formTopHorizontalLine";
		formTopHorizontalLine.Size = new System.Drawing.Size(494, 1);
		formTopHorizontalLine.TabIndex = 7;
		// 
		// tablePanel2
		// 
		tablePanel2.Appearance.BackColor = System.Drawing.Color.Transparent;
		tablePanel2.Appearance.Options.UseBackColor = true;
		tablePanel2.AutoSize = false;
		tablePanel2.Columns.AddRange([
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F),
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98F),
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F)]);
		tablePanel2.Controls.Add(defaultsInfoPictureBox);
		tablePanel2.Controls.Add(CmdOK);
		tablePanel2.Controls.Add(CmdCancel);
		tablePanel2.Dock = System.Windows.Forms.DockStyle.Fill;
		tablePanel2.Location = new System.Drawing.Point(15, 9);
		tablePanel2.Name = "tablePanel2";
		tablePanel2.Rows.AddRange([
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)]);
		tablePanel2.Size = new System.Drawing.Size(464, 26);
		tablePanel2.TabIndex = 0;
		// 
		// ArticleStyleFieldEditForm
		// 
		AcceptButton = CmdOK;
		Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
		Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
		Appearance.Options.UseBackColor = true;
		Appearance.Options.UseFont = true;
		Appearance.Options.UseForeColor = true;
		AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		CancelButton = CmdCancel;
		ClientSize = new System.Drawing.Size(494, 568);
		Controls.Add(panel1);
		Controls.Add(formBottomPanel1);
		Controls.Add(formTopHorizontalLine);
		FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		Name = "ArticleStyleFieldEditForm";
		ShowIcon = false;
		ShowInTaskbar = false;
		StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		Text = "Widget-Feld";
		Load += StyleFieldEditForm_Load;
		((System.ComponentModel.ISupportInitialize)propertyGrid1).EndInit();
		((System.ComponentModel.ISupportInitialize)panel1).EndInit();
		panel1.ResumeLayout(false);
		formBottomPanel1.ResumeLayout(false);
		formBottomPanel1.PerformLayout();
		((System.ComponentModel.ISupportInitialize)tablePanel2).EndInit();
		tablePanel2.ResumeLayout(false);
		tablePanel2.PerformLayout();
		ResumeLayout(false);
	}

	#endregion

	private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton CmdOK;
	private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton CmdCancel;
	private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyPanelControl panel1;
	private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel formBottomPanel1;
	private NorvoFen.ExtendedControls.Core.Skinning.CustomPropertyGrid.MyPropertyGridControl propertyGrid1;
	private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine formTopHorizontalLine;
	private NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl defaultsInfoPictureBox;
	private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel tablePanel2;
}
