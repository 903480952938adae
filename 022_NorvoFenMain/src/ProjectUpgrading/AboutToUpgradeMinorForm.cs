/*
 * Asks the user to confirm converting a project before an upgrade, and returns their choice
 * together with whether validation errors should be ignored. DoShowDialog is the entry point: it
 * either auto-confirms from an app setting or creates the form, calls Initialize, and shows it
 * modally. Initialize shrinks the form so the hidden checkbox takes no space. While the dialog is
 * open, keyTimer shows the checkbox and grows the form while only Ctrl is held, and hides it again
 * otherwise. The height change, _delta, is fixed in the constructor.
 */
using System;
using System.Configuration;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.Main.Tools.Splash;

namespace NorvoFen.Main.ProjectUpgrading
{
	public class AboutToUpgradeMinorForm : ExtendedControls.Core.Skinning.CustomForm.DevExpressXtraFormBase
	{
		private ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel formBottomPanel1;
		private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelForName;
		private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelBoldControl ProjectNameLabel;
		private ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonCancel;
		private ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonOK;
		private ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit errorTolerantUpgradingForManufacturerCheckBox;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer keyTimer;
		/// <summary>
		/// Height the form gains or loses with the checkbox; from the designer positions it is
		/// (78+17) - (47+17) = 31, and it stays 0 in design mode.
		/// </summary>
		private readonly int _delta;
		/// <summary>
		/// True while the checkbox is shown and the form is grown, so each grow or shrink happens
		/// once per change.
		/// </summary>
		private bool _wantShowCheck;
		private ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine formTopHorizontalLine;
		private ExtendedControls.Core.Skinning.CustomPanel.MyFormMainContentTablePanel myFormMainContentTablePanel1;
		private ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel tablePanel1;

		public AboutToUpgradeMinorForm()
		{
			InitializeComponent();

			if (!DesignModeHelper.IsDesignMode)
				_delta = errorTolerantUpgradingForManufacturerCheckBox.Bottom -
				         ProjectNameLabel.Bottom;
		}

		private void Initialize(string projectName)
		{
			ProjectNameLabel.Text = projectName ?? string.Empty;
			ProjectNameLabel.ToolTip = projectName;

			// The checkbox starts invisible, so this call only removes _delta from the height; it
			// must run exactly once before the form is shown.
			forceHidden();
		}

		private void AboutToUpgradeMinorForm_Load(object sender, EventArgs e)
		{
			CenterToParent();
			SplashScreenController.HideSplashScreen();
		}

		public static DialogResult DoShowDialog(IWin32Window owner, string projectName,
		                                        out bool errorTolerantUpgradingForManufacturer)
		{
			// When the setting is true, no dialog appears and the ignore-errors flag is always
			// false.
			if (ConvertHelper.ToBoolean(ConfigurationManager.AppSettings["autoConfirmUpgradeProject"]))
			{
				errorTolerantUpgradingForManufacturer = false;
				return DialogResult.OK;
			}

			using (var frm = new AboutToUpgradeMinorForm())
			{
				frm.Initialize(projectName);

				var dr = frm.ShowDialog(owner);

				// Read before the form is disposed; a box ticked while Ctrl was held is still
				// reported after it hides again.
				errorTolerantUpgradingForManufacturer = frm.errorTolerantUpgradingForManufacturerCheckBox.Checked;
				return dr;
			}
		}

		private void AboutToUpgradeMinorForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			PersistanceHelper.SaveValue("errorTolerantUpgradingForManufacturerCheckBox.Checked",
			                            this.errorTolerantUpgradingForManufacturerCheckBox.Checked);
		}

		private void keyTimer_Tick(object sender, EventArgs e)
		{
			// Ctrl must be the only modifier held, and the window must be in the foreground.
			if (ModifierKeys == Keys.Control && IsForegroundWindow)
			{
				ensureCheckShown();
				return;
			}

			ensureCheckHidden();
		}

		private void ensureCheckShown()
		{
			if (_wantShowCheck)
				return;

			_wantShowCheck = true;
			errorTolerantUpgradingForManufacturerCheckBox.Visible = true;
			Height += _delta;
		}

		private void ensureCheckHidden()
		{
			if (_wantShowCheck == false)
				return;

			_wantShowCheck = false;
			forceHidden();
		}

