/*
 * Wizard page where the user picks a web project folder to import. The path box is read-only, so
 * the path comes either from the browse dialog or from the value restored from settings.
 * FillItemToControls restores the path and FillControlsToItem saves and flushes it. Both use the
 * same storage choice and key, so the path carries over between runs. CanNext checks the path, and
 * FillInfos hands it to the import worker information.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.Utils.Layout;
using DevExpress.XtraEditors;

using Zeta.VoyagerLibrary.Core.Interfaces;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using Zeta.VoyagerLibrary.Core.WinForms.Forms;
using Zeta.VoyagerLibrary.Core.WinForms.UserControls;

using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomMemoEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

using ZetaShortPaths;

#endregion

namespace NorvoFen.Main.Project.Import
{
	public class ImportWebProjectWelcomeWizardPageContentControl : DevExpressXtraUserControlBase
	{
		#region Private Variables

		private IContainer components;
		private MySimpleButton buttonBrowseWebProject;
		private MyMemoEdit webProjectPathTextBox;
		private MyLabelControl myLabelControl1;
		private MyNormalTablePanel myNormalTablePanel1;

		#endregion

		public ImportWebProjectWelcomeWizardPageContentControl()
		{
			InitializeComponent();
		}

		#region Interface Implementations

		public override void FillItemToControls()
		{
			base.FillItemToControls();

			// Uses the current-user settings, or the project's dynamic settings when there are
			// none; FillControlsToItem picks the same way so the saved key is found here.
			var storeageThing = (IPersistentPairStorage)MainHost.Instance.Project.SettingsGeneral.CurrentUser
								?? MainHost.Instance.Project.SettingsDynamic;

			// The current text is the default when nothing is stored; a stored value that is not a
			// string becomes null through "as".
			this.webProjectPathTextBox.Text = PersistanceHelper.RestoreValue(storeageThing, "webProjectPathTextBox.Text", webProjectPathTextBox.Text) as string;
		}

		public override void FillControlsToItem()
		{
			base.FillControlsToItem();

			var storeageThing = (IPersistentPairStorage)MainHost.Instance.Project.SettingsGeneral.CurrentUser
								?? MainHost.Instance.Project.SettingsDynamic;

			PersistanceHelper.SaveValue(storeageThing, "webProjectPathTextBox.Text", webProjectPathTextBox.Text);
			storeageThing.Flush();
		}

		#endregion

		#region Public Methods

		public bool CanNext()
		{
			// Checks the untrimmed text, while FillInfos trims it before handing it on.
			return new WebProjectHelper().IsValidWebPath(new ZspFileOrDirectoryInfo(this.webProjectPathTextBox.Text));
		}

		#endregion

		internal void FillInfos(ImportWebProjectSkinnedWizardForm.ImportWorkerInformation ei)
		{
			ei.WebProjectSourcePath = this.webProjectPathTextBox.Text.Trim();
		}

		#region Event handling

		private void buttonBrowseWebProject_Click(object sender, EventArgs e)
		{
			// Yields null when the host has no projects folder.
			string initialDirectory = ((IGlobalFolderEnvironment)MainHost.Instance)?.FolderStorageManager.ProjectsFolder?.FullName;

			var f = new SelectWebProjectHelper(FindForm(), initialDirectory);

			if (f.ShowDialog() == DialogResult.OK)
			{
				// A null folder result clears the box.
				this.webProjectPathTextBox.Text = f.FolderPath?.FullName;

				PerformUpdateUI();
			}
		}

		private void webProjectPathTextBox_EditValueChanged(object sender, EventArgs e)
		{
			PerformUpdateUI();
		}

		#endregion

		#region Cleanup

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#endregion

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.buttonBrowseWebProject = new MySimpleButton();
			this.webProjectPathTextBox = new MyMemoEdit();
			this.myLabelControl1 = new MyLabelControl();
			this.myNormalTablePanel1 = new MyNormalTablePanel();
			((ISupportInitialize)(this.webProjectPathTextBox)).BeginInit();
			((ISupportInitialize)(this.webProjectPathTextBox.Properties)).BeginInit();
			((ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
			this.myNormalTablePanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonBrowseWebProject
			// 
			this.buttonBrowseWebProject.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
			this.buttonBrowseWebProject.Appearance.Options.UseFont = true;
			this.buttonBrowseWebProject.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
			this.buttonBrowseWebProject.AppearanceDisabled.Options.UseForeColor = true;
			this.myNormalTablePanel1.SetColumn(this.buttonBrowseWebProject, 1);
			this.buttonBrowseWebProject.Dock = DockStyle.Fill;
			this.buttonBrowseWebProject.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
			this.buttonBrowseWebProject.InternalCaptionOffset = new Point(0, 0);
			this.buttonBrowseWebProject.InternalImageOffset = new Point(0, 0);
			this.buttonBrowseWebProject.Location = new Point(180, 70);
			this.buttonBrowseWebProject.Margin = new Padding(0);
			this.buttonBrowseWebProject.MinimumSize = new Size(0, 26);
			this.buttonBrowseWebProject.Name = "buttonBrowseWebProject";
			this.myNormalTablePanel1.SetRow(this.buttonBrowseWebProject, 2);
			this.buttonBrowseWebProject.Size = new Size(113, 26);
			this.buttonBrowseWebProject.TabIndex = 8;
			this.buttonBrowseWebProject.Text = "DURCHSUCHEN";
			this.buttonBrowseWebProject.WantDrawFocusRectangle = true;
			this.buttonBrowseWebProject.Click += new EventHandler(this.buttonBrowseWebProject_Click);
			// 
			// webProjectPathTextBox
			// 
			this.myNormalTablePanel1.SetColumn(this.webProjectPathTextBox, 0);
			this.myNormalTablePanel1.SetColumnSpan(this.webProjectPathTextBox, 2);
			this.webProjectPathTextBox.Dock = DockStyle.Top;
			this.webProjectPathTextBox.Location = new Point(0, 20);
			this.webProjectPathTextBox.Margin = new Padding(0, 0, 0, 6);
			this.webProjectPathTextBox.Name = "webProjectPathTextBox";
			this.webProjectPathTextBox.Properties.Appearance.Font = new Font("Segoe UI", 10F);
			this.webProjectPathTextBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
			this.webProjectPathTextBox.Properties.Appearance.Options.UseFont = true;
			this.webProjectPathTextBox.Properties.Appearance.Options.UseForeColor = true;
			this.webProjectPathTextBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
			this.webProjectPathTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.webProjectPathTextBox.Properties.NullValuePrompt = null;
			this.webProjectPathTextBox.Properties.ReadOnly = true;
			this.webProjectPathTextBox.Properties.ShowNullValuePrompt = ShowNullValuePromptOptions.EmptyValue | ShowNullValuePromptOptions.EditorFocused | ShowNullValuePromptOptions.EditorReadOnly;
			this.myNormalTablePanel1.SetRow(this.webProjectPathTextBox, 1);
			this.webProjectPathTextBox.Size = new Size(293, 44);
			this.webProjectPathTextBox.TabIndex = 7;
			this.webProjectPathTextBox.EditValueChanged += new EventHandler(this.webProjectPathTextBox_EditValueChanged);
			// 
			// myLabelControl1
			// 
			this.myLabelControl1.Appearance.Font = new Font("Segoe UI", 10F);
			this.myLabelControl1.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
			this.myLabelControl1.Appearance.Options.UseFont = true;
			this.myLabelControl1.Appearance.Options.UseForeColor = true;
			this.myNormalTablePanel1.SetColumn(this.myLabelControl1, 0);
			this.myLabelControl1.IsGrayed = false;
			this.myLabelControl1.Location = new Point(0, 0);
			this.myLabelControl1.Margin = new Padding(0, 0, 7, 3);
			this.myLabelControl1.Name = "myLabelControl1";
			this.myNormalTablePanel1.SetRow(this.myLabelControl1, 0);
			this.myLabelControl1.Size = new Size(40, 17);
			this.myLabelControl1.TabIndex = 6;
			this.myLabelControl1.Text = "Quelle:";
			// 
			// myNormalTablePanel1
			// 
			this.myNormalTablePanel1.Columns.AddRange(new TablePanelColumn[] {
				new TablePanelColumn(TablePanelEntityStyle.Relative, 100F),
				new TablePanelColumn(TablePanelEntityStyle.Absolute, 113F)});
			this.myNormalTablePanel1.Controls.Add(this.buttonBrowseWebProject);
			this.myNormalTablePanel1.Controls.Add(this.myLabelControl1);
			this.myNormalTablePanel1.Controls.Add(this.webProjectPathTextBox);
			this.myNormalTablePanel1.Dock = DockStyle.Fill;
			this.myNormalTablePanel1.Location = new Point(0, 0);
			this.myNormalTablePanel1.Name = "myNormalTablePanel1";
			this.myNormalTablePanel1.Rows.AddRange(new TablePanelRow[] {
				new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
				new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
				new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
				new TablePanelRow(TablePanelEntityStyle.Relative, 100F)});
			this.myNormalTablePanel1.Size = new Size(293, 105);
			this.myNormalTablePanel1.TabIndex = 0;
			// 
			// ImportWebProjectWelcomeWizardPageContentControl
			// 
			this.Appearance.BackColor = Color.Transparent;
			this.Appearance.Font = new Font("Segoe UI", 10F);
			this.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
			this.Appearance.Options.UseBackColor = true;
			this.Appearance.Options.UseFont = true;
			this.Appearance.Options.UseForeColor = true;
			this.AutoScaleDimensions = new SizeF(7F, 17F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.myNormalTablePanel1);
			this.Margin = new Padding(0);
			this.Name = "ImportWebProjectWelcomeWizardPageContentControl";
			this.Size = new Size(293, 105);
			((ISupportInitialize)(this.webProjectPathTextBox.Properties)).EndInit();
			((ISupportInitialize)(this.webProjectPathTextBox)).EndInit();
			((ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
			this.myNormalTablePanel1.ResumeLayout(false);
			this.myNormalTablePanel1.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
