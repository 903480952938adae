using System.Drawing;
using System.Windows.Forms;

using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.Main.PageContent.Articles.Styles.Css;
using NorvoFen.Main.PageContent.Symlink;

namespace NorvoFen.Main.PageContent.Paragraphs;

partial class ParagraphEditForm
{
	private global::NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel formBottomPanel1;
	private global::NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonCancel;
	private global::NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonOK;
	private global::NorvoFen.Main.PageContent.Articles.Styles.Css.InlineCssTextEditBase paragraphInlineCssTextEdit;
	private global::NorvoFen.Main.PageContent.Articles.Styles.Css.CssClassTextEditBase paragraphCssClassTextEdit;
	private global::NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl paragraphInlineCssLabel;
	private global::NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl paragraphCssClassLabel;
	private global::NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine formTopHorizontalLine;
	private global::NorvoFen.Main.PageContent.Symlink.SymlinkInfoControl symlinkInfoControl1;
	private global::NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel tablePanel1;
	private global::NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFormMainContentTablePanel myFormMainContentTablePanel2;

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

	#region Windows Form Designer generated code

	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		this.formBottomPanel1 = new FormBottomPanel();
		this.tablePanel1 = new MyFooterTablePanel();
		this.buttonCancel = new MySimpleButton();
		this.buttonOK = new MySimpleButton();
		this.paragraphInlineCssTextEdit = new InlineCssTextEditBase();
		this.paragraphCssClassTextEdit = new CssClassTextEditBase();
		this.paragraphInlineCssLabel = new MyLabelControl();
		this.paragraphCssClassLabel = new MyLabelControl();
		this.formTopHorizontalLine = new FormTopHorizontalLine();
		this.symlinkInfoControl1 = new SymlinkInfoControl();
		this.myFormMainContentTablePanel2 = new MyFormMainContentTablePanel();
		this.formBottomPanel1.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
		this.tablePanel1.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.paragraphInlineCssTextEdit.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.paragraphInlineCssTextEdit)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.paragraphCssClassTextEdit.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.paragraphCssClassTextEdit)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.myFormMainContentTablePanel2)).BeginInit();
		this.myFormMainContentTablePanel2.SuspendLayout();
		this.SuspendLayout();
		// 
		// formBottomPanel1
		// 
		this.formBottomPanel1.Controls.Add(this.tablePanel1);
		this.formBottomPanel1.Dock = DockStyle.Bottom;
		this.formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 13F);
		this.formBottomPanel1.Location = new System.Drawing.Point(0, 135);
		this.formBottomPanel1.Name = "formBottomPanel1";
		this.formBottomPanel1.Size = new System.Drawing.Size(590, 44);
		this.formBottomPanel1.TabIndex = 1;
		// 
		// tablePanel1
		// 
		this.tablePanel1.Appearance.BackColor = Color.Transparent;
		this.tablePanel1.Appearance.Options.UseBackColor = true;
		this.tablePanel1.AutoSize = false;
		this.tablePanel1.Columns.AddRange(new global::DevExpress.Utils.Layout.TablePanelColumn[] {
			new global::DevExpress.Utils.Layout.TablePanelColumn(global::DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
			new global::DevExpress.Utils.Layout.TablePanelColumn(global::DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98F),
			new global::DevExpress.Utils.Layout.TablePanelColumn(global::DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F)
		});
		this.tablePanel1.Controls.Add(this.buttonOK);
		this.tablePanel1.Controls.Add(this.buttonCancel);
		this.tablePanel1.Dock = DockStyle.Fill;
		this.tablePanel1.Location = new System.Drawing.Point(15, 9);
		this.tablePanel1.Name = "tablePanel1";
		this.tablePanel1.Rows.AddRange(new global::DevExpress.Utils.Layout.TablePanelRow[] {
			new global::DevExpress.Utils.Layout.TablePanelRow(global::DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
			new global::DevExpress.Utils.Layout.TablePanelRow(global::DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)
		});
		this.tablePanel1.Size = new System.Drawing.Size(560, 26);
		this.tablePanel1.TabIndex = 0;
		// 
		// buttonCancel
		// 
		this.buttonCancel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
		this.buttonCancel.Appearance.Options.UseFont = true;
		this.buttonCancel.AppearanceDisabled.ForeColor = Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
		this.buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
		this.tablePanel1.SetColumn(this.buttonCancel, 2);
		this.buttonCancel.DialogResult = DialogResult.Cancel;
		this.buttonCancel.Dock = DockStyle.Fill;
		this.buttonCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
		this.buttonCancel.ImeMode = ImeMode.NoControl;
		this.buttonCancel.InternalCaptionOffset = new System.Drawing.Point(0, 0);
		this.buttonCancel.InternalImageOffset = new System.Drawing.Point(0, 0);
		this.buttonCancel.Location = new System.Drawing.Point(467, 0);
		this.buttonCancel.Margin = new Padding(0);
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
		this.buttonOK.AppearanceDisabled.ForeColor = Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
		this.buttonOK.AppearanceDisabled.Options.UseForeColor = true;
		this.tablePanel1.SetColumn(this.buttonOK, 1);
		this.buttonOK.DialogResult = DialogResult.OK;
		this.buttonOK.Dock = DockStyle.Fill;
		this.buttonOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
		this.buttonOK.ImeMode = ImeMode.NoControl;
		this.buttonOK.InternalCaptionOffset = new System.Drawing.Point(0, 0);
		this.buttonOK.InternalImageOffset = new System.Drawing.Point(0, 0);
		this.buttonOK.Location = new System.Drawing.Point(369, 0);
		this.buttonOK.Margin = new Padding(0, 0, 5, 0);
		this.buttonOK.Name = "buttonOK";
		this.tablePanel1.SetRow(this.buttonOK, 0);
		this.buttonOK.Size = new System.Drawing.Size(93, 26);
		this.buttonOK.TabIndex = 0;
		this.buttonOK.Text = "OK";
		this.buttonOK.WantDrawFocusRectangle = true;
		this.buttonOK.Click += this.buttonOK_Click;
		// 
		// paragraphInlineCssTextEdit
		// 
		this.paragraphInlineCssTextEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		this.myFormMainContentTablePanel2.SetColumn(this.paragraphInlineCssTextEdit, 1);
		this.paragraphInlineCssTextEdit.Location = new System.Drawing.Point(91, 53);
		this.paragraphInlineCssTextEdit.Margin = new Padding(0);
		this.paragraphInlineCssTextEdit.Name = "paragraphInlineCssTextEdit";
		this.paragraphInlineCssTextEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
		this.paragraphInlineCssTextEdit.Properties.Appearance.ForeColor = Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
		this.paragraphInlineCssTextEdit.Properties.Appearance.Options.UseFont = true;
		this.paragraphInlineCssTextEdit.Properties.Appearance.Options.UseForeColor = true;
		this.paragraphInlineCssTextEdit.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
		this.paragraphInlineCssTextEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
		this.paragraphInlineCssTextEdit.Properties.AutoHeight = false;
		this.paragraphInlineCssTextEdit.Properties.NullValuePrompt = null;
		this.paragraphInlineCssTextEdit.Properties.ShowNullValuePrompt = (DevExpress.XtraEditors.ShowNullValuePromptOptions)7;
		this.myFormMainContentTablePanel2.SetRow(this.paragraphInlineCssTextEdit, 1);
		this.paragraphInlineCssTextEdit.Size = new System.Drawing.Size(483, 30);
		this.paragraphInlineCssTextEdit.TabIndex = 3;
		// 
		// paragraphCssClassTextEdit
		// 
		this.paragraphCssClassTextEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		this.myFormMainContentTablePanel2.SetColumn(this.paragraphCssClassTextEdit, 1);
		this.paragraphCssClassTextEdit.Location = new System.Drawing.Point(91, 16);
		this.paragraphCssClassTextEdit.Name = "paragraphCssClassTextEdit";
		this.paragraphCssClassTextEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
		this.paragraphCssClassTextEdit.Properties.Appearance.ForeColor = Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
		this.paragraphCssClassTextEdit.Properties.Appearance.Options.UseFont = true;
		this.paragraphCssClassTextEdit.Properties.Appearance.Options.UseForeColor = true;
		this.paragraphCssClassTextEdit.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
		this.paragraphCssClassTextEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
		this.paragraphCssClassTextEdit.Properties.AutoHeight = false;
		this.paragraphCssClassTextEdit.Properties.NullValuePrompt = null;
		this.paragraphCssClassTextEdit.Properties.ShowNullValuePrompt = (DevExpress.XtraEditors.ShowNullValuePromptOptions)7;
		this.myFormMainContentTablePanel2.SetRow(this.paragraphCssClassTextEdit, 0);
		this.paragraphCssClassTextEdit.Size = new System.Drawing.Size(483, 30);
		this.paragraphCssClassTextEdit.TabIndex = 1;
		// 
		// paragraphInlineCssLabel
		// 
		this.paragraphInlineCssLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
		this.paragraphInlineCssLabel.Appearance.ForeColor = Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
		this.paragraphInlineCssLabel.Appearance.Options.UseFont = true;
		this.paragraphInlineCssLabel.Appearance.Options.UseForeColor = true;
		this.myFormMainContentTablePanel2.SetColumn(this.paragraphInlineCssLabel, 0);
		this.paragraphInlineCssLabel.IsGrayed = false;
		this.paragraphInlineCssLabel.Location = new System.Drawing.Point(16, 59);
		this.paragraphInlineCssLabel.Name = "paragraphInlineCssLabel";
		this.myFormMainContentTablePanel2.SetRow(this.paragraphInlineCssLabel, 1);
		this.paragraphInlineCssLabel.Size = new System.Drawing.Size(60, 17);
		this.paragraphInlineCssLabel.TabIndex = 2;
		this.paragraphInlineCssLabel.Text = "&Inline-CSS:";
		// 
		// paragraphCssClassLabel
		// 
		this.paragraphCssClassLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
		this.paragraphCssClassLabel.Appearance.ForeColor = Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
		this.paragraphCssClassLabel.Appearance.Options.UseFont = true;
		this.paragraphCssClassLabel.Appearance.Options.UseForeColor = true;
		this.myFormMainContentTablePanel2.SetColumn(this.paragraphCssClassLabel, 0);
		this.paragraphCssClassLabel.IsGrayed = false;
		this.paragraphCssClassLabel.Location = new System.Drawing.Point(16, 22);
		this.paragraphCssClassLabel.Name = "paragraphCssClassLabel";
		this.myFormMainContentTablePanel2.SetRow(this.paragraphCssClassLabel, 0);
		this.paragraphCssClassLabel.Size = new System.Drawing.Size(67, 17);
		this.paragraphCssClassLabel.TabIndex = 0;
		this.paragraphCssClassLabel.Text = "CSS-&Klasse:";
		// 
		// formTopHorizontalLine
		// 
		this.formTopHorizontalLine.Dock = DockStyle.Top;
		this.formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F);
		this.formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
		this.formTopHorizontalLine.Name = "formTopHorizontalLine";
		this.formTopHorizontalLine.Size = new System.Drawing.Size(590, 1);
		this.formTopHorizontalLine.TabIndex = 3;
		// 
		// symlinkInfoControl1
		// 
		this.symlinkInfoControl1.BackColor = Color.White;
		this.symlinkInfoControl1.DidAdjustHeight = false;
		this.symlinkInfoControl1.Dock = DockStyle.Top;
		this.symlinkInfoControl1.Location = new System.Drawing.Point(0, 1);
		this.symlinkInfoControl1.Name = "symlinkInfoControl1";
		this.symlinkInfoControl1.Size = new System.Drawing.Size(590, 33);
		this.symlinkInfoControl1.TabIndex = 2;
		this.symlinkInfoControl1.TabStop = false;
		// 
		// myFormMainContentTablePanel2
		// 
		this.myFormMainContentTablePanel2.Columns.AddRange(new global::DevExpress.Utils.Layout.TablePanelColumn[] {
			new global::DevExpress.Utils.Layout.TablePanelColumn(global::DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
			new global::DevExpress.Utils.Layout.TablePanelColumn(global::DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)
		});
		this.myFormMainContentTablePanel2.Controls.Add(this.paragraphCssClassLabel);
		this.myFormMainContentTablePanel2.Controls.Add(this.paragraphInlineCssLabel);
		this.myFormMainContentTablePanel2.Controls.Add(this.paragraphInlineCssTextEdit);
		this.myFormMainContentTablePanel2.Controls.Add(this.paragraphCssClassTextEdit);
		this.myFormMainContentTablePanel2.Dock = DockStyle.Fill;
		this.myFormMainContentTablePanel2.Location = new System.Drawing.Point(0, 34);
		this.myFormMainContentTablePanel2.Name = "myFormMainContentTablePanel2";
		this.myFormMainContentTablePanel2.Rows.AddRange(new global::DevExpress.Utils.Layout.TablePanelRow[] {
			new global::DevExpress.Utils.Layout.TablePanelRow(global::DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
			new global::DevExpress.Utils.Layout.TablePanelRow(global::DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
			new global::DevExpress.Utils.Layout.TablePanelRow(global::DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)
		});
		this.myFormMainContentTablePanel2.Size = new System.Drawing.Size(590, 101);
		this.myFormMainContentTablePanel2.TabIndex = 0;
		// 
		// ParagraphEditForm
		// 
		this.AcceptButton = this.buttonOK;
		this.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
		this.Appearance.ForeColor = Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
		this.Appearance.Options.UseBackColor = true;
		this.Appearance.Options.UseFont = true;
		this.Appearance.Options.UseForeColor = true;
		this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.CancelButton = this.buttonCancel;
		this.ClientSize = new System.Drawing.Size(590, 179);
		this.Controls.Add(this.myFormMainContentTablePanel2);
		this.Controls.Add(this.symlinkInfoControl1);
		this.Controls.Add(this.formBottomPanel1);
		this.Controls.Add(this.formTopHorizontalLine);
		this.FormBorderStyle = FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "ParagraphEditForm";
		this.ShowIcon = false;
		this.ShowInTaskbar = false;
		this.StartPosition = FormStartPosition.CenterParent;
		this.Text = "Reihe";
		this.FormClosing += this.ParagraphEditForm_FormClosing;
		this.Load += this.ParagraphEditForm_Load;
		this.Shown += this.ParagraphEditForm_Shown;
		this.formBottomPanel1.ResumeLayout(false);
		this.formBottomPanel1.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
		this.tablePanel1.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.paragraphInlineCssTextEdit.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.paragraphInlineCssTextEdit)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.paragraphCssClassTextEdit.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.paragraphCssClassTextEdit)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.myFormMainContentTablePanel2)).EndInit();
		this.myFormMainContentTablePanel2.ResumeLayout(false);
		this.myFormMainContentTablePanel2.PerformLayout();
		this.ResumeLayout(false);
	}

	#endregion
}