		/// <summary>
		/// Does not check _wantShowCheck, so it may only run when the height still includes _delta.
		/// </summary>
		private void forceHidden()
		{
			errorTolerantUpgradingForManufacturerCheckBox.Visible = false;
			Height -= _delta;
		}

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
			components = new System.ComponentModel.Container();
			formBottomPanel1 = new ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel();
			tablePanel1 = new ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel();
			buttonOK = new ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
			buttonCancel = new ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
			errorTolerantUpgradingForManufacturerCheckBox = new ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
			ProjectNameLabel = new ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelBoldControl();
			labelForName = new ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
			keyTimer = new System.Windows.Forms.Timer(components);
			formTopHorizontalLine = new ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine();
			myFormMainContentTablePanel1 = new ExtendedControls.Core.Skinning.CustomPanel.MyFormMainContentTablePanel();
			formBottomPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(tablePanel1)).BeginInit();
			tablePanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(errorTolerantUpgradingForManufacturerCheckBox.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(myFormMainContentTablePanel1)).BeginInit();
			myFormMainContentTablePanel1.SuspendLayout();
			SuspendLayout();
			// 
			// formBottomPanel1
			// 
			formBottomPanel1.Controls.Add(tablePanel1);
			formBottomPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 13F);
			formBottomPanel1.Location = new System.Drawing.Point(0, 116);
			formBottomPanel1.Name = "formBottomPanel1";
			formBottomPanel1.Size = new System.Drawing.Size(372, 44);
			formBottomPanel1.TabIndex = 0;
			// 
			// tablePanel1
			// 
			tablePanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
			tablePanel1.Appearance.Options.UseBackColor = true;
			tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 198F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F) });
			tablePanel1.Controls.Add(buttonOK);
			tablePanel1.Controls.Add(buttonCancel);
			tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			tablePanel1.Location = new System.Drawing.Point(15, 9);
			tablePanel1.Name = "tablePanel1";
			tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
			tablePanel1.Size = new System.Drawing.Size(342, 26);
			tablePanel1.TabIndex = 0;
			// 
			// buttonOK
			// 
			buttonOK.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
			buttonOK.Appearance.Options.UseFont = true;
			buttonOK.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
			buttonOK.AppearanceDisabled.Options.UseForeColor = true;
			tablePanel1.SetColumn(buttonOK, 1);
			buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			buttonOK.Dock = System.Windows.Forms.DockStyle.Fill;
			buttonOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			buttonOK.InternalCaptionOffset = new System.Drawing.Point(0, 0);
			buttonOK.InternalImageOffset = new System.Drawing.Point(0, 0);
			buttonOK.Location = new System.Drawing.Point(51, 0);
			buttonOK.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
			buttonOK.Name = "buttonOK";
			tablePanel1.SetRow(buttonOK, 0);
			buttonOK.Size = new System.Drawing.Size(193, 26);
			buttonOK.TabIndex = 0;
			buttonOK.Text = "PROJEKT KONVERTIEREN";
			buttonOK.WantDrawFocusRectangle = true;
			// 
			// buttonCancel
			// 
			buttonCancel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
			buttonCancel.Appearance.Options.UseFont = true;
			buttonCancel.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
			buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
			tablePanel1.SetColumn(buttonCancel, 2);
			buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			buttonCancel.Dock = System.Windows.Forms.DockStyle.Fill;
			buttonCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			buttonCancel.InternalCaptionOffset = new System.Drawing.Point(0, 0);
			buttonCancel.InternalImageOffset = new System.Drawing.Point(0, 0);
			buttonCancel.Location = new System.Drawing.Point(249, 0);
			buttonCancel.Margin = new System.Windows.Forms.Padding(0);
			buttonCancel.Name = "buttonCancel";
			tablePanel1.SetRow(buttonCancel, 0);
			buttonCancel.Size = new System.Drawing.Size(93, 26);
			buttonCancel.TabIndex = 1;
			buttonCancel.Text = "ABBRECHEN";
			buttonCancel.WantDrawFocusRectangle = true;
			// 
			// errorTolerantUpgradingForManufacturerCheckBox
			// 
			myFormMainContentTablePanel1.SetColumn(errorTolerantUpgradingForManufacturerCheckBox, 0);
			errorTolerantUpgradingForManufacturerCheckBox.Location = new System.Drawing.Point(16, 78);
			errorTolerantUpgradingForManufacturerCheckBox.Margin = new System.Windows.Forms.Padding(0);
			errorTolerantUpgradingForManufacturerCheckBox.Name = "errorTolerantUpgradingForManufacturerCheckBox";
			errorTolerantUpgradingForManufacturerCheckBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			errorTolerantUpgradingForManufacturerCheckBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
			errorTolerantUpgradingForManufacturerCheckBox.Properties.Appearance.Options.UseFont = true;
			errorTolerantUpgradingForManufacturerCheckBox.Properties.Appearance.Options.UseForeColor = true;
			errorTolerantUpgradingForManufacturerCheckBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
			errorTolerantUpgradingForManufacturerCheckBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
			errorTolerantUpgradingForManufacturerCheckBox.Properties.AutoWidth = true;
			errorTolerantUpgradingForManufacturerCheckBox.Properties.Caption = "Validierungsfehler ignorieren";
			myFormMainContentTablePanel1.SetRow(errorTolerantUpgradingForManufacturerCheckBox, 2);
			errorTolerantUpgradingForManufacturerCheckBox.Size = new System.Drawing.Size(193, 17);
			errorTolerantUpgradingForManufacturerCheckBox.TabIndex = 3;
			errorTolerantUpgradingForManufacturerCheckBox.Visible = false;
			// 
			// ProjectNameLabel
			// 
			ProjectNameLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			ProjectNameLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
			ProjectNameLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
			ProjectNameLabel.Appearance.Options.UseFont = true;
			ProjectNameLabel.Appearance.Options.UseForeColor = true;
			ProjectNameLabel.Appearance.Options.UseTextOptions = true;
			ProjectNameLabel.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
			ProjectNameLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			myFormMainContentTablePanel1.SetColumn(ProjectNameLabel, 0);
			ProjectNameLabel.IsGrayed = false;
			ProjectNameLabel.Location = new System.Drawing.Point(16, 47);
			ProjectNameLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 14);
			ProjectNameLabel.Name = "ProjectNameLabel";
			myFormMainContentTablePanel1.SetRow(ProjectNameLabel, 1);
			ProjectNameLabel.Size = new System.Drawing.Size(316, 17);
			ProjectNameLabel.TabIndex = 1;
			ProjectNameLabel.Text = "<ProjectName>";
			// 
			// labelForName
			// 
			labelForName.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			labelForName.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
			labelForName.Appearance.Options.UseFont = true;
			labelForName.Appearance.Options.UseForeColor = true;
			myFormMainContentTablePanel1.SetColumn(labelForName, 0);
			labelForName.IsGrayed = false;
			labelForName.Location = new System.Drawing.Point(16, 16);
			labelForName.Margin = new System.Windows.Forms.Padding(0, 0, 0, 14);
			labelForName.Name = "labelForName";
			myFormMainContentTablePanel1.SetRow(labelForName, 0);
			labelForName.Size = new System.Drawing.Size(209, 17);
			labelForName.TabIndex = 0;
			labelForName.Text = "Ihr Projekt muss konvertiert werden:";
			// 
			// keyTimer
			// 
			keyTimer.Enabled = true;
			keyTimer.Tick += new System.EventHandler(keyTimer_Tick);
			// 
			// formTopHorizontalLine
			// 
			formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
			formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F);
			formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
			formTopHorizontalLine.Name = "formTopHorizontalLine";
			formTopHorizontalLine.Size = new System.Drawing.Size(372, 1);
			formTopHorizontalLine.TabIndex = 3;
			// 
			// myFormMainContentTablePanel1
			// 
			myFormMainContentTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
			myFormMainContentTablePanel1.Controls.Add(errorTolerantUpgradingForManufacturerCheckBox);
			myFormMainContentTablePanel1.Controls.Add(labelForName);
			myFormMainContentTablePanel1.Controls.Add(ProjectNameLabel);
			myFormMainContentTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			myFormMainContentTablePanel1.Location = new System.Drawing.Point(0, 1);
			myFormMainContentTablePanel1.Name = "myFormMainContentTablePanel1";
			myFormMainContentTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
			myFormMainContentTablePanel1.Size = new System.Drawing.Size(372, 115);
			myFormMainContentTablePanel1.TabIndex = 0;
			// 
			// AboutToUpgradeMinorForm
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
			ClientSize = new System.Drawing.Size(372, 160);
			Controls.Add(myFormMainContentTablePanel1);
			Controls.Add(formBottomPanel1);
			Controls.Add(formTopHorizontalLine);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "AboutToUpgradeMinorForm";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = "Projekt konvertieren";
			FormClosing += new System.Windows.Forms.FormClosingEventHandler(AboutToUpgradeMinorForm_FormClosing);
			Load += new EventHandler(AboutToUpgradeMinorForm_Load);
			formBottomPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(tablePanel1)).EndInit();
			tablePanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(errorTolerantUpgradingForManufacturerCheckBox.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(myFormMainContentTablePanel1)).EndInit();
			myFormMainContentTablePanel1.ResumeLayout(false);
			myFormMainContentTablePanel1.PerformLayout();
			ResumeLayout(false);
		}
	}
}
