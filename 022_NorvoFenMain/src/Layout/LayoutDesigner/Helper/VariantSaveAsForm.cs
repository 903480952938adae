/*
 * Shows a modal dialog that asks for a name and an optional GUI color when a layout variant is
 * saved under a new name. Initialize fills the name box from the variant's folder name plus a
 * suffix, preloads the variant's color and remembers the starting name. Every text or color edit
 * calls PerformUpdateUI, and DoUpdateUI then decides whether OK is enabled. The chosen values are
 * exposed through NewName and NewColor, and clicking OK also persists the color as HTML text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EldaFen;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Variants;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using NorvoFen.Main.Tools;
using ZetaShortPaths;

namespace NorvoFen.Main.Layout.LayoutDesigner.Helper
{
	public class VariantSaveAsForm : DevExpressXtraFormBase
	{
		/// <summary>
		/// Set by any color edit, so that OK can be enabled even when the name is unchanged.
		/// </summary>
		private bool _didChangeColor;

		/// <summary>
		/// Compared with NewName case-insensitively; null means no name is forbidden.
		/// </summary>
		private System.Collections.Generic.ICollection<string> _forbiddenNames;

		private NorvoFen.RuntimeBusinessLogic.Layouts.Core.Layout _layout;

		private NorvoFen.RuntimeBusinessLogic.Layouts.Variants.LayoutVariant _layoutVariant;

		private string _initialFolderName;

		private System.ComponentModel.IContainer components;

		private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonOK;

		private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonCancel;

		private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl nameLabel;

		private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit nameTextBox;

		private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl guiColorLabel;

		private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel formBottomPanel1;

		private NorvoFen.Main.ColorSelection.ColorSelectWithFormUserControl guiColorEdit;

		private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFormMainContentTablePanel myFormMainContentTablePanel1;

		private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel tablePanel1;

		public VariantSaveAsForm()
		{
			this.InitializeComponent();
			if (!NorvoFen.ExtendedControls.Core.DesignModeHelper.IsDesignMode)
			{
				// Transparent stands for "no color" here, which matches selectedColor mapping
				// Transparent to null.
				this.guiColorEdit.NullColor = System.Drawing.Color.Transparent;
				this.guiColorEdit.SetAdditionalButtonText("Keine", System.Drawing.Color.Transparent);
			}
		}

		public void Initialize(string dialogTitle, string okButtonCaption, int okButtonWidthAdd, NorvoFen.RuntimeBusinessLogic.Layouts.Core.Layout layout, NorvoFen.RuntimeBusinessLogic.Layouts.Variants.LayoutVariant layoutVariant, System.Collections.Generic.ICollection<string> forbiddenNames, string nameSuffix)
		{
			this.Text = dialogTitle;
			this.buttonOK.Text = okButtonCaption;
			// OK grows by okButtonWidthAdd and moves left by the same amount, so its right edge
			// stays put: adding 20 gives width 113 at left 81 instead of 93 at 101.
			NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton mySimpleButton = this.buttonOK;
			mySimpleButton.Width = mySimpleButton.Width + okButtonWidthAdd;
			NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton mySimpleButton2 = this.buttonOK;
			mySimpleButton2.Left = mySimpleButton2.Left - okButtonWidthAdd;
			this._layout = layout;
			this._layoutVariant = layoutVariant;
			this._forbiddenNames = forbiddenNames;
			this._initialFolderName = layoutVariant?.FolderNameIntelligent;
			// A null variant yields null + " " + suffix, which the trim reduces to just the
			// suffix. A variant named "A" with suffix "copy" gives "A copy".
			this.nameTextBox.Text = (layoutVariant?.FolderNameIntelligent + " " + nameSuffix).Trim();
			this.selectedColor = layoutVariant?.GuiColor;
			// Cleared after the color is assigned, because setting ControlValue may raise
			// ValueChanged and set the flag.
			this._didChangeColor = false;
		}

		public string NewName
		{
			get
			{
				// An input that is empty or only blanks gives an empty name, which keeps OK
				// disabled.
				return ProducerStringHelper.MakeValidFolderName(this.nameTextBox.Text.Trim(), null);
			}
		}

		public System.Nullable<System.Drawing.Color> NewColor
		{
			get
			{
				return this.selectedColor;
			}
		}

		public override void DoUpdateUI(UpdateUIInformation information)
		{
			if (information.CanDoUpdateUI(base.UuiController))
			{
				base.DoUpdateUI(information);
				string newName = this.NewName;
				// OK needs three things: a non-empty name, a change from the initial name or a
				// color edit, and no case-insensitive match in _forbiddenNames. The `!= false`
				// check treats a null list as passing.
				this.buttonOK.Enabled = (!string.IsNullOrEmpty(this.NewName) && (!newName.EqualsNoCase(this._initialFolderName) || this._didChangeColor) && this._forbiddenNames?.None((string n) => n.EqualsNoCase(newName)) != false);
			}
		}

		private async void CopyLayoutNewNameForm_Load(object sender, System.EventArgs e)
		{
			// The handler is async void, so exceptions are caught and reported here instead of
			// escaping the event.
			try
			{
				this.CenterToParent();
				await this.InitiallyFillLists();
				await this.FillItemToControls();
				this.PerformUpdateUI();
			}
			catch (System.Exception exception)
			{
				MainHost.Instance.NotifyAboutException(exception);
			}
		}

		private void CopyLayoutNewNameForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
		}

		private void nameTextBox_TextChanged(object sender, System.EventArgs e)
		{
			this.PerformUpdateUI();
		}

		private string selectedColorHtml
		{
			get
			{
				System.Nullable<System.Drawing.Color> color = this.selectedColor;
				return color.HasValue ? ColorConvertingHelper.Instance.ConvertColorToHtmlColor(color.Value) : null;
			}
		}

		private System.Nullable<System.Drawing.Color> selectedColor
		{
			get
			{
				System.Nullable<System.Drawing.Color> result = ColorConvertingHelper.Instance.ConvertHtmlColorToColor(this.guiColorEdit.ControlValue as string);
				// Empty and Transparent both become null, so "no color" has one representation.
				return result.HasValue && result.Value != System.Drawing.Color.Empty && result.Value != System.Drawing.Color.Transparent ? result : default;
			}
			set
			{
				// A null value, Empty or Transparent clears the editor instead of storing a color
				// string.
				this.guiColorEdit.ControlValue = (!value.HasValue || value.Value == System.Drawing.Color.Empty || value.Value == System.Drawing.Color.Transparent) ? null : ColorConvertingHelper.Instance.ConvertColorToHtmlColor(value.Value);
			}
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// Runs before the OK DialogResult closes the form and stores null when no color is
			// chosen.
			PersistanceHelper.SaveValue("VariantSaveAs.GuiColor", this.selectedColorHtml);
		}

		private void guiColorEdit_EditControlValueChanged(object sender, System.EventArgs eventArgs)
		{
			this._didChangeColor = true;
			this.PerformUpdateUI();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the two-row grid for name and color and a footer that holds OK and Cancel as the
		/// accept and cancel buttons.
		/// </summary>
		private void InitializeComponent()
		{
			this.buttonOK = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
			this.buttonCancel = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
			this.nameLabel = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
			this.nameTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
			this.guiColorEdit = new NorvoFen.Main.ColorSelection.ColorSelectWithFormUserControl();
			this.guiColorLabel = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
			this.formBottomPanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel();
			this.tablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel();
			this.myFormMainContentTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFormMainContentTablePanel();
			this.nameTextBox.BeginInit();
			this.nameTextBox.Properties.BeginInit();
			this.formBottomPanel1.SuspendLayout();
			this.tablePanel1.BeginInit();
			this.tablePanel1.SuspendLayout();
			this.myFormMainContentTablePanel1.BeginInit();
			this.myFormMainContentTablePanel1.SuspendLayout();
			base.SuspendLayout();
			this.buttonOK.Appearance.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
			this.buttonOK.Appearance.Options.UseFont = true;
			this.buttonOK.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
			this.buttonOK.AppearanceDisabled.Options.UseForeColor = true;
			this.tablePanel1.SetColumn(this.buttonOK, 1);
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			this.buttonOK.InternalCaptionOffset = new System.Drawing.Point(0, 0);
			this.buttonOK.InternalImageOffset = new System.Drawing.Point(0, 0);
			this.buttonOK.Location = new System.Drawing.Point(101, 0);
			this.buttonOK.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
			this.buttonOK.Name = "buttonOK";
			this.tablePanel1.SetRow(this.buttonOK, 0);
			this.buttonOK.Size = new System.Drawing.Size(93, 26);
			this.buttonOK.TabIndex = 0;
			this.buttonOK.Text = "SPEICHERN";
			this.buttonOK.WantDrawFocusRectangle = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			this.buttonCancel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
			this.buttonCancel.Appearance.Options.UseFont = true;
			this.buttonCancel.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
			this.buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
			this.tablePanel1.SetColumn(this.buttonCancel, 2);
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			this.buttonCancel.InternalCaptionOffset = new System.Drawing.Point(0, 0);
			this.buttonCancel.InternalImageOffset = new System.Drawing.Point(0, 0);
			this.buttonCancel.Location = new System.Drawing.Point(199, 0);
			this.buttonCancel.Margin = new System.Windows.Forms.Padding(0);
			this.buttonCancel.Name = "buttonCancel";
			this.tablePanel1.SetRow(this.buttonCancel, 0);
			this.buttonCancel.Size = new System.Drawing.Size(93, 26);
			this.buttonCancel.TabIndex = 1;
			this.buttonCancel.Text = "ABBRECHEN";
			this.buttonCancel.WantDrawFocusRectangle = true;
			this.nameLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.nameLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
			this.nameLabel.Appearance.Options.UseFont = true;
			this.nameLabel.Appearance.Options.UseForeColor = true;
			this.myFormMainContentTablePanel1.SetColumn(this.nameLabel, 0);
			this.nameLabel.IsGrayed = false;
			this.nameLabel.Location = new System.Drawing.Point(16, 22);
			this.nameLabel.Name = "nameLabel";
			this.myFormMainContentTablePanel1.SetRow(this.nameLabel, 0);
			this.nameLabel.Size = new System.Drawing.Size(38, 17);
			this.nameLabel.TabIndex = 0;
			this.nameLabel.Text = "&Name:";
			this.myFormMainContentTablePanel1.SetColumn(this.nameTextBox, 1);
			this.myFormMainContentTablePanel1.SetColumnSpan(this.nameTextBox, 2);
			this.nameTextBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.nameTextBox.Location = new System.Drawing.Point(62, 16);
			this.nameTextBox.Name = "nameTextBox";
			this.nameTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.nameTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
			this.nameTextBox.Properties.Appearance.Options.UseFont = true;
			this.nameTextBox.Properties.Appearance.Options.UseForeColor = true;
			this.nameTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
			this.nameTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.nameTextBox.Properties.AutoHeight = false;
			this.nameTextBox.Properties.NullValuePrompt = null;
			this.nameTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly | DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue;
			this.myFormMainContentTablePanel1.SetRow(this.nameTextBox, 0);
			this.nameTextBox.Size = new System.Drawing.Size(244, 30);
			this.nameTextBox.TabIndex = 1;
			this.nameTextBox.TextChanged += new System.EventHandler(this.nameTextBox_TextChanged);
			this.guiColorEdit.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
			this.guiColorEdit.Appearance.Font = new System.Drawing.Font("Segoe UI", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.guiColorEdit.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
			this.guiColorEdit.Appearance.Options.UseBackColor = true;
			this.guiColorEdit.Appearance.Options.UseFont = true;
			this.guiColorEdit.Appearance.Options.UseForeColor = true;
			this.guiColorEdit.AutoScrollPositionX = 0;
			this.guiColorEdit.AutoScrollPositionY = 0;
			this.guiColorEdit.AutoSize = true;
			this.guiColorEdit.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.myFormMainContentTablePanel1.SetColumn(this.guiColorEdit, 1);
			this.guiColorEdit.Dock = System.Windows.Forms.DockStyle.Top;
			this.guiColorEdit.IsModified = false;
			this.guiColorEdit.Location = new System.Drawing.Point(62, 53);
			this.guiColorEdit.Margin = new System.Windows.Forms.Padding(0);
			this.guiColorEdit.Name = "guiColorEdit";
			this.myFormMainContentTablePanel1.SetRow(this.guiColorEdit, 1);
			this.guiColorEdit.Size = new System.Drawing.Size(102, 30);
			this.guiColorEdit.TabIndex = 3;
			this.guiColorEdit.ValueChanged += new System.EventHandler(this.guiColorEdit_EditControlValueChanged);
			this.guiColorLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.guiColorLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
			this.guiColorLabel.Appearance.Options.UseFont = true;
			this.guiColorLabel.Appearance.Options.UseForeColor = true;
			this.myFormMainContentTablePanel1.SetColumn(this.guiColorLabel, 0);
			this.guiColorLabel.IsGrayed = false;
			this.guiColorLabel.Location = new System.Drawing.Point(16, 59);
			this.guiColorLabel.Name = "guiColorLabel";
			this.myFormMainContentTablePanel1.SetRow(this.guiColorLabel, 1);
			this.guiColorLabel.Size = new System.Drawing.Size(36, 17);
			this.guiColorLabel.TabIndex = 2;
			this.guiColorLabel.Text = "&Farbe:";
			this.formBottomPanel1.Controls.Add(this.tablePanel1);
			this.formBottomPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.formBottomPanel1.Location = new System.Drawing.Point(0, 105);
			this.formBottomPanel1.Name = "formBottomPanel1";
			this.formBottomPanel1.Size = new System.Drawing.Size(322, 44);
			this.formBottomPanel1.TabIndex = 1;
			this.tablePanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.tablePanel1.Appearance.Options.UseBackColor = true;
			this.tablePanel1.AutoSize = false;
			this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[]
			{
				new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 100f),
				new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 98f),
				new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 93f)
			});
			this.tablePanel1.Controls.Add(this.buttonCancel);
			this.tablePanel1.Controls.Add(this.buttonOK);
			this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tablePanel1.Location = new System.Drawing.Point(15, 9);
			this.tablePanel1.Name = "tablePanel1";
			this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[]
			{
				new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 26f),
				new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 100f)
			});
			this.tablePanel1.Size = new System.Drawing.Size(292, 26);
			this.tablePanel1.TabIndex = 5;
			this.myFormMainContentTablePanel1.AutoSize = true;
			this.myFormMainContentTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[]
			{
				new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 5f),
				new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 50f),
				new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 100f)
			});
			this.myFormMainContentTablePanel1.Controls.Add(this.nameLabel);
			this.myFormMainContentTablePanel1.Controls.Add(this.nameTextBox);
			this.myFormMainContentTablePanel1.Controls.Add(this.guiColorEdit);
			this.myFormMainContentTablePanel1.Controls.Add(this.guiColorLabel);
			this.myFormMainContentTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myFormMainContentTablePanel1.Location = new System.Drawing.Point(0, 0);
			this.myFormMainContentTablePanel1.Name = "myFormMainContentTablePanel1";
			this.myFormMainContentTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[]
			{
				new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26f),
				new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26f),
				new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 100f)
			});
			this.myFormMainContentTablePanel1.Size = new System.Drawing.Size(322, 105);
			this.myFormMainContentTablePanel1.TabIndex = 0;
			base.AcceptButton = this.buttonOK;
			base.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
			base.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
			base.Appearance.Options.UseBackColor = true;
			base.Appearance.Options.UseFont = true;
			base.Appearance.Options.UseForeColor = true;
			base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 17f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.CancelButton = this.buttonCancel;
			base.ClientSize = new System.Drawing.Size(322, 149);
			base.Controls.Add(this.myFormMainContentTablePanel1);
			base.Controls.Add(this.formBottomPanel1);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "VariantSaveAsForm";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Variante speichern";
			base.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CopyLayoutNewNameForm_FormClosing);
			base.Load += new System.EventHandler(this.CopyLayoutNewNameForm_Load);
			this.nameTextBox.Properties.EndInit();
			this.nameTextBox.EndInit();
			this.formBottomPanel1.ResumeLayout(false);
			this.formBottomPanel1.PerformLayout();
			this.tablePanel1.EndInit();
			this.tablePanel1.ResumeLayout(false);
			this.myFormMainContentTablePanel1.EndInit();
			this.myFormMainContentTablePanel1.ResumeLayout(false);
			this.myFormMainContentTablePanel1.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
