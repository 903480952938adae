/*
 * Edits one multi-line text element of an HTML form. Initialize copies the element's name, height,
 * default text and required flag into the editors, and FillControlsToItem writes them back.
 * IsValidToStore runs that same copy on a clone, so validation sees unsaved edits while Element
 * stays unchanged. Each editor change raises NeedUpdatUI.
 */
using System;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.HtmlForm;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.HtmlForm.Elements
{
    public partial class FormElementEditTextMultiLineUserControl : DevExpressXtraUserControlBase, IFormElementControl
    {
        public FormElementEditTextMultiLineUserControl()
        {
            InitializeComponent();
        }

        public HtmlFormElementModel Element { get; private set; }

        void IFormElementControl.Initialize(WebArticle article, HtmlFormElementModel element)
        {
            Element = element;

            nameTextBox.Text = element?.Name;
            // With no element, the height falls back to 0, which is below the spin editor's
            // minimum of 2.
            maxLengthTextBox.Value = element?.Height ?? 0;
            defaultTextBoxMultiLine.Text = element?.DefaultValue;
            inputRequiredCheckBox.Checked = element?.IsRequired ?? false;
        }

        public override void FillControlsToItem()
        {
            base.FillControlsToItem();

            coreFillControlsToItem(Element);
        }

        private void coreFillControlsToItem(HtmlFormElementModel element)
        {
            // Before Initialize, or with a null element, nothing is written and only the base step
            // runs.
            if (element == null)
                return;

            element.Name = nameTextBox.Text.Trim();
            // The spin editor holds a decimal, so a value of 5m is stored as the integer 5.
            element.Height = Convert.ToInt32(maxLengthTextBox.Value);
            element.IsRequired = inputRequiredCheckBox.Checked;
            element.DefaultValue = defaultTextBoxMultiLine.Text.Trim();
        }

        public bool IsValidToStore()
        {
            // Element is dereferenced here without a null check, so Initialize must have received
            // a non-null element first.
            var model = Element.Clone();
            coreFillControlsToItem(model);

            return HtmlFormElementValidator.IsValid(model);
        }

        public event EventHandler NeedUpdatUI;

        private void notifyNeedUpdateUI()
        {
            NeedUpdatUI?.Invoke(this, EventArgs.Empty);
        }

        private void nameTextBox_EditValueChanged(object sender, EventArgs e)
        {
            // Only the name is pushed into Element while typing, before listeners are notified.
            // The other fields wait for FillControlsToItem.
            if (Element != null)
                Element.Name = nameTextBox.Text.Trim();

            notifyNeedUpdateUI();
        }

        private void maxLengthTextBox_EditValueChanged(object sender, EventArgs e)
        {
            notifyNeedUpdateUI();
        }

        private void inputRequiredCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            notifyNeedUpdateUI();
        }

        private void defaultTextBoxMultiLine_EditValueChanged(object sender, EventArgs e)
        {
            notifyNeedUpdateUI();
        }
    }
}
