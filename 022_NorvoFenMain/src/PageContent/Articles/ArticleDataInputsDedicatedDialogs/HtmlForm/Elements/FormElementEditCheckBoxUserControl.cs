/*
 * Edits one check-box form element. Initialize keeps a reference to the element and copies its
 * name, required flag, option text and default value into the editors. Only the name is written
 * back while typing; the other three fields reach the element when FillControlsToItem runs.
 * IsValidToStore validates the current editor values on a clone, so checking leaves the element as
 * it is. Every editor change raises NeedUpdatUI so the host can refresh.
 */
using System;

using System.Windows.Forms;

using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.HtmlForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomMemoEdit;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.HtmlForm.Elements
{
    public partial class FormElementEditCheckBoxUserControl : DevExpressXtraUserControlBase, IFormElementControl
    {
        public FormElementEditCheckBoxUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A null element leaves the editors empty and unchecked and Element null, so later fills
        /// skip writing.
        /// </summary>
        void IFormElementControl.Initialize(WebArticle article, HtmlFormElementModel element)
        {
            // Element is assigned before the editors are filled, so a change handler that fires
            // during filling already sees it.
            Element = element;
            nameTextBox.Text = element?.Name;
            inputRequiredCheckBox.Checked = element?.IsRequired ?? false;
            optionsTextBox.Text = element?.Value;
            defaultTextBox.Text = element?.DefaultValue;
        }

        /// <summary>
        /// The element being edited.
        /// </summary>
        public HtmlFormElementModel Element { get; private set; }

        /// <summary>
        /// Fills the control values into the item.
        /// </summary>
        public override void FillControlsToItem()
        {
            base.FillControlsToItem();
            // The base class fills its part first; then the editor values go into Element, which
            // is skipped when Element is null.
            coreFillControlsToItem(Element);
        }

        /// <summary>
        /// Core method to fill control values into an element.
        /// </summary>
        /// <param name="element">Element to fill with control values.</param>
        private void coreFillControlsToItem(HtmlFormElementModel element)
        {
            if (element is { } e)
            {
                // Each text is trimmed before storing, so "  Yes " becomes "Yes"; the check box
                // value is copied as is.
                e.Name = nameTextBox.Text.Trim();
                e.IsRequired = inputRequiredCheckBox.Checked;
                e.Value = optionsTextBox.Text.Trim();
                e.DefaultValue = defaultTextBox.Text.Trim();
            }
        }

        /// <summary>
        /// Checks if the current values are valid to store.
        /// </summary>
        /// <returns><c>true</c> if the values are valid; otherwise, <c>false</c>.</returns>
        public bool IsValidToStore()
        {
            // Filling a clone instead of Element lets unsaved input be validated without changing
            // the edited element.
            HtmlFormElementModel clone = Element.Clone();
            coreFillControlsToItem(clone);
            return HtmlFormElementValidator.IsValid(clone);
        }

        /// <summary>
        /// Occurs when UI update is needed.
        /// </summary>
        public event EventHandler NeedUpdatUI;

        /// <summary>
        /// Notifies that UI update is needed.
        /// </summary>
        private void notifyNeedUpdateUI()
        {
            // With no subscribers the null-conditional call does nothing.
            NeedUpdatUI?.Invoke(this, EventArgs.Empty);
        }

        private void nameTextBox_EditValueChanged(object sender, EventArgs e)
        {
            if (Element != null)
            {
                // The name is the only field mirrored into Element on every edit, so a NeedUpdatUI
                // handler already reads the trimmed new name.
                Element.Name = nameTextBox.Text.Trim();
            }
            notifyNeedUpdateUI();
        }

        private void defaultTextBox_EditValueChanged(object sender, EventArgs e)
        {
            notifyNeedUpdateUI();
        }

        private void optionsTextBox_EditValueChanged(object sender, EventArgs e)
        {
            notifyNeedUpdateUI();
        }

        private void inputRequiredCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            notifyNeedUpdateUI();
        }
    }
}
