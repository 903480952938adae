using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;

namespace NorvoFen.Main.Tools.Licensing {

	partial class LicenseLimitExeededMessageBoxForm {
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private FormBottomPanel formBottomPanel1;
		private MySimpleButton buttonClose;
		private MyLargeLabelControl myLargeLabelControl2;
		private MySimpleButton buttonUpgrade;
		private FormTopHorizontalLine formTopHorizontalLine;
		private MyFooterTablePanel tablePanel1;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing ) {
			if ( disposing && ( components != null ) ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			formBottomPanel1 = new FormBottomPanel();
			buttonUpgrade = new MySimpleButton();
			buttonClose = new MySimpleButton();
			myLargeLabelControl2 = new MyLargeLabelControl();
			formTopHorizontalLine = new FormTopHorizontalLine();
			tablePanel1 = new MyFooterTablePanel();
			formBottomPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)tablePanel1).BeginInit();
			tablePanel1.SuspendLayout();
			SuspendLayout();
			// 
			// formBottomPanel1
			// 
			formBottomPanel1.Controls.Add( tablePanel1 );
			formBottomPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			formBottomPanel1.Font = new System.Drawing.Font( "Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point );
			formBottomPanel1.Location = new System.Drawing.Point( 0, 93 );
			formBottomPanel1.Name = "formBottomPanel1";
			formBottomPanel1.Size = new System.Drawing.Size( 470, 44 );
			formBottomPanel1.TabIndex = 1;
			// 
			// buttonUpgrade
			// 
			buttonUpgrade.Appearance.Font = new System.Drawing.Font( "Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point );
			buttonUpgrade.Appearance.Options.UseFont = true;
			buttonUpgrade.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb( 185, 185, 185 );
			buttonUpgrade.AppearanceDisabled.Options.UseForeColor = true;
			tablePanel1.SetColumn( buttonUpgrade, 1 );
			buttonUpgrade.DialogResult = System.Windows.Forms.DialogResult.OK;
			buttonUpgrade.Dock = System.Windows.Forms.DockStyle.Fill;
			buttonUpgrade.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			buttonUpgrade.InternalCaptionOffset = new System.Drawing.Point( 0, 0 );
			buttonUpgrade.InternalImageOffset = new System.Drawing.Point( 0, 0 );
			buttonUpgrade.Location = new System.Drawing.Point( 129, 0 );
			buttonUpgrade.Margin = new System.Windows.Forms.Padding( 0, 0, 5, 0 );
			buttonUpgrade.Name = "buttonUpgrade";
			tablePanel1.SetRow( buttonUpgrade, 0 );
			buttonUpgrade.Size = new System.Drawing.Size( 203, 26 );
			buttonUpgrade.TabIndex = 0;
			buttonUpgrade.Text = "MEINE LIZENZ JETZT UPGRADEN";
			buttonUpgrade.WantDrawFocusRectangle = true;
			buttonUpgrade.Click += buttonUpgrade_Click;
			// 
			// buttonClose
			// 
			buttonClose.Appearance.Font = new System.Drawing.Font( "Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point );
			buttonClose.Appearance.Options.UseFont = true;
			buttonClose.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb( 185, 185, 185 );
			buttonClose.AppearanceDisabled.Options.UseForeColor = true;
			tablePanel1.SetColumn( buttonClose, 2 );
			buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			buttonClose.Dock = System.Windows.Forms.DockStyle.Fill;
			buttonClose.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			buttonClose.InternalCaptionOffset = new System.Drawing.Point( 0, 0 );
			buttonClose.InternalImageOffset = new System.Drawing.Point( 0, 0 );
			buttonClose.Location = new System.Drawing.Point( 337, 0 );
			buttonClose.Margin = new System.Windows.Forms.Padding( 0 );
			buttonClose.Name = "buttonClose";
			tablePanel1.SetRow( buttonClose, 0 );
			buttonClose.Size = new System.Drawing.Size( 103, 26 );
			buttonClose.TabIndex = 1;
			buttonClose.Text = "JETZT NICHT";
			buttonClose.WantDrawFocusRectangle = true;
			// 
			// myLargeLabelControl2
			// 
			myLargeLabelControl2.Appearance.Font = new System.Drawing.Font( "Segoe UI", 15F );
			myLargeLabelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb( 54, 59, 67 );
			myLargeLabelControl2.Appearance.Options.UseFont = true;
			myLargeLabelControl2.Appearance.Options.UseForeColor = true;
			myLargeLabelControl2.Appearance.Options.UseTextOptions = true;
			myLargeLabelControl2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			myLargeLabelControl2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			myLargeLabelControl2.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			myLargeLabelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			myLargeLabelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
			myLargeLabelControl2.IsGrayed = false;
			myLargeLabelControl2.Location = new System.Drawing.Point( 0, 1 );
			myLargeLabelControl2.Name = "myLargeLabelControl2";
			myLargeLabelControl2.Size = new System.Drawing.Size( 470, 92 );
			myLargeLabelControl2.TabIndex = 0;
			myLargeLabelControl2.Text = "Maximale Anzahl von {0} {1} erreicht";
			// 
			// formTopHorizontalLine
			// 
			formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
			formTopHorizontalLine.Font = new System.Drawing.Font( "Segoe UI Semibold", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point );
			formTopHorizontalLine.Location = new System.Drawing.Point( 0, 0 );
			formTopHorizontalLine.Name = "formTopHorizontalLine";
			formTopHorizontalLine.Size = new System.Drawing.Size( 470, 1 );
			formTopHorizontalLine.TabIndex = 3;
			// 
			// tablePanel1
			// 
			tablePanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
			tablePanel1.Appearance.Options.UseBackColor = true;
			tablePanel1.AutoSize = false;
			tablePanel1.Columns.AddRange( new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn( DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F ), new DevExpress.Utils.Layout.TablePanelColumn( DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 208F ), new DevExpress.Utils.Layout.TablePanelColumn( DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 103F ) } );
			tablePanel1.Controls.Add( buttonClose );
			tablePanel1.Controls.Add( buttonUpgrade );
			tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			tablePanel1.Location = new System.Drawing.Point( 15, 9 );
			tablePanel1.Name = "tablePanel1";
			tablePanel1.Rows.AddRange( new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow( DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F ), new DevExpress.Utils.Layout.TablePanelRow( DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F ) } );
			tablePanel1.Size = new System.Drawing.Size( 440, 26 );
			tablePanel1.TabIndex = 0;
			// 
			// LicenseLimitExeededMessageBoxForm
			// 
			this.Appearance.BackColor = System.Drawing.Color.FromArgb( 250, 250, 250 );
			this.Appearance.ForeColor = System.Drawing.Color.FromArgb( 54, 59, 67 );
			this.Appearance.Options.UseBackColor = true;
			this.Appearance.Options.UseFont = true;
			this.Appearance.Options.UseForeColor = true;
			AutoScaleDimensions = new System.Drawing.SizeF( 7F, 17F );
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size( 470, 137 );
			Controls.Add( myLargeLabelControl2 );
			Controls.Add( formBottomPanel1 );
			Controls.Add( formTopHorizontalLine );
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "LicenseLimitExeededMessageBoxForm";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = "Information";
			formBottomPanel1.ResumeLayout( false );
			formBottomPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)tablePanel1).EndInit();
			tablePanel1.ResumeLayout( false );
			ResumeLayout( false );
		}

		#endregion
	}
}
