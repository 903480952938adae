/*
 * Lets the user edit one single-line text input of an HTML form: its name, maximum length, whether
 * it is required, its default value and its HTML5 type. Initialize must run first: it stores the
 * article and element, fills the type list from the article style, copies the element's values
 * into the controls and picks a type. FillControlsToItem writes the controls back into Element.
 * IsValidToStore writes them into a clone and validates the clone, leaving Element unchanged.
 * Every edit raises NeedUpdatUI.
 */
using DevExpress.XtraEditors.DXErrorProvider;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.WinForms;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.HtmlForm;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.HtmlForm.Elements
{
    public partial class FormElementEditTextSingleLineUserControl : DevExpressXtraUserControlBase, IFormElementControl
    {
        /// <summary>
        /// Set by Initialize and read later to get the article style for the type list and the
        /// default type.
        /// </summary>
        private WebArticle _article;

        public FormElementEditTextSingleLineUserControl()
        {
            InitializeComponent();
        }

        public HtmlFormElementModel Element { get; private set; }

        /// <summary>
        /// Fills the list only while it is empty, so later Initialize calls keep the first list;
        /// with no WebArticleStyle the list stays empty.
        /// </summary>
        private void ensureTypes()
        {
            if (typeComboBox.Properties.Items.Count <= 0)
            {
                var articleStyle = _article?.ArticleStyle as WebArticleStyle;

                typeComboBox.Properties.Items.Clear();

                if (articleStyle != null)
                {
                    foreach (var x in StyleDefaultHelper.GetDefaultList(articleStyle, "_element-inputtype_values"))
                    {
                        typeComboBox.Properties.Items.Add(x);
                    }
                }
            }
        }

        async void IFormElementControl.Initialize(WebArticle article, HtmlFormElementModel element)
        {
            _article = article;
            Element = element;

            ensureTypes();

            nameTextBox.Text = element?.Name;
            // The maximum length is kept in the element's Height; a null element or missing height
            // shows as 0.
            maxLengthTextBox.Value = (decimal)(element?.Height ?? 0);
            defaultTextBox.Text = element?.DefaultValue;
            inputRequiredCheckBox.Checked = element?.IsRequired ?? false;

            bool found = false;

            // Each item is a Tuple whose Item2 is the value stored in InputType.
            foreach (Tuple<string, string> e in typeComboBox.Properties.Items)
            {
                if (e.Item2 == element?.InputType)
                {
                    typeComboBox.SelectedItem = e;
                    found = true;
                    break;
                }
            }

            // If the element's own type is not in the list, the style's default type is tried
            // next.
            if (!found)
            {
                var articleStyle = _article?.ArticleStyle as WebArticleStyle;

                var def = articleStyle != null ? StyleDefaultHelper.GetDefault(articleStyle, "_element-inputtype") : null;

                foreach (Tuple<string, string> e in typeComboBox.Properties.Items)
                {
                    if (e.Item2 == def)
                    {
                        typeComboBox.SelectedItem = e;
                        found = true;
                        break;
                    }
                }
            }

            // Last resort when neither the element's type nor the style default matches any item.
            if (!found)
            {
                typeComboBox.SelectedIndex = 0;
            }

            await Task.CompletedTask;
        }

        public override void FillControlsToItem()
        {
            base.FillControlsToItem();

            coreFillControlsToItem(this.Element);
        }

        private void coreFillControlsToItem(HtmlFormElementModel element)
        {
            if (element != null)
            {
                element.Name = nameTextBox.Text.Trim();
                // The spinner allows whole numbers only (IsFloatValue is false, MaxValue 1000), so
                // the conversion gives values such as 0 or 250.
                element.Height = Convert.ToInt32(maxLengthTextBox.Value);
                element.IsRequired = inputRequiredCheckBox.Checked;
                element.DefaultValue = defaultTextBox.Text.Trim();
                // With no selection, InputType becomes an empty string rather than null.
                element.InputType = ((Tuple<string, string>)typeComboBox.SelectedItem)?.Item2 ?? string.Empty;
            }
        }

        public bool IsValidToStore()
        {
            // Validation works on a clone so that a failed check never changes Element; Element
            // must already be set by Initialize.
            var item = this.Element.Clone();

            coreFillControlsToItem(item);

            return HtmlFormElementValidator.IsValid(item);
        }

        public event EventHandler NeedUpdatUI;

        private void notifyNeedUpdateUI()
        {
            NeedUpdatUI?.Invoke(this, EventArgs.Empty);
        }

        private void nameTextBox_EditValueChanged(object sender, EventArgs e)
        {
            if (Element != null)
            {
                // The name is copied into Element as the user types, whereas the other handlers
                // only raise the event and leave their values to FillControlsToItem.
                Element.Name = nameTextBox.Text.Trim();
            }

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

        private void defaultTextBox_EditValueChanged(object sender, EventArgs e)
        {
            notifyNeedUpdateUI();
        }

        private void typeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            notifyNeedUpdateUI();
        }
    }
}
