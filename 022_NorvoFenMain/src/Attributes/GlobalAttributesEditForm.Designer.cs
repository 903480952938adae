using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Layout;
using DevExpress.XtraEditors;
using Zeta.VoyagerLibrary.Core.WinForms.Persistance;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.Main.AppHost;

namespace NorvoFen.Main.Attributes;

public class GlobalAttributesEditForm : DevExpressXtraFormBase
{
	private IContainer components;

	private MySimpleButton buttonCancel;

	private AttributesEditUserControl attributesEditUserControlNew1;

	private FormBottomPanel formBottomPanel1;

	private FormTopHorizontalLine formTopHorizontalLine;

	private MyFooterTablePanel tablePanel1;

	public GlobalAttributesEditForm()
	{
		InitializeComponent();
		if (!DesignModeHelper.IsDesignMode)
		{
			attributesEditUserControlNew1.Initialize(null);
		}
	}

	private void GlobalAttributesEditFormNew_Load(object? sender, EventArgs e)
	{
		if (!DesignModeHelper.IsDesignMode)
		{
			WinFormsPersistanceHelper.RestoreState(MainHost.Instance.ApplicationLifetimeStorage, this);
			CenterToParent();
			SimpleButton simpleButton = attributesEditUserControlNew1.ExtractActionsButtonForParentUse();
			tablePanel1.SetRow(simpleButton, 0);
			tablePanel1.SetColumn(simpleButton, 0);
			tablePanel1.Controls.Add(simpleButton);
		}
	}

	private void GlobalAttributesEditFormNew_FormClosing(object sender, FormClosingEventArgs e)
	{
		WinFormsPersistanceHelper.SaveState(MainHost.Instance.ApplicationLifetimeStorage, this);
		WantGotoPageID = attributesEditUserControlNew1.WantGotoPageID;
	}

	public int WantGotoPageID { get; private set; }

	private void GlobalAttributesEditForm_Shown(object? sender, EventArgs e)
	{
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.attributesEditUserControlNew1 = new NorvoFen.Main.Attributes.AttributesEditUserControl();
		this.buttonCancel = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
		this.formBottomPanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel();
		this.tablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel();
		this.formTopHorizontalLine = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine();
		this.formBottomPanel1.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
		this.tablePanel1.SuspendLayout();
		this.SuspendLayout();
		// 
		// attributesEditUserControlNew1
		// 
		this.attributesEditUserControlNew1.Appearance.BackColor = System.Drawing.Color.Transparent;
		this.attributesEditUserControlNew1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
		this.attributesEditUserControlNew1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
		this.attributesEditUserControlNew1.Appearance.Options.UseBackColor = true;
		this.attributesEditUserControlNew1.Appearance.Options.UseFont = true;
		this.attributesEditUserControlNew1.Appearance.Options.UseForeColor = true;
		this.attributesEditUserControlNew1.AutoScrollPositionX = 0;
		this.attributesEditUserControlNew1.AutoScrollPositionY = 0;
		this.attributesEditUserControlNew1.Dock = System.Windows.Forms.DockStyle.Fill;
		this.attributesEditUserControlNew1.Location = new System.Drawing.Point(0, 1);
		this.attributesEditUserControlNew1.Margin = new System.Windows.Forms.Padding(0);
		this.attributesEditUserControlNew1.Name = "attributesEditUserControlNew1";
		this.attributesEditUserControlNew1.Padding = new System.Windows.Forms.Padding(16, 16, 16, 16);
		this.attributesEditUserControlNew1.Size = new System.Drawing.Size(614, 546);
		this.attributesEditUserControlNew1.TabIndex = 0;
		// 
		// buttonCancel
		// 
		this.buttonCancel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
		this.buttonCancel.Appearance.Options.UseFont = true;
		this.buttonCancel.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
		this.buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
		this.tablePanel1.SetColumn(this.buttonCancel, 3);
		this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.buttonCancel.Dock = System.Windows.Forms.DockStyle.Fill;
		this.buttonCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
		this.buttonCancel.InternalCaptionOffset = new System.Drawing.Point(0, 0);
		this.buttonCancel.InternalImageOffset = new System.Drawing.Point(0, 0);
		this.buttonCancel.Location = new System.Drawing.Point(491, 0);
		this.buttonCancel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
		this.buttonCancel.Name = "buttonCancel";
		this.tablePanel1.SetRow(this.buttonCancel, 0);
		this.buttonCancel.Size = new System.Drawing.Size(93, 26);
		this.buttonCancel.TabIndex = 1;
		this.buttonCancel.Text = "SCHLIESSEN";
		this.buttonCancel.WantDrawFocusRectangle = true;
		// 
		// formBottomPanel1
		// 
		this.formBottomPanel1.Controls.Add(this.tablePanel1);
		this.formBottomPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
		this.formBottomPanel1.Location = new System.Drawing.Point(0, 547);
		this.formBottomPanel1.Name = "formBottomPanel1";
		this.formBottomPanel1.Size = new System.Drawing.Size(614, 44);
		this.formBottomPanel1.TabIndex = 11;
		// 
		// tablePanel1
		// 
		this.tablePanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
		this.tablePanel1.Appearance.Options.UseBackColor = true;
		this.tablePanel1.AutoSize = false;
		this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98F),
            new TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98F),
            new TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F)});
		this.tablePanel1.Controls.Add(this.buttonCancel);
		this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tablePanel1.Location = new System.Drawing.Point(15, 9);
		this.tablePanel1.Name = "tablePanel1";
		this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
		this.tablePanel1.Size = new System.Drawing.Size(584, 26);
		this.tablePanel1.TabIndex = 5;
		// 
		// formTopHorizontalLine
		// 
		this.formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
		this.formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
		this.formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
		this.formTopHorizontalLine.Name = "formTopHorizontalLine";
		this.formTopHorizontalLine.Size = new System.Drawing.Size(614, 1);
		this.formTopHorizontalLine.TabIndex = 12;
		// 
		// GlobalAttributesEditForm
		// 
		this.AcceptButton = this.buttonCancel;
		this.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
		this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
		this.Appearance.Options.UseBackColor = true;
		this.Appearance.Options.UseFont = true;
		this.Appearance.Options.UseForeColor = true;
		this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.CancelButton = this.buttonCancel;
		this.ClientSize = new System.Drawing.Size(614, 591);
		this.Controls.Add(this.attributesEditUserControlNew1);
		this.Controls.Add(this.formBottomPanel1);
		this.Controls.Add(this.formTopHorizontalLine);
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.MinimumSize = new System.Drawing.Size(600, 600);
		this.Name = "GlobalAttributesEditForm";
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "Globale Attribute";
		this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GlobalAttributesEditFormNew_FormClosing);
		this.Load += new System.EventHandler(this.GlobalAttributesEditFormNew_Load);
		this.Shown += new System.EventHandler(this.GlobalAttributesEditForm_Shown);
		this.formBottomPanel1.ResumeLayout(false);
		this.formBottomPanel1.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
		this.tablePanel1.ResumeLayout(false);
		this.ResumeLayout(false);

	}
}
