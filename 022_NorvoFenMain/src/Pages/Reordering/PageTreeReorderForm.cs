/*
 * Modal dialog that hosts a page-tree reordering control and reports whether that control changed
 * anything. A caller creates the dialog, passes the selected page id through Initialize, shows it,
 * and then reads WasSomethingModified. The single footer button is both the accept and the cancel
 * button and closes with DialogResult.Cancel, so only the flag reports changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NorvoFen.Main.Pages.Reordering
{
	public sealed class PageTreeReorderForm : NorvoFen.ExtendedControls.Core.Skinning.CustomForm.DevExpressXtraFormBase
	{
		private System.ComponentModel.IContainer? components;

		private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel formBottomPanel1;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel tablePanel1;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonCancel;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine formTopHorizontalLine;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFormMainContentTablePanel myFormMainContentTablePanel2;
		private NorvoFen.Main.Pages.Reordering.PageTreeReorderContentControl contentControl;

		public PageTreeReorderForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Forwards the id to the content control that InitializeComponent creates.
		/// </summary>
		public void Initialize(int selectedPageId)
		{
			contentControl.Initialize(selectedPageId);
		}

		private void PageTreeReorderForm_Load(object sender, EventArgs e)
		{
			NorvoFen.Main.Tools.ProducerFormHelper.MakeSomewhatSmallerThanMainForm(this, 0.25, 0.85);
		}

		private void PageTreeReorderForm_FormClosing(object sender, FormClosingEventArgs e)
		{
		}

		/// <summary>
		/// Yields false when the content control is null.
		/// </summary>
		public bool WasSomethingModified => contentControl?.WasSomethingModified ?? false;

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
			this.formBottomPanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel();
			this.tablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel();
			this.buttonCancel = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
			this.formTopHorizontalLine = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine();
			this.myFormMainContentTablePanel2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFormMainContentTablePanel();
			this.contentControl = new NorvoFen.Main.Pages.Reordering.PageTreeReorderContentControl();

			this.formBottomPanel1.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
			this.tablePanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.myFormMainContentTablePanel2)).BeginInit();
			this.myFormMainContentTablePanel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// formBottomPanel1
			// 
			this.formBottomPanel1.Controls.Add(this.tablePanel1);
			this.formBottomPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 13F);
			this.formBottomPanel1.Location = new Point(0, 444);
			this.formBottomPanel1.Margin = new System.Windows.Forms.Padding(0);
			this.formBottomPanel1.Name = "formBottomPanel1";
			this.formBottomPanel1.Size = new Size(498, 44);
			this.formBottomPanel1.TabIndex = 2;
			// 
			// tablePanel1
			// 
			this.tablePanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.tablePanel1.Appearance.Options.UseBackColor = true;
			this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F)});
			this.tablePanel1.Controls.Add(this.buttonCancel);
			this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tablePanel1.Location = new Point(15, 9);
			this.tablePanel1.Name = "tablePanel1";
			this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
			this.tablePanel1.Size = new Size(468, 26);
			this.tablePanel1.TabIndex = 0;
			// 
			// buttonCancel
			// 
			this.buttonCancel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
			this.buttonCancel.Appearance.Options.UseFont = true;
			this.buttonCancel.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
			this.buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
			this.tablePanel1.SetColumn(this.buttonCancel, 1);
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Dock = DockStyle.Fill;
			this.buttonCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
			this.buttonCancel.ImeMode = ImeMode.NoControl;
			this.buttonCancel.InternalCaptionOffset = new Point(0, 0);
			this.buttonCancel.InternalImageOffset = new Point(0,0);
			this.buttonCancel.Location = new Point(375, 0);
			this.buttonCancel.Margin = new Padding(0);
			this.buttonCancel.Name = "buttonCancel";
			this.tablePanel1.SetRow(this.buttonCancel, 0);
			this.buttonCancel.Size = new Size(93, 26);
			this.buttonCancel.TabIndex = 0;
			this.buttonCancel.Text = "SCHLIESSEN";
			this.buttonCancel.WantDrawFocusRectangle = true;
			// 
			// formTopHorizontalLine
			// 
			this.formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
			this.formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F);
			this.formTopHorizontalLine.Location = new Point(0, 0);
			this.formTopHorizontalLine.Name = "formTopHorizontalLine";
			this.formTopHorizontalLine.Size = new Size(498, 1);
			this.formTopHorizontalLine.TabIndex = 0;
			// 
			// myFormMainContentTablePanel2
			// 
			this.myFormMainContentTablePanel2.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
			this.myFormMainContentTablePanel2.Controls.Add(this.contentControl);
			this.myFormMainContentTablePanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myFormMainContentTablePanel2.Location = new Point(0, 1);
			this.myFormMainContentTablePanel2.Name = "myFormMainContentTablePanel2";
			this.myFormMainContentTablePanel2.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
			this.myFormMainContentTablePanel2.Size = new Size(498, 443);
			this.myFormMainContentTablePanel2.TabIndex = 1;
			// 
			// contentControl
			// 
			this.contentControl.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
			this.contentControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.contentControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
			this.contentControl.Appearance.Options.UseBackColor = true;
			this.contentControl.Appearance.Options.UseFont = true;
			this.contentControl.Appearance.Options.UseForeColor = true;
			this.contentControl.AutoScrollPositionX = 0;
			this.contentControl.AutoScrollPositionY = 0;
			this.myFormMainContentTablePanel2.SetColumn(this.contentControl, 0);
			this.contentControl.Dock = DockStyle.Fill;
			this.contentControl.Location = new Point(16, 16);
			this.contentControl.Margin = new Padding(0);
			this.contentControl.Name = "contentControl";
			this.myFormMainContentTablePanel2.SetRow(this.contentControl, 0);
			this.contentControl.Size = new Size(466, 411);
			this.contentControl.TabIndex = 0;
			// 
			// PageTreeReorderForm
			// 
			this.AcceptButton = this.buttonCancel;
			this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
			this.Appearance.Options.UseFont = true;
			this.Appearance.Options.UseForeColor = true;
			this.AutoScaleDimensions = new SizeF(7F, 17F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new Size(498, 488);
			this.Controls.Add(this.myFormMainContentTablePanel2);
			this.Controls.Add(this.formBottomPanel1);
			this.Controls.Add(this.formTopHorizontalLine);
			this.IconOptions.ShowIcon = false;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new Size(500, 520);
			this.Name = "PageTreeReorderForm";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Seiten organisieren";
			this.FormClosing += new FormClosingEventHandler(PageTreeReorderForm_FormClosing);
			this.Load += new EventHandler(PageTreeReorderForm_Load);
			this.formBottomPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
			this.tablePanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.myFormMainContentTablePanel2)).EndInit();
			this.myFormMainContentTablePanel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
