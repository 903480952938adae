using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.UserGroupSelect
{
	partial class UserGroupSelectForm
	{
		private IContainer components = null;

		private MySimpleButton buttonNoUserGroup;
		private MySimpleButton buttonOK;
		private MySimpleButton buttonCancel;
		private MyListBoxControl groupsListBox;
		private FormBottomPanel formBottomPanel1;
		private FormTopHorizontalLine formTopHorizontalLine;
		private MyFooterTablePanel tablePanel1;
		private MyFormMainContentTablePanel myFormMainContentTablePanel1;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.buttonNoUserGroup = new MySimpleButton();
			this.buttonOK = new MySimpleButton();
			this.buttonCancel = new MySimpleButton();
			this.groupsListBox = new MyListBoxControl();
			this.formBottomPanel1 = new FormBottomPanel();
			this.formTopHorizontalLine = new FormTopHorizontalLine();
			this.tablePanel1 = new MyFooterTablePanel();
			this.myFormMainContentTablePanel1 = new MyFormMainContentTablePanel();
			((System.ComponentModel.ISupportInitialize)(this.groupsListBox)).BeginInit();
			this.formBottomPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
			this.tablePanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.myFormMainContentTablePanel1)).BeginInit();
			this.myFormMainContentTablePanel1.SuspendLayout();
			this.SuspendLayout();

			// 
			// buttonNoUserGroup
			// 
			this.buttonNoUserGroup.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.0F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
			this.buttonNoUserGroup.Appearance.Options.UseFont = true;
			this.buttonNoUserGroup.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
			this.buttonNoUserGroup.AppearanceDisabled.Options.UseForeColor = true;
			this.tablePanel1.SetColumn(this.buttonNoUserGroup, 1);
			this.buttonNoUserGroup.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonNoUserGroup.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
			this.buttonNoUserGroup.InternalCaptionOffset = new System.Drawing.Point(0, 0);
			this.buttonNoUserGroup.InternalImageOffset = new System.Drawing.Point(0, 0);
			this.buttonNoUserGroup.Location = new System.Drawing.Point(15, 0);
			this.buttonNoUserGroup.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
			this.buttonNoUserGroup.Name = "buttonNoUserGroup";
			this.tablePanel1.SetRow(this.buttonNoUserGroup, 0);
			this.buttonNoUserGroup.Size = new System.Drawing.Size(108, 26);
			this.buttonNoUserGroup.TabIndex = 1;
			this.buttonNoUserGroup.Text = "&KEINE GRUPPE";
			this.buttonNoUserGroup.WantDrawFocusRectangle = true;
			this.buttonNoUserGroup.Click += new System.EventHandler(this.buttonNoUserGroup_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.0F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
			this.buttonOK.Appearance.Options.UseFont = true;
			this.buttonOK.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
			this.buttonOK.AppearanceDisabled.Options.UseForeColor = true;
			this.tablePanel1.SetColumn(this.buttonOK, 2);
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
			this.buttonOK.InternalCaptionOffset = new System.Drawing.Point(0, 0);
			this.buttonOK.InternalImageOffset = new System.Drawing.Point(0, 0);
			this.buttonOK.Location = new System.Drawing.Point(128, 0);
			this.buttonOK.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
			this.buttonOK.Name = "buttonOK";
			this.tablePanel1.SetRow(this.buttonOK, 0);
			this.buttonOK.Size = new System.Drawing.Size(93, 26);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Text = "OK";
			this.buttonOK.WantDrawFocusRectangle = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.0F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
			this.buttonCancel.Appearance.Options.UseFont = true;
			this.buttonCancel.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
			this.buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
			this.tablePanel1.SetColumn(this.buttonCancel, 3);
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
			this.buttonCancel.InternalCaptionOffset = new System.Drawing.Point(0, 0);
			this.buttonCancel.InternalImageOffset = new System.Drawing.Point(0, 0);
			this.buttonCancel.Location = new System.Drawing.Point(226, 0);
			this.buttonCancel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
			this.buttonCancel.Name = "buttonCancel";
			this.tablePanel1.SetRow(this.buttonCancel, 0);
			this.buttonCancel.Size = new System.Drawing.Size(93, 26);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "ABBRECHEN";
			this.buttonCancel.WantDrawFocusRectangle = true;
			// 
			// groupsListBox
			// 
			this.groupsListBox.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.groupsListBox.Appearance.Options.UseFont = true;
			this.myFormMainContentTablePanel1.SetColumn(this.groupsListBox, 0);
			this.groupsListBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupsListBox.Location = new System.Drawing.Point(16, 16);
			this.groupsListBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
			this.groupsListBox.Name = "groupsListBox";
			this.myFormMainContentTablePanel1.SetRow(this.groupsListBox, 0);
			this.groupsListBox.Size = new System.Drawing.Size(317, 242);
			this.groupsListBox.TabIndex = 0;
			this.groupsListBox.WantDisabledBorder = false;
			this.groupsListBox.SelectedIndexChanged += new System.EventHandler(this.userGroupsListView_SelectedIndexChanged);
			this.groupsListBox.DoubleClick += new System.EventHandler(this.userGroupsListView_DoubleClick);

			// 
			// formBottomPanel1
			// 
			this.formBottomPanel1.Controls.Add(this.tablePanel1);
			this.formBottomPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.formBottomPanel1.Location = new System.Drawing.Point(0, 275);
			this.formBottomPanel1.Name = "formBottomPanel1";
			this.formBottomPanel1.Size = new System.Drawing.Size(349, 44);
			this.formBottomPanel1.TabIndex = 6;
			// 
			// formTopHorizontalLine
			// 
			this.formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
			this.formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
			this.formTopHorizontalLine.Name = "formTopHorizontalLine";
			this.formTopHorizontalLine.Size = new System.Drawing.Size(349, 1);
			this.formTopHorizontalLine.TabIndex = 7;
			// 
			// tablePanel1
			// 
			this.tablePanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.tablePanel1.Appearance.Options.UseBackColor = true;
			this.tablePanel1.AutoSize = false;
			this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 113F),
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98F),
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F)});
			this.tablePanel1.Controls.Add(this.buttonNoUserGroup);
			this.tablePanel1.Controls.Add(this.buttonCancel);
			this.tablePanel1.Controls.Add(this.buttonOK);
			this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tablePanel1.Location = new System.Drawing.Point(15, 9);
			this.tablePanel1.Name = "tablePanel1";
			this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
			this.tablePanel1.Size = new System.Drawing.Size(319, 26);
			this.tablePanel1.TabIndex = 5;
			// 
			// myFormMainContentTablePanel1
			// 
			this.myFormMainContentTablePanel1.AutoSize = true;
			this.myFormMainContentTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
			this.myFormMainContentTablePanel1.Controls.Add(this.groupsListBox);
			this.myFormMainContentTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myFormMainContentTablePanel1.Location = new System.Drawing.Point(0, 1);
			this.myFormMainContentTablePanel1.Name = "myFormMainContentTablePanel1";
			this.myFormMainContentTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
			this.myFormMainContentTablePanel1.Size = new System.Drawing.Size(349, 274);
			this.myFormMainContentTablePanel1.TabIndex = 0;
			// 
			// UserGroupSelectForm
			// 
			this.AcceptButton = this.buttonOK;
			this.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
			this.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
			this.Appearance.Options.UseBackColor = true;
			this.Appearance.Options.UseFont = true;
			this.Appearance.Options.UseForeColor = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(349, 319);
			this.Controls.Add(this.myFormMainContentTablePanel1);
			this.Controls.Add(this.formBottomPanel1);
			this.Controls.Add(this.formTopHorizontalLine);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UserGroupSelectForm";
			this.MinimumSize = new System.Drawing.Size(320, 320);
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Benutzergruppe auswählen";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UserGroupSelectForm_FormClosing);
			this.Load += new System.EventHandler(this.UserGroupSelectForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.groupsListBox)).EndInit();
			this.formBottomPanel1.ResumeLayout(false);
			this.formBottomPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
			this.tablePanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.myFormMainContentTablePanel1)).EndInit();
			this.myFormMainContentTablePanel1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
