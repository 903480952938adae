using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;

namespace TellaRa.ColorSelectionNewControlsWithAlpha.FullFeaturedColorSelectControl.Frontend;

public partial class CustomColorEditorUserControl
{
	/// <summary> 
	/// Erforderliche Designervariable.
	/// </summary>
	private System.ComponentModel.IContainer components;

	/// <summary> 
	/// Verwendete Ressourcen bereinigen.
	/// </summary>
	/// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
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
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomColorEditorUserControl));
		htmlTextBox = new MyTextEdit();
		buttonOK = new MySimpleButton();
		buttonTransparent = new MyFormFooterSimpleButton();
		buttonPickColor = new MyFormFooterSimpleButton();
		buttonCancel = new MySimpleButton();
		buttonAdditional = new MySimpleButton();
		swatchesControl = new Swatches.Frontend.SwatchesControl();
		colorIndicatorControl = new ColorIndicator.ColorIndicatorControl();
		colorSelectSurfaceControl = new ColorAreaAndSliders.Frontend.ColorSelectSurfaceControl();
		myNormalTablePanel1 = new MyNormalTablePanel();
		myNormalTablePanel2 = new MyNormalTablePanel();
		myNormalTablePanel3 = new MyNormalTablePanel();
		myFooterTablePanel1 = new MyNormalTablePanel();
		tablePanel1 = new MyFooterTablePanel();
		((System.ComponentModel.ISupportInitialize)htmlTextBox).BeginInit();
		((System.ComponentModel.ISupportInitialize)htmlTextBox.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).BeginInit();
		myNormalTablePanel1.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)myNormalTablePanel2).BeginInit();
		myNormalTablePanel2.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)myNormalTablePanel3).BeginInit();
		myNormalTablePanel3.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)myFooterTablePanel1).BeginInit();
		myFooterTablePanel1.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)tablePanel1).BeginInit();
		tablePanel1.SuspendLayout();
		SuspendLayout();
		// 
		// htmlTextBox
		// 
		myFooterTablePanel1.SetColumn(htmlTextBox, 0);
		htmlTextBox.Dock = System.Windows.Forms.DockStyle.Top;
		htmlTextBox.EditValue = "#0066CC";
		htmlTextBox.Location = new System.Drawing.Point(0, 7);
		htmlTextBox.Margin = new System.Windows.Forms.Padding(0, 7, 0, 7);
		htmlTextBox.Name = "htmlTextBox";
		htmlTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
		htmlTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
		htmlTextBox.Properties.Appearance.Options.UseFont = true;
		htmlTextBox.Properties.Appearance.Options.UseForeColor = true;
		htmlTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
		htmlTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
		htmlTextBox.Properties.AutoHeight = false;
		htmlTextBox.Properties.NullValuePrompt = null;
		htmlTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
		myFooterTablePanel1.SetRow(htmlTextBox, 0);
		htmlTextBox.Size = new System.Drawing.Size(288, 30);
		htmlTextBox.TabIndex = 5;
		htmlTextBox.EditValueChanged += htmlTextBox_EditValueChanged;
		// 
		// buttonOK
		// 
		buttonOK.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
		buttonOK.Appearance.Options.UseFont = true;
		buttonOK.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
		buttonOK.AppearanceDisabled.Options.UseForeColor = true;
		tablePanel1.SetColumn(buttonOK, 2);
		buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
		buttonOK.Dock = System.Windows.Forms.DockStyle.Fill;
		buttonOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
		buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		buttonOK.InternalCaptionOffset = new System.Drawing.Point(0, 0);
		buttonOK.InternalImageOffset = new System.Drawing.Point(0, 0);
		buttonOK.Location = new System.Drawing.Point(219, 0);
		buttonOK.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
		buttonOK.Name = "buttonOK";
		tablePanel1.SetRow(buttonOK, 0);
		buttonOK.Size = new System.Drawing.Size(93, 26);
		buttonOK.TabIndex = 7;
		buttonOK.Text = "OK";
		buttonOK.WantDrawFocusRectangle = true;
		buttonOK.Click += buttonOK_Click;
		// 
		// buttonTransparent
		// 
		buttonTransparent.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
		buttonTransparent.Appearance.Options.UseFont = true;
		myNormalTablePanel3.SetColumn(buttonTransparent, 1);
		buttonTransparent.Dock = System.Windows.Forms.DockStyle.Fill;
		buttonTransparent.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
		buttonTransparent.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopCenter;
		buttonTransparent.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("buttonTransparent.ImageOptions.SvgImage");
		buttonTransparent.InternalCaptionOffset = new System.Drawing.Point(0, 0);
		buttonTransparent.InternalImageOffset = new System.Drawing.Point(0, 0);
		buttonTransparent.Location = new System.Drawing.Point(81, 33);
		buttonTransparent.Margin = new System.Windows.Forms.Padding(0);
		buttonTransparent.Name = "buttonTransparent";
		myNormalTablePanel3.SetRow(buttonTransparent, 1);
		buttonTransparent.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
		buttonTransparent.Size = new System.Drawing.Size(32, 26);
		buttonTransparent.TabIndex = 3;
		buttonTransparent.TabStop = false;
		buttonTransparent.ToolTip = "Transparent";
		buttonTransparent.Click += buttonTransparentColor_Click;
		// 
		// buttonPickColor
		// 
		buttonPickColor.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
		buttonPickColor.Appearance.Options.UseFont = true;
		myNormalTablePanel3.SetColumn(buttonPickColor, 1);
		buttonPickColor.Dock = System.Windows.Forms.DockStyle.Fill;
		buttonPickColor.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
		buttonPickColor.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopCenter;
		buttonPickColor.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("buttonPickColor.ImageOptions.SvgImage");
		buttonPickColor.InternalCaptionOffset = new System.Drawing.Point(0, 0);
		buttonPickColor.InternalImageOffset = new System.Drawing.Point(0, 0);
		buttonPickColor.Location = new System.Drawing.Point(81, 0);
		buttonPickColor.Margin = new System.Windows.Forms.Padding(0, 0, 0, 7);
		buttonPickColor.Name = "buttonPickColor";
		myNormalTablePanel3.SetRow(buttonPickColor, 0);
		buttonPickColor.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
		buttonPickColor.Size = new System.Drawing.Size(32, 26);
		buttonPickColor.TabIndex = 2;
		buttonPickColor.TabStop = false;
		buttonPickColor.ToolTip = "Farbe auswählen";
		buttonPickColor.Click += colorPickerButton_Click;
		// 
		// buttonCancel
		// 
		buttonCancel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
		buttonCancel.Appearance.Options.UseFont = true;
		buttonCancel.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
		buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
		tablePanel1.SetColumn(buttonCancel, 3);
		buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		buttonCancel.Dock = System.Windows.Forms.DockStyle.Fill;
		buttonCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
		buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		buttonCancel.InternalCaptionOffset = new System.Drawing.Point(0, 0);
		buttonCancel.InternalImageOffset = new System.Drawing.Point(0, 0);
		buttonCancel.Location = new System.Drawing.Point(317, 0);
		buttonCancel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
		buttonCancel.Name = "buttonCancel";
		tablePanel1.SetRow(buttonCancel, 0);
		buttonCancel.Size = new System.Drawing.Size(93, 26);
		buttonCancel.TabIndex = 8;
		buttonCancel.Text = "ABBRECHEN";
		buttonCancel.WantDrawFocusRectangle = true;
		buttonCancel.Click += buttonCancel_Click;
		// 
		// buttonAdditional
		// 
		buttonAdditional.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
		buttonAdditional.Appearance.Options.UseFont = true;
		buttonAdditional.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
		buttonAdditional.AppearanceDisabled.Options.UseForeColor = true;
		tablePanel1.SetColumn(buttonAdditional, 1);
		buttonAdditional.DialogResult = System.Windows.Forms.DialogResult.Retry;
		buttonAdditional.Dock = System.Windows.Forms.DockStyle.Fill;
		buttonAdditional.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
		buttonAdditional.InternalCaptionOffset = new System.Drawing.Point(0, 0);
		buttonAdditional.InternalImageOffset = new System.Drawing.Point(0, 0);
		buttonAdditional.Location = new System.Drawing.Point(121, 0);
		buttonAdditional.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
		buttonAdditional.Name = "buttonAdditional";
		tablePanel1.SetRow(buttonAdditional, 0);
		buttonAdditional.Size = new System.Drawing.Size(93, 26);
		buttonAdditional.TabIndex = 6;
		buttonAdditional.Text = "ADDITIONAL";
		buttonAdditional.Visible = false;
		buttonAdditional.WantDrawFocusRectangle = true;
		// 
		// swatchesControl
		// 
		swatchesControl.BackColor = System.Drawing.Color.FromArgb(247, 247, 247);
		myNormalTablePanel3.SetColumn(swatchesControl, 0);
		myNormalTablePanel3.SetColumnSpan(swatchesControl, 2);
		swatchesControl.Dock = System.Windows.Forms.DockStyle.Fill;
		swatchesControl.Location = new System.Drawing.Point(0, 95);
		swatchesControl.Name = "swatchesControl";
		myNormalTablePanel3.SetRow(swatchesControl, 3);
		swatchesControl.Size = new System.Drawing.Size(113, 121);
		swatchesControl.TabIndex = 4;
		swatchesControl.UseToolTips = false;
		// 
		// colorIndicatorControl
		// 
		myNormalTablePanel3.SetColumn(colorIndicatorControl, 0);
		colorIndicatorControl.Dock = System.Windows.Forms.DockStyle.Fill;
		colorIndicatorControl.Location = new System.Drawing.Point(0, 0);
		colorIndicatorControl.Margin = new System.Windows.Forms.Padding(0, 0, 7, 0);
		colorIndicatorControl.MinimumSize = new System.Drawing.Size(74, 74);
		colorIndicatorControl.Name = "colorIndicatorControl";
		myNormalTablePanel3.SetRow(colorIndicatorControl, 0);
		myNormalTablePanel3.SetRowSpan(colorIndicatorControl, 2);
		colorIndicatorControl.SelectedColor = System.Drawing.Color.Empty;
		colorIndicatorControl.Size = new System.Drawing.Size(74, 74);
		colorIndicatorControl.TabIndex = 1;
		// 
		// colorSelectSurfaceControl
		// 
		colorSelectSurfaceControl.BackColor = System.Drawing.Color.FromArgb(247, 247, 247);
		myNormalTablePanel2.SetColumn(colorSelectSurfaceControl, 0);
		colorSelectSurfaceControl.Dock = System.Windows.Forms.DockStyle.Fill;
		colorSelectSurfaceControl.Location = new System.Drawing.Point(0, 0);
		colorSelectSurfaceControl.Margin = new System.Windows.Forms.Padding(0, 0, 7, 0);
		colorSelectSurfaceControl.Name = "colorSelectSurfaceControl";
		myNormalTablePanel2.SetRow(colorSelectSurfaceControl, 0);
		colorSelectSurfaceControl.SelectedColor = System.Drawing.Color.FromArgb(255, 0, 0, 0);
		colorSelectSurfaceControl.Size = new System.Drawing.Size(288, 216);
		colorSelectSurfaceControl.TabIndex = 0;
		colorSelectSurfaceControl.SelectedColorChanged += colorSelectSurfaceControl_NeedUpdateUI;
		// 
		// myNormalTablePanel1
		// 
		myNormalTablePanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
		myNormalTablePanel1.Controls.Add(myNormalTablePanel2);
		myNormalTablePanel1.Controls.Add(myFooterTablePanel1);
		myNormalTablePanel1.Controls.Add(tablePanel1);
		myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
		myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
		myNormalTablePanel1.Name = "myNormalTablePanel1";
		myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 100F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
		myNormalTablePanel1.Size = new System.Drawing.Size(410, 289);
		myNormalTablePanel1.TabIndex = 0;
		// 
		// myNormalTablePanel2
		// 
		myNormalTablePanel1.SetColumn(myNormalTablePanel2, 0);
		myNormalTablePanel2.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
		myNormalTablePanel2.Controls.Add(myNormalTablePanel3);
		myNormalTablePanel2.Controls.Add(colorSelectSurfaceControl);
		myNormalTablePanel2.Dock = System.Windows.Forms.DockStyle.Fill;
		myNormalTablePanel2.Location = new System.Drawing.Point(0, 0);
		myNormalTablePanel2.Name = "myNormalTablePanel2";
		myNormalTablePanel1.SetRow(myNormalTablePanel2, 0);
		myNormalTablePanel2.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F) });
		myNormalTablePanel2.Size = new System.Drawing.Size(410, 216);
		myNormalTablePanel2.TabIndex = 0;
		// 
		// myNormalTablePanel3
		// 
		myNormalTablePanel3.AutoSize = true;
		myNormalTablePanel2.SetColumn(myNormalTablePanel3, 1);
		myNormalTablePanel3.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F) });
		myNormalTablePanel3.Controls.Add(colorIndicatorControl);
		myNormalTablePanel3.Controls.Add(buttonPickColor);
		myNormalTablePanel3.Controls.Add(buttonTransparent);
		myNormalTablePanel3.Controls.Add(swatchesControl);
		myNormalTablePanel3.Dock = System.Windows.Forms.DockStyle.Fill;
		myNormalTablePanel3.Location = new System.Drawing.Point(295, 0);
		myNormalTablePanel3.Name = "myNormalTablePanel3";
		myNormalTablePanel2.SetRow(myNormalTablePanel3, 0);
		myNormalTablePanel3.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F) });
		myNormalTablePanel3.Size = new System.Drawing.Size(113, 216);
		myNormalTablePanel3.TabIndex = 14;
		// 
		// myFooterTablePanel1
		// 
		myFooterTablePanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
		myFooterTablePanel1.Appearance.Options.UseBackColor = true;
		myFooterTablePanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		myNormalTablePanel1.SetColumn(myFooterTablePanel1, 0);
		myFooterTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 288F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
		myFooterTablePanel1.Controls.Add(htmlTextBox);
		myFooterTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
		myFooterTablePanel1.Location = new System.Drawing.Point(0, 216);
		myFooterTablePanel1.Name = "myFooterTablePanel1";
		myNormalTablePanel1.SetRow(myFooterTablePanel1, 1);
		myFooterTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F) });
		myFooterTablePanel1.Size = new System.Drawing.Size(410, 44);
		myFooterTablePanel1.TabIndex = 1;
		// 
		// tablePanel1
		// 
		tablePanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
		tablePanel1.Appearance.Options.UseBackColor = true;
		tablePanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		myNormalTablePanel1.SetColumn(tablePanel1, 0);
		tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F) });
		tablePanel1.Controls.Add(buttonAdditional);
		tablePanel1.Controls.Add(buttonOK);
		tablePanel1.Controls.Add(buttonCancel);
		tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
		tablePanel1.Location = new System.Drawing.Point(0, 260);
		tablePanel1.Name = "tablePanel1";
		myNormalTablePanel1.SetRow(tablePanel1, 2);
		tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F) });
		tablePanel1.Size = new System.Drawing.Size(410, 26);
		tablePanel1.TabIndex = 2;
		// 
		// CustomColorEditorUserControl
		// 
		Appearance.BackColor = System.Drawing.Color.Transparent;
		Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
		Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
		Appearance.Options.UseBackColor = true;
		Appearance.Options.UseFont = true;
		Appearance.Options.UseForeColor = true;
		AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		Controls.Add(myNormalTablePanel1);
		Margin = new System.Windows.Forms.Padding(0);
		Name = "CustomColorEditorUserControl";
		Size = new System.Drawing.Size(410, 289);
		Load += CustomColorEditorUserControl_Load;
		((System.ComponentModel.ISupportInitialize)htmlTextBox.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)htmlTextBox).EndInit();
		((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).EndInit();
		myNormalTablePanel1.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)myNormalTablePanel2).EndInit();
		myNormalTablePanel2.ResumeLayout(false);
		myNormalTablePanel2.PerformLayout();
		((System.ComponentModel.ISupportInitialize)myNormalTablePanel3).EndInit();
		myNormalTablePanel3.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)myFooterTablePanel1).EndInit();
		myFooterTablePanel1.ResumeLayout(false);
		myFooterTablePanel1.PerformLayout();
		((System.ComponentModel.ISupportInitialize)tablePanel1).EndInit();
		tablePanel1.ResumeLayout(false);
		ResumeLayout(false);
	}

	#endregion

	private ColorIndicator.ColorIndicatorControl colorIndicatorControl;
	private ColorAreaAndSliders.Frontend.ColorSelectSurfaceControl colorSelectSurfaceControl;
	private MyTextEdit htmlTextBox;
	private MySimpleButton buttonOK;
	private MyFormFooterSimpleButton buttonTransparent;
	private MyFormFooterSimpleButton buttonPickColor;
	private MySimpleButton buttonCancel;
	private MySimpleButton buttonAdditional;
	private Swatches.Frontend.SwatchesControl swatchesControl;
	private MyNormalTablePanel myNormalTablePanel1;
	private MyFooterTablePanel tablePanel1;
	private MyNormalTablePanel myFooterTablePanel1;
	private MyNormalTablePanel myNormalTablePanel2;
	private MyNormalTablePanel myNormalTablePanel3;
}
