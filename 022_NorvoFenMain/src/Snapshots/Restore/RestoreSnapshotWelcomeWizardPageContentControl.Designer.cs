namespace NorvoFen.Main.Snapshots.Restore
{
	partial class RestoreSnapshotWelcomeWizardPageContentControl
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

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			newNameTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
			myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
			NewFolderNameLabel = new ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
			((System.ComponentModel.ISupportInitialize)newNameTextBox).BeginInit();
			((System.ComponentModel.ISupportInitialize)newNameTextBox.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).BeginInit();
			myNormalTablePanel1.SuspendLayout();
			SuspendLayout();
			// 
			// newNameTextBox
			// 
			((DevExpress.Utils.Layout.TablePanel)myNormalTablePanel1).SetColumn(newNameTextBox, 0);
			newNameTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			newNameTextBox.Location = new System.Drawing.Point(0, 24);
			newNameTextBox.Margin = new System.Windows.Forms.Padding(0);
			newNameTextBox.Name = "newNameTextBox";
			newNameTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			newNameTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
			newNameTextBox.Properties.Appearance.Options.UseFont = true;
			newNameTextBox.Properties.Appearance.Options.UseForeColor = true;
			newNameTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
			newNameTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
			newNameTextBox.Properties.AutoHeight = false;
			newNameTextBox.Properties.NullValuePrompt = null;
			newNameTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.OnControlDisabled | DevExpress.XtraEditors.ShowNullValuePromptOptions.OnControlEmpty | DevExpress.XtraEditors.ShowNullValuePromptOptions.OnFocus;
			((DevExpress.Utils.Layout.TablePanel)myNormalTablePanel1).SetRow(newNameTextBox, 1);
			newNameTextBox.Size = new System.Drawing.Size(285, 30);
			newNameTextBox.TabIndex = 1;
			newNameTextBox.EditValueChanged += newNameTextBox_EditValueChanged;
			// 
			// myNormalTablePanel1
			// 
			myNormalTablePanel1.AutoSize = false;
			myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
			myNormalTablePanel1.Controls.Add(NewFolderNameLabel);
			myNormalTablePanel1.Controls.Add(newNameTextBox);
			myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Top;
			myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
			myNormalTablePanel1.Name = "myNormalTablePanel1";
			myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
			myNormalTablePanel1.Size = new System.Drawing.Size(285, 71);
			myNormalTablePanel1.TabIndex = 0;
			// 
			// NewFolderNameLabel
			// 
			NewFolderNameLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			NewFolderNameLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
			NewFolderNameLabel.Appearance.Options.UseFont = true;
			NewFolderNameLabel.Appearance.Options.UseForeColor = true;
			((DevExpress.Utils.Layout.TablePanel)myNormalTablePanel1).SetColumn(NewFolderNameLabel, 0);
			NewFolderNameLabel.IsGrayed = false;
			NewFolderNameLabel.Location = new System.Drawing.Point(0, 0);
			NewFolderNameLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 7);
			NewFolderNameLabel.Name = "NewFolderNameLabel";
			((DevExpress.Utils.Layout.TablePanel)myNormalTablePanel1).SetRow(NewFolderNameLabel, 0);
			NewFolderNameLabel.Size = new System.Drawing.Size(210, 17);
			NewFolderNameLabel.TabIndex = 0;
			NewFolderNameLabel.Text = "Als Website-Name wiederherstellen:";
			// 
			// RestoreSnapshotWelcomeWizardPageContentControl
			// 
			Appearance.BackColor = System.Drawing.Color.Transparent;
			Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
			Appearance.Options.UseBackColor = true;
			Appearance.Options.UseFont = true;
			Appearance.Options.UseForeColor = true;
			AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Controls.Add(myNormalTablePanel1);
			Name = "RestoreSnapshotWelcomeWizardPageContentControl";
			Size = new System.Drawing.Size(285, 71);
			((System.ComponentModel.ISupportInitialize)newNameTextBox.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)newNameTextBox).EndInit();
			((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).EndInit();
			myNormalTablePanel1.ResumeLayout(false);
			myNormalTablePanel1.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}

		#endregion

		private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit newNameTextBox;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
		private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl NewFolderNameLabel;
	}
}
