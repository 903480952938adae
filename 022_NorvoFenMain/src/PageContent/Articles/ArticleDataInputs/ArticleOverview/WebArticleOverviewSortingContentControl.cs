/*
 * Edits two sort settings for a web article overview: a sort field chosen in a combo box and a
 * descending or ascending choice shown as two radio buttons. Initialize must run with the owning
 * form before GetValues or SetValues, because both read the owner's field definition name to build
 * the dictionary keys name + "SortField" and name + "SortDescending". InitiallyFillLists must also
 * run before SetValues, since SetValues looks for the stored value among the combo box items.
 */
using System;

using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

using ZetaShortPaths;

using Zeta.VoyagerLibrary.Core.Common;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.ArticleOverview
{
    public partial class WebArticleOverviewSortingContentControl : DevExpressXtraUserControlBase
    {
        public WebArticleOverviewSortingContentControl()
        {
            InitializeComponent();
        }

        private WebArticleOverviewForm _owner;
        /// <summary>
        /// Keeps the owning form; GetValues and SetValues read its FieldDef, so they depend on this
        /// call having happened.
        /// </summary>
        public void Initialize(WebArticleOverviewForm owner)
        {
            _owner = owner;
        }

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            // The base update runs only when the information allows it for this control's
            // controller.
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);
            }
        }

        public override void InitiallyFillLists()
        {
            base.InitiallyFillLists();

            // INFO: Anfang sortArticlesByComboBox
            sortArticlesByComboBox.Properties.Items.Clear();
            // Each item pairs a localized caption with a fixed value; the second element is what
            // gets stored and compared, so these strings must stay in step with saved data.
            sortArticlesByComboBox.Properties.Items.Add(new MyTuple<string, string>(Resources.CreationDate, "DateCreated"));
            sortArticlesByComboBox.Properties.Items.Add(new MyTuple<string, string>(Resources.Name, "Name"));
            sortArticlesByComboBox.Properties.Items.Add(new MyTuple<string, string>(Resources.Position, "Position"));
            sortArticlesByComboBox.Properties.Items.Add(new MyTuple<string, string>(Resources.Creator, "Creator"));
            // INFO: Ende sortArticlesByComboBox
        }

        public void GetValues(StringObjectDictionary valuesToWriteTo)
        {
            WebStyleFieldDefinitionBase genericFieldDefinition = _owner.FieldDef;
            string key = genericFieldDefinition.Name;

            // INFO: Anfang sortArticlesByComboBox
            Tuple<string, string> selectedListElement = (Tuple<string, string>)sortArticlesByComboBox.SelectedItem;
            // Only the item's value, such as "Name", is written, never the caption; for the
            // direction, only the descending flag is stored.
            valuesToWriteTo[key + "SortField"] = selectedListElement.Item2;
            // INFO: Ende sortArticlesByComboBox

            // INFO: Anfang sortDescendingRadioButton
            valuesToWriteTo[key + "SortDescending"] = sortDescendingRadioButton.Checked;
            // INFO: Ende sortDescendingRadioButton
        }

        public void SetValues(StringObjectDictionary valuesToReadFrom)
        {
            WebStyleFieldDefinitionBase genericFieldDefinition = _owner.FieldDef;
            string key = genericFieldDefinition.Name;

            // INFO: Anfang sortArticlesByComboBox
            string sortArticlesByComboBoxValue = ConvertHelper.ToString(valuesToReadFrom[key + "SortField"], string.Empty);

            // The first item is selected up front, so an empty or unknown stored value falls back
            // to sorting by creation date.
            sortArticlesByComboBox.SelectedIndex = 0;
            if (!string.IsNullOrEmpty(sortArticlesByComboBoxValue))
                foreach (Tuple<string, string> tuple in sortArticlesByComboBox.Properties.Items)
                {
                    string tupleValue = tuple.Item2;
                    // The match ignores case, so a stored "position" still selects the Position
                    // item; the loop stops at the first match.
                    if (tupleValue.EqualsNoCase(sortArticlesByComboBoxValue))
                    {
                        sortArticlesByComboBox.SelectedItem = tuple;
                        break;
                    }
                }
            // INFO: Ende sortArticlesByComboBox

            // INFO: Anfang sortDescendingRadioButton
            bool sortDescendingRadioButtonValue = ConvertHelper.ToBoolean(valuesToReadFrom[key + "SortDescending"], true);
            // A missing value converts to true, so descending sorting is the default.
            sortDescendingRadioButton.Checked = sortDescendingRadioButtonValue;
            // Both buttons are set explicitly, so exactly one of the pair is checked.
            sortAscendingRadioButton.Checked = !sortDescendingRadioButtonValue; // Ja, ist als Boolean gemappt.
            // INFO: Ende sortDescendingRadioButton
        }
    }
}
