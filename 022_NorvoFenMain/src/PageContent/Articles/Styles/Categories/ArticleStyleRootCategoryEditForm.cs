/*
 * Edits one root category of a web style in a dialog. Initialize copies the category's fields into
 * the editors. The Load handler then fills the child-category list from that same object and
 * refreshes the button state, and OK writes the editors and the list back into it. Initialize has
 * to run before the form loads, because the Load path reads the child categories of the stored
 * item. New and Delete change the item's child collection directly and then rebuild the list.
 * Every editor change calls PerformUpdateUI to recompute which buttons are enabled.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Categories;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using DevExpress.XtraGrid;
using NorvoFen.RuntimeBusinessLogic.Layouts;

namespace NorvoFen.Main.PageContent.Articles.Styles.Categories
{
    public partial class ArticleStyleRootCategoryEditForm : DevExpressXtraFormBase
    {
        /// <summary>
        /// The category being edited, held by reference and not copied. It is null until Initialize
        /// is called.
        /// </summary>
        private WebStyleRootCategory _item;

        public ArticleStyleRootCategoryEditForm()
        {
            InitializeComponent();
        }

        #region UI Updating

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);

                // Edit and Delete both cast SelectedItem, so they are enabled only while a child
                // is selected.
                buttonDelete.Enabled = categoriesListBox.SelectedItem != null;
                buttonEdit.Enabled = categoriesListBox.SelectedItem != null;

                // OK needs both names non-blank after trimming; for example "  " trims to length 0
                // and disables OK.
                CmdOK.Enabled = uiNameTextEdit.Text.Trim().Length > 0 && internalNameTextExit.Text.Trim().Length > 0;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// The list is filled before FillItemToControls runs, and the UI refresh comes last so
        /// button states reflect the loaded data. As an async void handler, it reports exceptions
        /// instead of letting them escape.
        /// </summary>
        private async void PageItemStyleRootCategoryEditForm_Load(object sender, EventArgs e)
        {
            try
            {
                CenterToParent();

                // fill controls
                await InitiallyFillLists();

                // fill item to controls
                await FillItemToControls();

                // update ui
                PerformUpdateUI();
            }
            catch (Exception exp)
            {
                MainHost.Instance.NotifyAboutException(exp);
            }
        }

        private async void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The OK button has already set DialogResult to OK. Clearing it to None keeps the
                // form open while the write-back is awaited, and restoring it afterwards closes
                // the form. If FillControlsToItem throws, DialogResult stays None and the dialog
                // remains open.
                var currentDialogResult = DialogResult;
                DialogResult = System.Windows.Forms.DialogResult.None;

                await FillControlsToItem();

                DialogResult = currentDialogResult;
            }
            catch (Exception exp)
            {
                MainHost.Instance.NotifyAboutException(exp);
            }
        }

        #endregion

        #region Public Method

        /// <summary>
        /// Must be called before the form is shown, because the Load path reads
        /// _item.ChildCategories.
        /// </summary>
        public void Initialize(WebStyleRootCategory item)
        {
            _item = item;

            uiNameTextEdit.Text = item.UIName;
            orderPositionControl.Value = item.OrderPosition;
            isDefaultCheckEdit.Checked = item.IsDefaultCategory;
            internalNameTextExit.Text = item.InternalName;
            isSelectableCheckEdit.Checked = item.IsSelectable;
        }

        #endregion

        #region Initially Fill Controls

        protected override async Task InitiallyFillLists()
        {
            await base.InitiallyFillLists();

            fillCategories();
        }

        private void fillCategories()
        {
            categoriesListBox.Items.Clear();

            // Sorts the item's own list in place, so the stored order changes as well as the
            // displayed one.
            _item.ChildCategories.Sort();

            foreach (var item in _item.ChildCategories)
            {
                categoriesListBox.Items.Add(item);
            }
        }

        #endregion

        protected override async Task FillControlsToItem()
        {
            await base.FillControlsToItem();

            _item.UIName = uiNameTextEdit.Text.Trim();
            // The spin editor is set to integers (IsFloatValue false, mask N00), so this cast
            // drops no fraction.
            _item.OrderPosition = (int)orderPositionControl.Value;
            _item.IsDefaultCategory = isDefaultCheckEdit.Checked;
            _item.InternalName = internalNameTextExit.Text.Trim();
            _item.IsSelectable = isSelectableCheckEdit.Checked;

            // Rebuilding from the list box makes the saved collection match the displayed order.
            _item.ChildCategories.Clear();

            foreach (WebStyleChildCategory item in categoriesListBox.Items)
            {
                _item.ChildCategories.Add(item);
            }
        }

        #region Event Handler

        private void uiNameTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            PerformUpdateUI();
        }

        private void orderPositionControl_EditValueChanged(object sender, EventArgs e)
        {
            PerformUpdateUI();
        }

        private void internalNameTextExit_EditValueChanged(object sender, EventArgs e)
        {
            PerformUpdateUI();
        }

        private void isDefaultCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            PerformUpdateUI();
        }

        private void categoriesListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            PerformUpdateUI();
        }

        private void categoriesListBox_DoubleClick(object sender, EventArgs e)
        {
            // Refreshing first ensures buttonEdit.Enabled reflects the current selection before
            // the click is simulated.
            PerformUpdateUI();

            if (buttonEdit.Enabled)
                buttonEdit.PerformClick();
        }

        private void buttonNew_Click(object sender, EventArgs e)
        {
            var item = new WebStyleChildCategory();
            using (var form = new ArticleStyleChildCategoryEditForm())
            {
                form.Initialize(item);
                if (form.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    // The new child goes straight into _item, so it stays there even if this
                    // dialog is later cancelled.
                    _item.ChildCategories.Add(item);
                    fillCategories();
                    PerformUpdateUI();
                }
            }
        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            var item = (WebStyleChildCategory)categoriesListBox.SelectedItem;

            using (var form = new ArticleStyleChildCategoryEditForm())
            {
                form.Initialize(item);
                if (form.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    fillCategories();
                    PerformUpdateUI();
                }
            }
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            // Delete is enabled only while an item is selected, so the cast gets a list entry.
            _item.ChildCategories.Remove((WebStyleChildCategory)categoriesListBox.SelectedItem);

            fillCategories();
            PerformUpdateUI();
        }

        #endregion
    }
}
