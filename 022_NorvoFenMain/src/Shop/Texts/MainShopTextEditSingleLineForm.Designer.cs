using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using DevExpress.XtraEditors;
using DevExpress.Utils;

namespace NorvoFen.Main.Shop.Texts
{
	/// <summary>
	/// Form-Klasse
	/// </summary>
	public partial class MainShopTextEditSingleLineForm
	{
		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer? components = null;

		private FormBottomPanel formBottomPanel1;
		private MySimpleButton CmdCancel;
		private MySimpleButton CmdOK;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton buttonReset;
		private MultiLanguageOrCurrencyEditor.LegalEntitySwitchControl nameLegalEntityControl;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit textTextBox;
		private FormTopHorizontalLine formTopHorizontalLine;
		private MyFooterTablePanel tablePanel1;
		private MyFormMainContentTablePanel myFormMainContentTablePanel1;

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

		#region Vom Windows Form-Designer generierter Code

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            textTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            nameLegalEntityControl = new MultiLanguageOrCurrencyEditor.LegalEntitySwitchControl();
            formBottomPanel1 = new FormBottomPanel();
            tablePanel1 = new MyFooterTablePanel();
            buttonReset = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton();
            CmdOK = new MySimpleButton();
            CmdCancel = new MySimpleButton();
            formTopHorizontalLine = new FormTopHorizontalLine();
            myFormMainContentTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFormMainContentTablePanel();
            ((System.ComponentModel.ISupportInitialize)(textTextBox.Properties)).BeginInit();
            formBottomPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(tablePanel1)).BeginInit();
            tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(myFormMainContentTablePanel1)).BeginInit();
            myFormMainContentTablePanel1.SuspendLayout();
            SuspendLayout();
            // 
            // textTextBox
            // 
            myFormMainContentTablePanel1.SetColumn(textTextBox, 0);
            myFormMainContentTablePanel1.SetColumnSpan(textTextBox, 2);
            textTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            textTextBox.Location = new System.Drawing.Point(16, 16);
            textTextBox.Margin = new Padding(0, 0, 0, 5);
            textTextBox.Name = "textTextBox";
            textTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10f);
            textTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            textTextBox.Properties.Appearance.Options.UseFont = true;
            textTextBox.Properties.Appearance.Options.UseForeColor = true;
            textTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            textTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            textTextBox.Properties.NullValuePrompt = null;
            textTextBox.Properties.ShowNullValuePrompt = ShowNullValuePromptOptions.EmptyValue | ShowNullValuePromptOptions.ForFocusedCell | ShowNullValuePromptOptions.ForEditor;
            myFormMainContentTablePanel1.SetRow(textTextBox, 0);
            textTextBox.Size = new System.Drawing.Size(502, 30);
            textTextBox.TabIndex = 0;
            // 
            // nameLegalEntityControl
            // 
            nameLegalEntityControl.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            nameLegalEntityControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10f);
            nameLegalEntityControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            nameLegalEntityControl.Appearance.Options.UseBackColor = true;
            nameLegalEntityControl.Appearance.Options.UseFont = true;
            nameLegalEntityControl.Appearance.Options.UseForeColor = true;
            nameLegalEntityControl.AutoSize = true;
            myFormMainContentTablePanel1.SetColumn(nameLegalEntityControl, 1);
            nameLegalEntityControl.AutoScrollPositionX = 0;
            nameLegalEntityControl.AutoScrollPositionY = 0;
            nameLegalEntityControl.Dock = System.Windows.Forms.DockStyle.Top;
            nameLegalEntityControl.Location = new System.Drawing.Point(448, 235);
            nameLegalEntityControl.Margin = new Padding(0);
            nameLegalEntityControl.MaximumSize = new System.Drawing.Size(4096, 30);
            nameLegalEntityControl.MinimumSize = new System.Drawing.Size(70, 30);
            nameLegalEntityControl.Name = "nameLegalEntityControl";
            myFormMainContentTablePanel1.SetRow(nameLegalEntityControl, 1);
            nameLegalEntityControl.Size = new System.Drawing.Size(70, 30);
            nameLegalEntityControl.TabIndex = 1;
            // 
            // formBottomPanel1
            // 
            formBottomPanel1.Controls.Add(tablePanel1);
            formBottomPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 13f);
            formBottomPanel1.Location = new System.Drawing.Point(0, 282);
            formBottomPanel1.Name = "formBottomPanel1";
            formBottomPanel1.Size = new System.Drawing.Size(534, 44);
            formBottomPanel1.TabIndex = 1;
            // 
            // tablePanel1
            // 
            tablePanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            tablePanel1.Appearance.Options.UseBackColor = true;
            tablePanel1.AutoSize = false;
            tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F)});
            tablePanel1.Controls.Add(buttonReset);
            tablePanel1.Controls.Add(CmdOK);
            tablePanel1.Controls.Add(CmdCancel);
            tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tablePanel1.Location = new System.Drawing.Point(15, 9);
            tablePanel1.Name = "tablePanel1";
            tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            tablePanel1.Size = new System.Drawing.Size(504, 26);
            tablePanel1.TabIndex = 5;
            // 
            // buttonReset
            // 
            buttonReset.Appearance.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Bold);
            buttonReset.Appearance.Options.UseFont = true;
            tablePanel1.SetColumn(buttonReset, 0);
            buttonReset.Dock = System.Windows.Forms.DockStyle.Fill;
            buttonReset.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
            buttonReset.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            buttonReset.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            buttonReset.InternalImageOffset = new System.Drawing.Point(0, 0);
            buttonReset.Location = new System.Drawing.Point(0, 0);
            buttonReset.Margin = new Padding(0, 0, 5, 0);
            buttonReset.Name = "buttonReset";
            tablePanel1.SetRow(buttonReset, 0);
            buttonReset.ShowFocusRectangle = DefaultBoolean.False;
            buttonReset.Size = new System.Drawing.Size(26, 26);
            buttonReset.TabIndex = 2;
            buttonReset.TabStop = false;
            buttonReset.ToolTip = "Zurücksetzen";
            buttonReset.Click += buttonReset_Click;
            // 
            // CmdOK
            // 
            CmdOK.Appearance.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Bold);
            CmdOK.Appearance.Options.UseFont = true;
            CmdOK.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            CmdOK.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel1.SetColumn(CmdOK, 2);
            CmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            CmdOK.Dock = System.Windows.Forms.DockStyle.Fill;
            CmdOK.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
            CmdOK.ImeMode = ImeMode.NoControl;
            CmdOK.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            CmdOK.InternalImageOffset = new System.Drawing.Point(0, 0);
            CmdOK.Location = new System.Drawing.Point(313, 0);
            CmdOK.Margin = new Padding(0, 0, 5, 0);
            CmdOK.Name = "CmdOK";
            tablePanel1.SetRow(CmdOK, 0);
            CmdOK.Size = new System.Drawing.Size(93, 26);
            CmdOK.TabIndex = 0;
            CmdOK.Text = "OK";
            CmdOK.WantDrawFocusRectangle = true;
            CmdOK.Click += buttonOK_Click;
            // 
            // CmdCancel
            // 
            CmdCancel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Bold);
            CmdCancel.Appearance.Options.UseFont = true;
            CmdCancel.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            CmdCancel.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel1.SetColumn(CmdCancel, 3);
            CmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            CmdCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            CmdCancel.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
            CmdCancel.ImeMode = ImeMode.NoControl;
            CmdCancel.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            CmdCancel.InternalImageOffset = new System.Drawing.Point(0, 0);
            CmdCancel.Location = new System.Drawing.Point(411, 0);
            CmdCancel.Margin = new Padding(0);
            CmdCancel.Name = "CmdCancel";
            tablePanel1.SetRow(CmdCancel, 0);
            CmdCancel.Size = new System.Drawing.Size(93, 26);
            CmdCancel.TabIndex = 1;
            CmdCancel.Text = "ABBRECHEN";
            CmdCancel.WantDrawFocusRectangle = true;
            // 
            // formTopHorizontalLine
            // 
            formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
            formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13f);
            formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
            formTopHorizontalLine.Name = "formTopHorizontalLine";
            formTopHorizontalLine.Size = new System.Drawing.Size(534, 1);
            formTopHorizontalLine.TabIndex = 3;
            // 
            // myFormMainContentTablePanel1
            // 
            myFormMainContentTablePanel1.AutoSize = true;
            myFormMainContentTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F)});
            myFormMainContentTablePanel1.Controls.Add(nameLegalEntityControl);
            myFormMainContentTablePanel1.Controls.Add(textTextBox);
            myFormMainContentTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            myFormMainContentTablePanel1.Location = new System.Drawing.Point(0, 1);
            myFormMainContentTablePanel1.Name = "myFormMainContentTablePanel1";
            myFormMainContentTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)});
            myFormMainContentTablePanel1.Size = new System.Drawing.Size(534, 281);
            myFormMainContentTablePanel1.TabIndex = 0;
            // 
            // MainShopTextEditSingleLineForm
            // 
            AcceptButton = CmdOK;
            Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(7f, 17f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = CmdCancel;
            ClientSize = new System.Drawing.Size(534, 142);
            Controls.Add(myFormMainContentTablePanel1);
            Controls.Add(formBottomPanel1);
            Controls.Add(formTopHorizontalLine);
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(536, 340);
            Name = "MainShopTextEditSingleLineForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Text";
            FormClosing += MainShopTextEditSingleLineForm_FormClosing;
            Load += MainShopTextEditSingleLineForm_Load;
            ((System.ComponentModel.ISupportInitialize)(textTextBox.Properties)).EndInit();
            formBottomPanel1.ResumeLayout(false);
            formBottomPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(tablePanel1)).EndInit();
            tablePanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(myFormMainContentTablePanel1)).EndInit();
            myFormMainContentTablePanel1.ResumeLayout(false);
            myFormMainContentTablePanel1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
		}

		#endregion
	}
}
