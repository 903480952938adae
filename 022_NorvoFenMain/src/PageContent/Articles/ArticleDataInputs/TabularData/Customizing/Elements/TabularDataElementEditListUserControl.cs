/*
 * Edits a list-type table column: SetInformation loads a column model's name, raw list values and
 * HTML attributes into the editors, and GetInformation writes the trimmed text back. Typing a name
 * also updates the held model at once and raises NeedUpdatUI. Picking a non-list type in the combo
 * hands control to SelfSwitchToType.
 */
using System;
using DevExpress.XtraEditors;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.TabularData;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomMemoEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.TabularData.Customizing.Elements {
    public partial class TabularDataElementEditListUserControl : TabularDataElementBaseControl, ITabularDataElementControl {
        TabularDataColumnModel _element;

        public event EventHandler? NeedUpdatUI;
        void notifyNeedUpdateUI() {
            this.NeedUpdatUI?.Invoke(this, EventArgs.Empty);
        }

        public TabularDataElementEditListUserControl() {
            InitializeComponent();
            // The type list is filled only at runtime and preselects List, so the combo matches
            // this control's kind.
            if (!DesignModeHelper.IsDesignMode) {
                this.ElementTypeFillProtect(() => {
                    TabularDataElementHelper.FillElementTypes(elementTypeComboBox);
                    TabularDataElementHelper.SelectType(elementTypeComboBox, TabularDataColumnType.List);
                });
            }
        }

        TabularDataColumnModel ITabularDataElementControl.Element {
            get {
                return this._element;
            }
        }

        void ITabularDataElementControl.SetInformation(TabularDataColumnModel element) {
            this._element = element;

            // Setting these texts fires nameTextBox_EditValueChanged, so _element must be assigned
            // first, as above.
            this.nameTextBox.Text = element.Name;
            this.optionsTextBox.Text = element.RawListValues;
            this.htmlTableAttributesTextBox.Text = element.HtmlAttributes;

            this.nameTextBox.Focus();
            this.nameTextBox.Select();
        }

        void ITabularDataElementControl.GetInformation(TabularDataColumnModel element) {
            // Trimming stores "  Price " as "Price".
            element.Name = nameTextBox.Text.Trim();
            element.RawListValues = this.optionsTextBox.Text.Trim();
            element.HtmlAttributes = this.htmlTableAttributesTextBox.Text.Trim();
        }

        bool ITabularDataElementControl.IsValidToStore() {
            // Whitespace-only names fail here, matching the empty string that GetInformation would
            // store after trimming.
            return !string.IsNullOrWhiteSpace(nameTextBox.Text);
        }

        void nameTextBox_EditValueChanged(object sender, EventArgs e) {
            // Writes straight into the model from SetInformation, so listeners see the new name
            // before GetInformation runs.
            _element.Name = this.nameTextBox.Text.Trim();
            this.notifyNeedUpdateUI();
        }

        private void elementTypeComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            this.ElementTypeChangeProtect(() => {
                var type = TabularDataElementHelper.GetSelectedType(elementTypeComboBox);
                // Reselecting List leaves this control in place; only other types cause a switch.
                if (type != TabularDataColumnType.List) {
                    this.SelfSwitchToType(this, type);
                }
            });
        }
    }
}
