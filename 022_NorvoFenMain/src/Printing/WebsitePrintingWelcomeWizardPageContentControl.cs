/*
 * Shows a page of a website-printing wizard with title, subtitle, cover-page, headline-numbering
 * and starting-level inputs. InitiallyFillLists loads these from the current project's dynamic
 * settings, falling back to project attributes or the general title. Persist writes them back, and
 * FillInfos copies them into a WebsitePrintingInformation for printing. Each edit calls
 * PerformUpdateUI, which reaches DoUpdateUI and shows or hides the starting-level row.
 * InitiallyFillLists, Persist and FillInfos all read MainHost.Instance.Project, so a project must
 * be loaded before they run.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using DevExpress.Utils.Layout;
using DevExpress.XtraEditors;
using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Logging;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.Webbing.Printing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;
using Zeta.VoyagerLibrary.Core.Common;

namespace NorvoFen.Main.Printing
	{
	public class WebsitePrintingWelcomeWizardPageContentControl : NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl.DevExpressXtraUserControlBase
		{
		private IContainer components;
		private MySpinEdit statingLevelControl;
		private MyTextEdit titleTextBox;
		private MyLabelControl startingLevelLabel;
		private MyCheckEdit enumerateHeadlinesTextEdit;
		private MyCheckEdit insertCoverPageCheckBox;
		private MyLabelControl myLabelControl1;
		private MyNormalTablePanel myNormalTablePanel1;
		private MyTextEdit subTitleTextBox;

		public WebsitePrintingWelcomeWizardPageContentControl()
			{
			this.InitializeComponent();
			}

		public override void DoUpdateUI(UpdateUIInformation information)
			{
			// The base update and the visibility change below run only when CanDoUpdateUI allows
			// it for this control's UuiController.
			if (information.CanDoUpdateUI(this.UuiController))
				{
				base.DoUpdateUI(information);

				// The label and spin edit are hidden by default in InitializeComponent and appear
				// only while headline numbering is checked.
				this.startingLevelLabel.Visible = this.statingLevelControl.Visible = this.enumerateHeadlinesTextEdit.Checked;
				}
			}

		public override void InitiallyFillLists()
			{
			base.InitiallyFillLists();

			WebProject project = MainHost.Instance.Project;

			// The saved title wins. If it is missing or empty, the "web_name" global attribute is
			// used, then the project's general Title.
			this.titleTextBox.Text = ConvertHelper.ToString(project.SettingsDynamic.RetrieveValue("printing.titleTextBox.Text"), project.AttributeManager.GetGlobalAttribute("web_name", "", true, true));
			if (string.IsNullOrEmpty(this.titleTextBox.Text))
				{
				this.titleTextBox.Text = project.AttributeManager.GetGlobalAttribute("web_name", "", true, true);
				}

			if (string.IsNullOrEmpty(this.titleTextBox.Text))
				{
				this.titleTextBox.Text = project.SettingsGeneral.Title;
				}

			this.subTitleTextBox.Text = ConvertHelper.ToString(project.SettingsDynamic.RetrieveValue("printing.subtitleTextBox.Text"), project.AttributeManager.GetGlobalAttribute("web_name_slogan", "", true, true));
			if (string.IsNullOrEmpty(this.titleTextBox.Text))
				{
				this.subTitleTextBox.Text = project.AttributeManager.GetGlobalAttribute("web_name_slogan", "", true, true);
				}

			// Each checkbox and the spin edit fall back to their current value, which is the
			// designer default on first load, when no setting is stored.
			this.insertCoverPageCheckBox.Checked = ConvertHelper.ToBoolean(project.SettingsDynamic.RetrieveValue("insertCoverPageCheckBox.Checked"), this.insertCoverPageCheckBox.Checked);
			this.enumerateHeadlinesTextEdit.Checked = ConvertHelper.ToBoolean(project.SettingsDynamic.RetrieveValue("enumerateHeadlinesTextEdit.Checked"), this.enumerateHeadlinesTextEdit.Checked);
			// The spin edit's MinValue and MaxValue, set in InitializeComponent, limit the
			// starting level to 1 through 6.
			this.statingLevelControl.Value = ConvertHelper.ToInt32(project.SettingsDynamic.RetrieveValue("statingLevelControl.Value"), (int)this.statingLevelControl.Value);
			}

		public void Persist()
			{
			WebProject project = MainHost.Instance.Project;
			WebProjectSettingsDynamic settingsDynamic = project.SettingsDynamic;
			// A title that matches the general Title or "web_name" after trimming is stored as
			// null, so only a custom title is saved. For example, " Shop " with web_name "Shop"
			// stores null.
			settingsDynamic.PersistValue("printing.titleTextBox.Text", this.titleTextBox.Text.Trim() == (project.SettingsGeneral.Title ?? string.Empty) || this.titleTextBox.Text.Trim() == (project.AttributeManager.GetGlobalAttribute("web_name", "", true, true) ?? string.Empty) ? null : this.titleTextBox.Text.Trim());
			// The subtitle is stored as null when its trimmed text equals the "web_name_slogan"
			// attribute.
			project.SettingsDynamic.PersistValue("printing.subtitleTextBox.Text", this.subTitleTextBox.Text.Trim() == (project.AttributeManager.GetGlobalAttribute("web_name_slogan", "", true, true) ?? string.Empty) ? null : this.subTitleTextBox.Text.Trim());
			project.SettingsDynamic.PersistValue("insertCoverPageCheckBox.Checked", this.insertCoverPageCheckBox.Checked);
			project.SettingsDynamic.PersistValue("enumerateHeadlinesTextEdit.Checked", this.enumerateHeadlinesTextEdit.Checked);
			project.SettingsDynamic.PersistValue("statingLevelControl.Value", (int)this.statingLevelControl.Value);
			}

		public void FillInfos(WebsitePrintingInformation infos)
			{
			// Whole-site printing and page breaks are always on from this page. The remaining
			// values come from the controls.
			infos.PrintWholeWebsite = true;
			infos.InsertPageBreaks = true;
			infos.EnumerateHeadlines = this.enumerateHeadlinesTextEdit.Checked;
			// The starting level is copied even when numbering is unchecked.
			infos.HeadlineStartsAtLevel = (int)this.statingLevelControl.Value;
			infos.Title = this.titleTextBox.Text.Trim();
			infos.Subtitle = this.subTitleTextBox.Text.Trim();
			infos.InsertCoverPage = this.insertCoverPageCheckBox.Checked;
			infos.LoggingInfos = LogFileManager.LoggingInfos;
			}

		private void titleTextBox_EditValueChanged(object sender, EventArgs e)
			{
			this.PerformUpdateUI();
			}

		private void insertCoverPageCheckBox_CheckedChanged(object sender, EventArgs e)
			{
			this.PerformUpdateUI();
			}

		/// <summary>
		/// Routing every change through PerformUpdateUI lets DoUpdateUI re-evaluate the
		/// starting-level visibility.
		/// </summary>
		private void enumerateHeadlinesTextEdit_CheckedChanged(object sender, EventArgs e)
			{
			this.PerformUpdateUI();
			}

		private void subTitleTextBox_EditValueChanged(object sender, EventArgs e)
			{
			this.PerformUpdateUI();
			}

		private void statingLevelControl_EditValueChanged(object sender, EventArgs e)
			{
			this.PerformUpdateUI();
			}

		/// <summary>
		/// Focuses the title and puts the caret after its last character, as NotifyShown also does.
		/// </summary>
		public void NotifySelectedPageChanged()
			{
			this.titleTextBox.Focus();
			this.titleTextBox.SelectionStart = this.titleTextBox.Text.Length;
			}

		public void NotifyShown()
			{
			this.titleTextBox.Focus();
			this.titleTextBox.SelectionStart = this.titleTextBox.Text.Length;
			}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
			{
			// The components container is disposed only on an explicit Dispose, not from a
			// finalizer.
			if (disposing && (this.components != null))
				{
				this.components.Dispose();
				}
			base.Dispose(disposing);
			}

		/// <summary>
		/// Builds the controls in a seven-row table. Rows 0 to 5 hold the title label, title,
		/// subtitle, cover-page checkbox, numbering checkbox, and the starting-level label and spin
		/// edit.
		/// </summary>
		private void InitializeComponent()
			{
			this.subTitleTextBox = new MyTextEdit();
			this.statingLevelControl = new MySpinEdit();
			this.titleTextBox = new MyTextEdit();
			this.startingLevelLabel = new MyLabelControl();
			this.myLabelControl1 = new MyLabelControl();
			this.enumerateHeadlinesTextEdit = new MyCheckEdit();
			this.insertCoverPageCheckBox = new MyCheckEdit();
			this.myNormalTablePanel1 = new MyNormalTablePanel();
			((ISupportInitialize)(this.subTitleTextBox)).BeginInit();
			((ISupportInitialize)(this.subTitleTextBox.Properties)).BeginInit();
			((ISupportInitialize)(this.statingLevelControl)).BeginInit();
			((ISupportInitialize)(this.statingLevelControl.Properties)).BeginInit();
			((ISupportInitialize)(this.titleTextBox)).BeginInit();
			((ISupportInitialize)(this.titleTextBox.Properties)).BeginInit();
			((ISupportInitialize)(this.enumerateHeadlinesTextEdit.Properties)).BeginInit();
			((ISupportInitialize)(this.insertCoverPageCheckBox.Properties)).BeginInit();
			((ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
			this.myNormalTablePanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// subTitleTextBox
			// 
			this.myNormalTablePanel1.SetColumn(this.subTitleTextBox, 0);
			this.myNormalTablePanel1.SetColumnSpan(this.subTitleTextBox, 3);
			this.subTitleTextBox.Dock = DockStyle.Top;
			this.subTitleTextBox.Location = new System.Drawing.Point(0, 59);
			this.subTitleTextBox.Margin = new Padding(0, 0, 0, 6);
			this.subTitleTextBox.Name = "subTitleTextBox";
			this.subTitleTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.subTitleTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
			this.subTitleTextBox.Properties.Appearance.Options.UseFont = true;
			this.subTitleTextBox.Properties.Appearance.Options.UseForeColor = true;
			this.subTitleTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
			this.subTitleTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.subTitleTextBox.Properties.AutoHeight = false;
			this.subTitleTextBox.Properties.NullValuePrompt = null;
			this.subTitleTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
			this.myNormalTablePanel1.SetRow(this.subTitleTextBox, 2);
			this.subTitleTextBox.Size = new System.Drawing.Size(300, 30);
			this.subTitleTextBox.TabIndex = 9;
			this.subTitleTextBox.EditValueChanged += new EventHandler(this.subTitleTextBox_EditValueChanged);
			// 
			// statingLevelControl
			// 
			this.myNormalTablePanel1.SetColumn(this.statingLevelControl, 1);
			this.statingLevelControl.Dock = DockStyle.Top;
			this.statingLevelControl.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
			this.statingLevelControl.Location = new System.Drawing.Point(140, 141);
			this.statingLevelControl.Margin = new Padding(0);
			this.statingLevelControl.MinWidth = 10;
			this.statingLevelControl.Name = "statingLevelControl";
			this.statingLevelControl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.statingLevelControl.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
			this.statingLevelControl.Properties.Appearance.Options.UseFont = true;
			this.statingLevelControl.Properties.Appearance.Options.UseForeColor = true;
			this.statingLevelControl.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
			this.statingLevelControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.statingLevelControl.Properties.AutoHeight = false;
			this.statingLevelControl.Properties.Buttons.AddRange([new DevExpress.XtraEditors.Controls.EditorButton()]);
			this.statingLevelControl.Properties.IsFloatValue = false;
			this.statingLevelControl.Properties.Mask.EditMask = "N00";
			this.statingLevelControl.Properties.MaxValue = new decimal(new int[] { 6, 0, 0, 0 });
			this.statingLevelControl.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
			this.myNormalTablePanel1.SetRow(this.statingLevelControl, 5);
			this.statingLevelControl.Size = new System.Drawing.Size(50, 30);
			this.statingLevelControl.TabIndex = 13;
			this.statingLevelControl.Visible = false;
			this.statingLevelControl.EditValueChanged += new EventHandler(this.statingLevelControl_EditValueChanged);
			// 
			// titleTextBox
			// 
			this.myNormalTablePanel1.SetColumn(this.titleTextBox, 0);
			this.myNormalTablePanel1.SetColumnSpan(this.titleTextBox, 3);
			this.titleTextBox.Dock = DockStyle.Top;
			this.titleTextBox.Location = new System.Drawing.Point(0, 23);
			this.titleTextBox.Margin = new Padding(0, 0, 0, 6);
			this.titleTextBox.Name = "titleTextBox";
			this.titleTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.titleTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
			this.titleTextBox.Properties.Appearance.Options.UseFont = true;
			this.titleTextBox.Properties.Appearance.Options.UseForeColor = true;
			this.titleTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
			this.titleTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.titleTextBox.Properties.AutoHeight = false;
			this.titleTextBox.Properties.NullValuePrompt = null;
			this.titleTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
			this.myNormalTablePanel1.SetRow(this.titleTextBox, 1);
			this.titleTextBox.Size = new System.Drawing.Size(300, 30);
			this.titleTextBox.TabIndex = 8;
			this.titleTextBox.EditValueChanged += new EventHandler(this.titleTextBox_EditValueChanged);
			// 
			// startingLevelLabel
			// 
			this.startingLevelLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.startingLevelLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
			this.startingLevelLabel.Appearance.Options.UseFont = true;
			this.startingLevelLabel.Appearance.Options.UseForeColor = true;
			this.myNormalTablePanel1.SetColumn(this.startingLevelLabel, 0);
			this.startingLevelLabel.Dock = DockStyle.Left;
			this.startingLevelLabel.IsGrayed = false;
			this.startingLevelLabel.Location = new System.Drawing.Point(18, 144);
			this.startingLevelLabel.Margin = new Padding(18, 3, 7, 3);
			this.startingLevelLabel.Name = "startingLevelLabel";
			this.myNormalTablePanel1.SetRow(this.startingLevelLabel, 5);
			this.startingLevelLabel.Size = new System.Drawing.Size(115, 24);
			this.startingLevelLabel.TabIndex = 12;
			this.startingLevelLabel.Text = "Beginnend in Ebene";
			this.startingLevelLabel.Visible = false;
			// 
			// myLabelControl1
			// 
			this.myLabelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.myLabelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
			this.myLabelControl1.Appearance.Options.UseFont = true;
			this.myLabelControl1.Appearance.Options.UseForeColor = true;
			this.myNormalTablePanel1.SetColumn(this.myLabelControl1, 0);
			this.myNormalTablePanel1.SetColumnSpan(this.myLabelControl1, 3);
			this.myLabelControl1.IsGrayed = false;
			this.myLabelControl1.Location = new System.Drawing.Point(0, 3);
			this.myLabelControl1.Margin = new Padding(0, 3, 7, 3);
			this.myLabelControl1.Name = "myLabelControl1";
			this.myNormalTablePanel1.SetRow(this.myLabelControl1, 0);
			this.myLabelControl1.Size = new System.Drawing.Size(27, 17);
			this.myLabelControl1.TabIndex = 7;
			this.myLabelControl1.Text = "Titel:";
			// 
			// enumerateHeadlinesTextEdit
			// 
			this.myNormalTablePanel1.SetColumn(this.enumerateHeadlinesTextEdit, 0);
			this.myNormalTablePanel1.SetColumnSpan(this.enumerateHeadlinesTextEdit, 3);
			this.enumerateHeadlinesTextEdit.Dock = DockStyle.Top;
			this.enumerateHeadlinesTextEdit.Location = new System.Drawing.Point(0, 118);
			this.enumerateHeadlinesTextEdit.Margin = new Padding(0, 0, 0, 6);
			this.enumerateHeadlinesTextEdit.Name = "enumerateHeadlinesTextEdit";
			this.enumerateHeadlinesTextEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.enumerateHeadlinesTextEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
			this.enumerateHeadlinesTextEdit.Properties.Appearance.Options.UseFont = true;
			this.enumerateHeadlinesTextEdit.Properties.Appearance.Options.UseForeColor = true;
			this.enumerateHeadlinesTextEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
			this.enumerateHeadlinesTextEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.enumerateHeadlinesTextEdit.Properties.AutoWidth = true;
			this.enumerateHeadlinesTextEdit.Properties.Caption = "Überschriften nummerieren (1.1, 1.2, ...)";
			this.myNormalTablePanel1.SetRow(this.enumerateHeadlinesTextEdit, 4);
			this.enumerateHeadlinesTextEdit.Size = new System.Drawing.Size(300, 17);
			this.enumerateHeadlinesTextEdit.TabIndex = 11;
			this.enumerateHeadlinesTextEdit.CheckedChanged += new EventHandler(this.enumerateHeadlinesTextEdit_CheckedChanged);
			// 
			// insertCoverPageCheckBox
			// 
			this.myNormalTablePanel1.SetColumn(this.insertCoverPageCheckBox, 0);
			this.myNormalTablePanel1.SetColumnSpan(this.insertCoverPageCheckBox, 3);
			this.insertCoverPageCheckBox.Dock = DockStyle.Top;
			this.insertCoverPageCheckBox.EditValue = true;
			this.insertCoverPageCheckBox.Location = new System.Drawing.Point(0, 95);
			this.insertCoverPageCheckBox.Margin = new Padding(0, 0, 0, 6);
			this.insertCoverPageCheckBox.Name = "insertCoverPageCheckBox";
			this.insertCoverPageCheckBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.insertCoverPageCheckBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
			this.insertCoverPageCheckBox.Properties.Appearance.Options.UseFont = true;
			this.insertCoverPageCheckBox.Properties.Appearance.Options.UseForeColor = true;
			this.insertCoverPageCheckBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
			this.insertCoverPageCheckBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.insertCoverPageCheckBox.Properties.AutoWidth = true;
			this.insertCoverPageCheckBox.Properties.Caption = "Titelseite einfügen";
			this.myNormalTablePanel1.SetRow(this.insertCoverPageCheckBox, 3);
			this.insertCoverPageCheckBox.Size = new System.Drawing.Size(300, 17);
			this.insertCoverPageCheckBox.TabIndex = 10;
			this.insertCoverPageCheckBox.CheckedChanged += new EventHandler(this.insertCoverPageCheckBox_CheckedChanged);
			// 
			// myNormalTablePanel1
			// 
			this.myNormalTablePanel1.AutoSize = false;
			this.myNormalTablePanel1.Columns.AddRange([
				new TablePanelColumn(TablePanelEntityStyle.Absolute, 5F),
				new TablePanelColumn(TablePanelEntityStyle.Absolute, 50F),
				new TablePanelColumn(TablePanelEntityStyle.Relative, 100F)]);
			this.myNormalTablePanel1.Controls.Add(this.myLabelControl1);
			this.myNormalTablePanel1.Controls.Add(this.titleTextBox);
			this.myNormalTablePanel1.Controls.Add(this.subTitleTextBox);
			this.myNormalTablePanel1.Controls.Add(this.statingLevelControl);
			this.myNormalTablePanel1.Controls.Add(this.insertCoverPageCheckBox);
			this.myNormalTablePanel1.Controls.Add(this.startingLevelLabel);
			this.myNormalTablePanel1.Controls.Add(this.enumerateHeadlinesTextEdit);
			this.myNormalTablePanel1.Dock = DockStyle.Fill;
			this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
			this.myNormalTablePanel1.Name = "myNormalTablePanel1";
			this.myNormalTablePanel1.Rows.AddRange([
				new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
				new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
				new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
				new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
				new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
				new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
				new TablePanelRow(TablePanelEntityStyle.Relative, 100F)]);
			this.myNormalTablePanel1.Size = new System.Drawing.Size(300, 171);
			this.myNormalTablePanel1.TabIndex = 0;
			// 
			// WebsitePrintingWelcomeWizardPageContentControl
			// 
			this.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
			this.Appearance.Options.UseBackColor = true;
			this.Appearance.Options.UseFont = true;
			this.Appearance.Options.UseForeColor = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.myNormalTablePanel1);
			this.Name = "WebsitePrintingWelcomeWizardPageContentControl";
			this.Size = new System.Drawing.Size(300, 171);
			((ISupportInitialize)(this.subTitleTextBox.Properties)).EndInit();
			((ISupportInitialize)(this.subTitleTextBox)).EndInit();
			((ISupportInitialize)(this.statingLevelControl.Properties)).EndInit();
			((ISupportInitialize)(this.statingLevelControl)).EndInit();
			((ISupportInitialize)(this.titleTextBox.Properties)).EndInit();
			((ISupportInitialize)(this.titleTextBox)).EndInit();
			((ISupportInitialize)(this.enumerateHeadlinesTextEdit.Properties)).EndInit();
			((ISupportInitialize)(this.insertCoverPageCheckBox.Properties)).EndInit();
			((ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
			this.myNormalTablePanel1.ResumeLayout(false);
			this.myNormalTablePanel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
			}

		}
	}
