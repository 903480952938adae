/*
 * Lets the user edit a numeric tabular data column. SetInformation loads the column's name and
 * HTML attributes into the text boxes, GetInformation writes their trimmed text back, and
 * IsValidToStore requires a non-blank name. Edits to the name are also copied straight into the
 * held element and announced through NeedUpdatUI. The type combo box is filled and set to Numeric
 * at construction, but only at run time.
 */
using System;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.TabularData;
using NorvoFen.ExtendedControls.Core;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.TabularData.Customizing.Elements
{
    public partial class TabularDataElementEditNumericUserControl : TabularDataElementBaseControl, ITabularDataElementControl
    {
        private TabularDataColumnModel _element;

        public TabularDataElementEditNumericUserControl()
        {
            InitializeComponent();

            if (!DesignModeHelper.IsDesignMode)
            {
                ElementTypeFillProtect(delegate
                                           {
                                               TabularDataElementHelper.FillElementTypes(elementTypeComboBox);
                                               TabularDataElementHelper.SelectType(elementTypeComboBox, TabularDataColumnType.Numeric);
                                           });
            }
        }

        TabularDataColumnModel ITabularDataElementControl.Element
        {
            get { return _element; }
        }

        void ITabularDataElementControl.SetInformation(TabularDataColumnModel element)
        {

            // The element is stored before the text is set, so any EditValueChanged raised by
            // setting the name writes into this element.
            _element = element;

            nameTextBox.Text = element.Name;
            htmlTableAttributesTextBox.Text = element.HtmlAttributes;
            nameTextBox.Focus();
            nameTextBox.Select();
        }

        void ITabularDataElementControl.GetInformation(TabularDataColumnModel element)
        {
            element.Name = nameTextBox.Text.Trim();
            element.HtmlAttributes = htmlTableAttributesTextBox.Text.Trim();
        }

        bool ITabularDataElementControl.IsValidToStore()
        {
            // A whitespace-only name counts as empty, which matches the trimming in
            // GetInformation.
            return !string.IsNullOrWhiteSpace(nameTextBox.Text);
        }

        public event EventHandler NeedUpdatUI;

        private void notifyNeedUpdateUI()
        {
            // The handler is copied to a local first, so one removed between the null check and
            // the call still runs safely.
            var ev = NeedUpdatUI;

            if (ev != null)
                ev(this, EventArgs.Empty);
        }

        private void nameTextBox_EditValueChanged(object sender, EventArgs e)
        {
            // The trimmed name is written right away so listeners to NeedUpdatUI see the current
            // name.
            this._element.Name = this.nameTextBox.Text.Trim();
            notifyNeedUpdateUI();
        }

        private void elementTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ElementTypeChangeProtect(delegate
                                         {
                TabularDataColumnType? type = TabularDataElementHelper.GetSelectedType(elementTypeComboBox);

                if (type != TabularDataColumnType.Data)
                {
                    SelfSwitchToType(this, type);
                }
            });
            
        }
    }
}
