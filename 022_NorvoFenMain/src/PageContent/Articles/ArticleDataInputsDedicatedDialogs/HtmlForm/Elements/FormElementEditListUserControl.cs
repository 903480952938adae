/*
 * Edits a list-type HTML form element. Initialize copies an HtmlFormElementModel into the controls
 * and keeps it as Element, and FillControlsToItem writes the control values back into it.
 * IsValidToStore checks the current input on a clone, so Element is left unchanged. Every edit
 * raises NeedUpdatUI, but only a name change is also written straight into Element.
 */
using System;
using DevExpress.XtraEditors;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.HtmlForm;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.HtmlForm.Elements;

public partial class FormElementEditListUserControl : DevExpressXtraUserControlBase, IFormElementControl {

	/// <summary>
	/// Konstruktor
	/// </summary>
	public FormElementEditListUserControl() {
		InitializeComponent();
	}

	public override void FillControlsToItem() {
		base.FillControlsToItem();
		coreFillControlsToItem(Element);
	}
	
	void IFormElementControl.Initialize(WebArticle article, HtmlFormElementModel element) {
		Element = element;
		nameTextBox.Text = element?.Name;
		// A null element gives 0 here, null texts and unchecked boxes.
		maxLengthTextBox.Value = element?.Height ?? 0;
		inputRequiredCheckBox.Checked = element?.IsRequired ?? false;
		multiSelectCheckEdit.Checked = element?.IsMultiLine ?? false;
		optionsTextBox.Text = element?.Value;
		defaultTextBox.Text = element?.DefaultValue;
	}

	/// <summary>
	/// Trims all texts, and does nothing for a null model.
	/// </summary>
	private void coreFillControlsToItem(HtmlFormElementModel? element) {
		if (element != null) {
			element.Name = nameTextBox.Text.Trim();
			element.Value = optionsTextBox.Text.Trim();
			// The row count comes from the spin edit, set to whole numbers from 1 to 50.
			element.Height = Convert.ToInt32(maxLengthTextBox.Value);
			element.IsRequired = inputRequiredCheckBox.Checked;
			element.IsMultiLine = multiSelectCheckEdit.Checked;
			element.DefaultValue = defaultTextBox.Text.Trim();
		}
	}

	public bool IsValidToStore() {
		// Element must already be set by Initialize.
		var clone = Element.Clone();
		coreFillControlsToItem(clone);
		return HtmlFormElementValidator.IsValid(clone);
	}

	public event EventHandler? NeedUpdatUI;

	private void notifyNeedUpdateUI() {
		NeedUpdatUI?.Invoke(this, EventArgs.Empty);
	}

	public HtmlFormElementModel? Element { get; private set; }

	private void nameTextBox_EditValueChanged(object sender, EventArgs e) {
		if (Element != null) {
			// Listeners of NeedUpdatUI already see the trimmed name in Element, while the other
			// fields wait for FillControlsToItem.
			Element.Name = nameTextBox.Text.Trim();
		}
		notifyNeedUpdateUI();
	}

	private void defaultTextBox_EditValueChanged(object sender, EventArgs e) {
		notifyNeedUpdateUI();
	}

	private void optionsTextBox_EditValueChanged(object sender, EventArgs e) {
		notifyNeedUpdateUI();
	}

	private void maxLengthTextBox_EditValueChanged(object sender, EventArgs e) {
		notifyNeedUpdateUI();
	}

	private void inputRequiredCheckBox_CheckedChanged(object sender, EventArgs e) {
		notifyNeedUpdateUI();
	}

	private void multiSelectCheckEdit_CheckedChanged(object sender, EventArgs e) {
		notifyNeedUpdateUI();
	}
}
