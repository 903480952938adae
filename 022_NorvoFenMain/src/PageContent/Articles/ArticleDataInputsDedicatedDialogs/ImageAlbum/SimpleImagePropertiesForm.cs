/*
 * Dialog that edits an image asset's output file name and HTML description. Initialize stores the
 * asset and its article and loads both fields into the controls. The OK handler writes them back
 * before the dialog closes. Both paths use the asset set by Initialize, so Initialize has to run
 * before the form is shown. Errors go to the host's exception notifier instead of propagating.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.HtmlWysiwygEditor;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using DevExpress.Utils;
using DevExpress.Utils.Layout;
using DevExpress.XtraEditors;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.ImageAlbum
{
	public class SimpleImagePropertiesForm : DevExpressXtraFormBase
	{
		#region member variables

		/// <summary>
		/// Asset being edited. Only Initialize sets it, and both fill methods read it without a
		/// null check.
		/// </summary>
		WebImageAsset _imageAsset;
		/// <summary>
		/// Article owning the image. It may be null, and then a null project folder is passed when
		/// the description is saved.
		/// </summary>
		WebArticle _article;

		private IContainer components;
		private FormBottomPanel formBottomPanel1;
		private MySimpleButton buttonCancel;
		private MySimpleButton buttonOK;
		private MyTextEdit nameTextBox;
		private MyLabelControl labelControl1;
		private MyLabelControl labelControl30;
		private BrowserBasedHtmlEditor descriptionTextBox;
		private FormTopHorizontalLine formTopHorizontalLine;
		private MyFooterTablePanel tablePanel1;
		private MyFormMainContentTablePanel myFormMainContentTablePanel1;

		#endregion

		#region constructor

		public SimpleImagePropertiesForm()
		{
			InitializeComponent();

			if (DesignModeHelper.IsDesignMode) { }
		}

		#endregion

		#region overwrite base methods

		protected override async Task FillItemToControls()
		{
			await base.FillItemToControls();

			// The teaser version's output name, without its prefix, is shown as the editable file
			// name.
			nameTextBox.Text = _imageAsset.GetVisualOutputFileNameWithoutPrefix(ImageFileVersion3.Teaser);

			await descriptionTextBox.SetControlValueAsync(_imageAsset.GetDynamicDescription(null));
		}

		protected override async Task FillControlsToItem()
		{
			await base.FillControlsToItem();

			#region update image filenames

			// The trimmed name is applied to both the content copy and the working copy file
			// names.
			WebImageAssetFileNameController.SetContentCopyAndWorkingCopyOutputFileNames(_imageAsset, nameTextBox.Text.Trim(), true);

			#endregion

			_imageAsset.SetDynamicDescription(_article?.Page?.ProjectFolder, (await descriptionTextBox.GetControlValueAsync())?.Trim());
		}
		#endregion

		#region initialization / deinitialization

		/// <summary>
		/// Callers cannot await this async void method. A failure while loading is caught and
		/// reported here, which can leave the controls only partly filled.
		/// </summary>
		public async void Initialize(WebImageAsset imageAsset, WebArticle article)
		{
			try
			{
				_imageAsset = imageAsset;
				_article = article;

				await InitiallyFillLists();
				await FillItemToControls();
			}
			catch (Exception ex)
			{
				MainHost.Instance.NotifyAboutException(ex);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		private async void buttonOK_Click(object sender, EventArgs e)
		{
			try
			{
				// Clearing DialogResult keeps the modal dialog open across the await. It is
				// restored only after saving succeeds, so an exception leaves the dialog open.
				var dialogResultBackup = DialogResult;
				DialogResult = DialogResult.None;

				await FillControlsToItem();

				DialogResult = dialogResultBackup;
			}
			catch (Exception ex)
			{
				MainHost.Instance.NotifyAboutException(ex);
			}
		}

		#region designer generated code

		/// <summary>
		/// Description label and editor sit in rows 0–1 and the file-name label and box in rows
		/// 2–3. OK and Cancel sit in the footer as the accept and cancel buttons.
		/// </summary>
		private void InitializeComponent()
		{
			this.formBottomPanel1 = new FormBottomPanel();
			this.tablePanel1 = new MyFooterTablePanel();
			this.buttonCancel = new MySimpleButton();
			this.buttonOK = new MySimpleButton();
			this.descriptionTextBox = new BrowserBasedHtmlEditor();
			this.labelControl30 = new MyLabelControl();
			this.nameTextBox = new MyTextEdit();
			this.labelControl1 = new MyLabelControl();
			this.formTopHorizontalLine = new FormTopHorizontalLine();
			this.myFormMainContentTablePanel1 = new MyFormMainContentTablePanel();
			this.formBottomPanel1.SuspendLayout();
			((ISupportInitialize)(this.tablePanel1)).BeginInit();
			this.tablePanel1.SuspendLayout();
			((ISupportInitialize)(this.descriptionTextBox)).BeginInit();
			((ISupportInitialize)(this.nameTextBox)).BeginInit();
			((ISupportInitialize)(this.nameTextBox.Properties)).BeginInit();
			((ISupportInitialize)(this.myFormMainContentTablePanel1)).BeginInit();
			this.myFormMainContentTablePanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// formBottomPanel1
			// 
			this.formBottomPanel1.Controls.Add(this.tablePanel1);
			this.formBottomPanel1.Dock = DockStyle.Bottom;
			this.formBottomPanel1.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
			this.formBottomPanel1.Location = new Point(0, 250);
			this.formBottomPanel1.Name = "formBottomPanel1";
			this.formBottomPanel1.Size = new Size(328, 44);
			this.formBottomPanel1.TabIndex = 1;
			// 
			// tablePanel1
			// 
			this.tablePanel1.Appearance.BackColor = Color.Transparent;
			this.tablePanel1.Appearance.Options.UseBackColor = true;
			this.tablePanel1.AutoSize = false;
			this.tablePanel1.Columns.AddRange(new TablePanelColumn[] {
				new TablePanelColumn(TablePanelEntityStyle.Relative, 100F),
				new TablePanelColumn(TablePanelEntityStyle.Absolute, 98F),
				new TablePanelColumn(TablePanelEntityStyle.Absolute, 93F)});
			this.tablePanel1.Controls.Add(this.buttonOK);
			this.tablePanel1.Controls.Add(this.buttonCancel);
			this.tablePanel1.Dock = DockStyle.Fill;
			this.tablePanel1.Location = new Point(15, 9);
			this.tablePanel1.Name = "tablePanel1";
			this.tablePanel1.Rows.AddRange(new TablePanelRow[] {
				new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
				new TablePanelRow(TablePanelEntityStyle.Relative, 100F)});
			this.tablePanel1.Size = new Size(298, 26);
			this.tablePanel1.TabIndex = 5;
			// 
			// buttonCancel
			// 
			this.buttonCancel.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
			this.buttonCancel.Appearance.Options.UseFont = true;
			this.buttonCancel.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
			this.buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
			this.tablePanel1.SetColumn(this.buttonCancel, 2);
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Dock = DockStyle.Fill;
			this.buttonCancel.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
			this.buttonCancel.InternalCaptionOffset = new Point(0, 0);
			this.buttonCancel.InternalImageOffset = new Point(0, 0);
			this.buttonCancel.Location = new Point(205, 0);
			this.buttonCancel.Margin = new Padding(0);
			this.buttonCancel.Name = "buttonCancel";
			this.tablePanel1.SetRow(this.buttonCancel, 0);
			this.buttonCancel.Size = new Size(93, 26);
			this.buttonCancel.TabIndex = 1;
			this.buttonCancel.Text = "ABBRECHEN";
			this.buttonCancel.WantDrawFocusRectangle = true;
			// 
			// buttonOK
			// 
			this.buttonOK.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
			this.buttonOK.Appearance.Options.UseFont = true;
			this.buttonOK.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
			this.buttonOK.AppearanceDisabled.Options.UseForeColor = true;
			this.tablePanel1.SetColumn(this.buttonOK, 1);
			this.buttonOK.DialogResult = DialogResult.OK;
			this.buttonOK.Dock = DockStyle.Fill;
			this.buttonOK.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
			this.buttonOK.InternalCaptionOffset = new Point(0, 0);
			this.buttonOK.InternalImageOffset = new Point(0, 0);
			this.buttonOK.Location = new Point(107, 0);
			this.buttonOK.Margin = new Padding(0, 0, 5, 0);
			this.buttonOK.Name = "buttonOK";
			this.tablePanel1.SetRow(this.buttonOK, 0);
			this.buttonOK.Size = new Size(93, 26);
			this.buttonOK.TabIndex = 0;
			this.buttonOK.Text = "OK";
			this.buttonOK.WantDrawFocusRectangle = true;
			this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
			// 
			// descriptionTextBox
			// 
			this.descriptionTextBox.ArticleID = 0;
			this.myFormMainContentTablePanel1.SetColumn(this.descriptionTextBox, 0);
			this.descriptionTextBox.Dock = DockStyle.Fill;
			this.descriptionTextBox.FieldDefinition = null;
			this.descriptionTextBox.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
			this.descriptionTextBox.FontsChanged = false;
			this.descriptionTextBox.IsFormMainWindow = false;
			this.descriptionTextBox.IsModified = false;
			this.descriptionTextBox.Location = new Point(16, 36);
			this.descriptionTextBox.Margin = new Padding(0, 0, 0, 7);
			this.descriptionTextBox.MinimalEditor = true;
			this.descriptionTextBox.Name = "descriptionTextBox";
			this.descriptionTextBox.Padding = new Padding(1);
			this.myFormMainContentTablePanel1.SetRow(this.descriptionTextBox, 1);
			this.descriptionTextBox.Size = new Size(296, 140);
			this.descriptionTextBox.TabIndex = 1;
			// 
			// labelControl30
			// 
			this.labelControl30.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
			this.labelControl30.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
			this.labelControl30.Appearance.Options.UseFont = true;
			this.labelControl30.Appearance.Options.UseForeColor = true;
			this.myFormMainContentTablePanel1.SetColumn(this.labelControl30, 0);
			this.labelControl30.IsGrayed = false;
			this.labelControl30.Location = new Point(16, 16);
			this.labelControl30.Margin = new Padding(0, 0, 0, 3);
			this.labelControl30.Name = "labelControl30";
			this.myFormMainContentTablePanel1.SetRow(this.labelControl30, 0);
			this.labelControl30.Size = new Size(81, 17);
			this.labelControl30.TabIndex = 0;
			this.labelControl30.Text = "Beschreibung:";
			// 
			// nameTextBox
			// 
			this.myFormMainContentTablePanel1.SetColumn(this.nameTextBox, 0);
			this.nameTextBox.Dock = DockStyle.Top;
			this.nameTextBox.Location = new Point(16, 203);
			this.nameTextBox.Margin = new Padding(0);
			this.nameTextBox.Name = "nameTextBox";
			this.nameTextBox.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
			this.nameTextBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
			this.nameTextBox.Properties.Appearance.Options.UseFont = true;
			this.nameTextBox.Properties.Appearance.Options.UseForeColor = true;
			this.nameTextBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
			this.nameTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.nameTextBox.Properties.AutoHeight = false;
			this.nameTextBox.Properties.NullValuePrompt = null;
			this.nameTextBox.Properties.ShowNullValuePrompt = ShowNullValuePromptOptions.EmptyValue | ShowNullValuePromptOptions.EditorFocused | ShowNullValuePromptOptions.EditorReadOnly;
			this.myFormMainContentTablePanel1.SetRow(this.nameTextBox, 3);
			this.nameTextBox.Size = new Size(296, 30);
			this.nameTextBox.TabIndex = 3;
			// 
			// labelControl1
			// 
			this.labelControl1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.labelControl1.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
			this.labelControl1.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
			this.labelControl1.Appearance.Options.UseFont = true;
			this.labelControl1.Appearance.Options.UseForeColor = true;
			this.myFormMainContentTablePanel1.SetColumn(this.labelControl1, 0);
			this.labelControl1.IsGrayed = false;
			this.labelControl1.Location = new Point(16, 183);
			this.labelControl1.Margin = new Padding(0, 0, 0, 3);
			this.labelControl1.Name = "labelControl1";
			this.myFormMainContentTablePanel1.SetRow(this.labelControl1, 2);
			this.labelControl1.Size = new Size(65, 17);
			this.labelControl1.TabIndex = 2;
			this.labelControl1.Text = "Dateiname:";
			// 
			// formTopHorizontalLine
			// 
			this.formTopHorizontalLine.Dock = DockStyle.Top;
			this.formTopHorizontalLine.Font = new Font("Segoe UI Semibold", 13F, FontStyle.Regular, GraphicsUnit.Point);
			this.formTopHorizontalLine.Location = new Point(0, 0);
			this.formTopHorizontalLine.Name = "formTopHorizontalLine";
			this.formTopHorizontalLine.Size = new Size(328, 1);
			this.formTopHorizontalLine.TabIndex = 3;
			// 
			// myFormMainContentTablePanel1
			// 
			this.myFormMainContentTablePanel1.AutoSize = true;
			this.myFormMainContentTablePanel1.Columns.AddRange(new TablePanelColumn[] {
				new TablePanelColumn(TablePanelEntityStyle.Relative, 100F)});
			this.myFormMainContentTablePanel1.Controls.Add(this.nameTextBox);
			this.myFormMainContentTablePanel1.Controls.Add(this.descriptionTextBox);
			this.myFormMainContentTablePanel1.Controls.Add(this.labelControl1);
			this.myFormMainContentTablePanel1.Controls.Add(this.labelControl30);
			this.myFormMainContentTablePanel1.Dock = DockStyle.Fill;
			this.myFormMainContentTablePanel1.Location = new Point(0, 1);
			this.myFormMainContentTablePanel1.Name = "myFormMainContentTablePanel1";
			this.myFormMainContentTablePanel1.Rows.AddRange(new TablePanelRow[] {
				new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
				new TablePanelRow(TablePanelEntityStyle.Relative, 100F),
				new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
				new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F)});
			this.myFormMainContentTablePanel1.Size = new Size(328, 249);
			this.myFormMainContentTablePanel1.TabIndex = 0;
			// 
			// SimpleImagePropertiesForm
			// 
			this.AcceptButton = this.buttonOK;
			this.Appearance.BackColor = Color.FromArgb(250, 250, 250);
			this.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
			this.Appearance.Options.UseBackColor = true;
			this.Appearance.Options.UseFont = true;
			this.Appearance.Options.UseForeColor = true;
			this.AutoScaleDimensions = new SizeF(7F, 17F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new Size(328, 294);
			this.Controls.Add(this.myFormMainContentTablePanel1);
			this.Controls.Add(this.formBottomPanel1);
			this.Controls.Add(this.formTopHorizontalLine);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SimpleImagePropertiesForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Bild";
			this.formBottomPanel1.ResumeLayout(false);
			this.formBottomPanel1.PerformLayout();
			((ISupportInitialize)(this.tablePanel1)).EndInit();
			this.tablePanel1.ResumeLayout(false);
			((ISupportInitialize)(this.descriptionTextBox)).EndInit();
			((ISupportInitialize)(this.nameTextBox.Properties)).EndInit();
			((ISupportInitialize)(this.nameTextBox)).EndInit();
			((ISupportInitialize)(this.myFormMainContentTablePanel1)).EndInit();
			this.myFormMainContentTablePanel1.ResumeLayout(false);
			this.myFormMainContentTablePanel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
