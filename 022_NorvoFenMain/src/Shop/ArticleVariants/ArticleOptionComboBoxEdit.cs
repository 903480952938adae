/*
 * Combo box editor whose constructor styles a settings item (Segoe UI 10pt, grey disabled text,
 * one drop-down button, no auto height) and copies it into Properties.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using System.ComponentModel;
using System.Drawing;
using NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;

namespace NorvoFen.Main.Shop.ArticleVariants;

public sealed class ArticleOptionComboBoxEdit : MyComboBoxEdit {
	public ArticleOptionComboBoxEdit() {
		InitializeComponent();
	}

	private RepositoryItemMyComboBoxEdit fProperties = null!;

	private void InitializeComponent() {
		fProperties = new RepositoryItemMyComboBoxEdit();
		((ISupportInitialize)fProperties).BeginInit();
		SuspendLayout();
		// 
		// fProperties
		// 
		fProperties.AllowFocused = false;
		fProperties.Appearance.Font = new Font("Segoe UI", 10F);
		fProperties.Appearance.Options.UseFont = true;
		fProperties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
		fProperties.AppearanceDisabled.Options.UseForeColor = true;
		fProperties.AutoHeight = false;
		fProperties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
		fProperties.Name = "fProperties";
		fProperties.NullValuePrompt = null;
		fProperties.ShowNullValuePrompt = ShowNullValuePromptOptions.EmptyValue | ShowNullValuePromptOptions.EditorFocused;
		Properties.Assign(fProperties);
		// 
		// ArticleOptionComboBoxEdit
		// 
		Size = new Size(100, 30);
		((ISupportInitialize)fProperties).EndInit();
		ResumeLayout(false);
	}
}
