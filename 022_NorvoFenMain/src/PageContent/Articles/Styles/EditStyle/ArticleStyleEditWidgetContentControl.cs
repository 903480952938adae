/*
 * Edits the style working copy held by the owning ArticleStyleEditForm: the name, the display
 * name, a root and child category pair, and three headline flags, with field editing handed to the
 * embedded fields control. Initialize must run first, because InitiallyFillLists,
 * FillItemToControls and FillControlsToItem all read the owner. InitiallyFillLists loads the root
 * categories before FillItemToControls selects entries by internal name, and FillControlsToItem
 * writes the choices back. While code sets the root selection, _ignoreRootCategoryChanged stops
 * the index handler from rebuilding the child list. Each edit in the inputs starts an update pass.
 */
using DevExpress.XtraEditors.Repository;
using System.Windows.Forms;
using NorvoFen.Main.PageContent.Articles.Styles.EditStyleField;
using DevExpress.XtraEditors.Controls;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.Tools;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Categories;
using NorvoFen.Main.Properties;

namespace NorvoFen.Main.PageContent.Articles.Styles.EditStyle;

public partial class ArticleStyleEditWidgetContentControl : DevExpressXtraUserControlBase
{
    private ArticleStyleEditForm _owner;
    /// <summary>
    /// True while code sets the root combo's selection, so
    /// rootCategoryComboBox_SelectedIndexChanged neither refills the child list nor updates the UI.
    /// </summary>
    private bool _ignoreRootCategoryChanged;

    public ArticleStyleEditWidgetContentControl()
    {
        InitializeComponent();

        if (DesignModeHelper.IsDesignMode)
            return;
    }

    /// <summary>
    /// Read straight from the embedded fields control.
    /// </summary>
    public bool OmitUpdate => styleFieldsEditControl.OmitUpdate;

    public void Initialize(ArticleStyleEditForm owner)
    {
        _owner = owner;
        styleFieldsEditControl.Initialize(_owner._styleWorkingCopy);
    }

    public override void DoUpdateUI(UpdateUIInformation information)
    {
        // When the controller refuses the pass, neither this control nor the embedded fields
        // control is refreshed.
        if (information.CanDoUpdateUI(UuiController))
        {
            base.DoUpdateUI(information);
            styleFieldsEditControl.PerformUpdateUI(null);
        }
    }

    public override void InitiallyFillLists()
    {
        base.InitiallyFillLists();

        styleFieldsEditControl.InitiallyFillLists();

        // Setting SelectedIndex below would fire SelectedIndexChanged, so the handler is muted and
        // fillChildCategoriesList is called once, explicitly.
        _ignoreRootCategoryChanged = true;

        rootCategoryComboBox.Properties.Items.Clear();

        var categorySoapcontract = AppHost.MainHost.Instance.Project.
            StyleManager.GetCategories();

        foreach (var item in categorySoapcontract)
        {
            rootCategoryComboBox.Properties.Items.Add(new RootCategoryWrapper
            {
                Category = item
            });
        }

        // fillChildCategoriesList casts the selected item, so this step relies on the style
        // manager returning at least one category.
        rootCategoryComboBox.SelectedIndex = 0;
        fillChildCategoriesList();

        _ignoreRootCategoryChanged = false;

        // For Copy, both names are wrapped with the CopyOf resource format; for New, the default
        // widget style image is set. Other values leave the working copy unchanged.
        switch (_owner._openFor)
        {
            case OpenFor.Copy:
                _owner._styleWorkingCopy.Name = string.Format(Resources.CopyOf, _owner._styleWorkingCopy.Name);
                _owner._styleWorkingCopy.UIName = string.Format(Resources.CopyOf, _owner._styleWorkingCopy.UIName);
                setNameReadOnly(false);
                break;

            case OpenFor.New:
                _owner._styleWorkingCopy.SetCoreSvgImage(RuntimeBusinessLogicImageHelper.DefaultWidgetStyleImage);
                setNameReadOnly(false);
                break;
        }

        // This check overrides the read-only state set in the switch. The name stays editable only
        // while the style manager reports no use of the current name, which for Copy is the
        // already changed name.
        if (!AppHost.MainHost.Instance.Project.StyleManager.IsArticleStyleUsed(_owner._styleWorkingCopy.Name))
        {
            setNameReadOnly(false);
        }
        else
        {
            setNameReadOnly(true);
        }
    }

    public override void FillItemToControls()
    {
        base.FillItemToControls();

        styleFieldsEditControl.FillItemToControls();

        nameTextBox.Text = _owner._styleWorkingCopy.Name;
        uiNameTextEdit.Text = _owner._styleWorkingCopy.UIName;

        // The saved root is matched by ordinal, case-insensitive internal name. With no saved
        // name, or no match, index 0 stays selected.
        _ignoreRootCategoryChanged = true;

        rootCategoryComboBox.SelectedIndex = 0;

        if (!string.IsNullOrEmpty(_owner._styleWorkingCopy.RootCategoryInternalName))
        {
            foreach (RootCategoryWrapper item in rootCategoryComboBox.Properties.Items)
            {
                if (item.Category != null &&
                    string.Equals(item.Category.InternalName, _owner._styleWorkingCopy.RootCategoryInternalName,
                        System.StringComparison.OrdinalIgnoreCase))
                {
                    rootCategoryComboBox.SelectedItem = item;
                    fillChildCategoriesList();
                    break;
                }
            }
        }

        _ignoreRootCategoryChanged = false;

        // The child is matched the same way, among the children of the root that is now selected,
        // and falls back to the first entry.
        categoryComboBox.SelectedIndex = 0;
        if (!string.IsNullOrEmpty(_owner._styleWorkingCopy.ChildCategoryInternalName))
        {
            foreach (ChildCategoryWrapper item in categoryComboBox.Properties.Items)
            {
                if (item.Category != null &&
                    string.Equals(item.Category.InternalName,
                                  _owner._styleWorkingCopy.ChildCategoryInternalName,
                                  System.StringComparison.OrdinalIgnoreCase))
                {
                    categoryComboBox.SelectedItem = item;
                    break;
                }
            }
        }

        // Each check box takes its flag value as is, without inversion.
        hideHeadlineCheckEdit.Checked = _owner._styleWorkingCopy.ShowHeadlineControl;
        hideMainLabelCheckEdit.Checked = _owner._styleWorkingCopy.ShowHeadlineLabel;
        nameRequiredCheckEdit.Checked = _owner._styleWorkingCopy.HeadlineRequired;
    }

    public override void FillControlsToItem()
    {
        base.FillControlsToItem();

        styleFieldsEditControl.FillControlsToItem();

        _owner._styleWorkingCopy.ShowHeadlineControl = hideHeadlineCheckEdit.Checked;
        _owner._styleWorkingCopy.ShowHeadlineLabel = hideMainLabelCheckEdit.Checked;
        _owner._styleWorkingCopy.HeadlineRequired = nameRequiredCheckEdit.Checked;

        // A negative index, meaning nothing is selected, stores null; otherwise the wrapped
        // category's internal name is stored.
        _owner._styleWorkingCopy.RootCategoryInternalName =
            rootCategoryComboBox.SelectedIndex < 0
                ? null
                : ((RootCategoryWrapper) rootCategoryComboBox.SelectedItem).Category.InternalName;

        _owner._styleWorkingCopy.ChildCategoryInternalName =
            categoryComboBox.SelectedIndex < 0 ? null : ((ChildCategoryWrapper) categoryComboBox.SelectedItem).Category.InternalName;

        // The text is trimmed on save only, so leading and trailing spaces shown by
        // FillItemToControls are dropped here.
        _owner._styleWorkingCopy.UIName = uiNameTextEdit.Text.Trim();
        _owner._styleWorkingCopy.Name = nameTextBox.Text.Trim();
        _owner._styleWorkingCopy.Name = nameTextBox.Text.Trim();
    }

    /// <summary>
    /// Making the name editable also focuses the box and selects up to its first 100 characters, so
    /// typing replaces the current name.
    /// </summary>
    private void setNameReadOnly(bool readOnly)
    {
        if (readOnly)
        {
            nameTextBox.Properties.ReadOnly = true;
        }
        else
        {
            nameTextBox.Properties.ReadOnly = false;
            nameTextBox.Focus();
            nameTextBox.Select(0, 100);
        }
    }

    private void rootCategoryComboBox_EditValueChanged(object sender, System.EventArgs e)
    {
        PerformUpdateUI(null);
    }

    /// <summary>
    /// Only changes made while the flag is clear rebuild the child list. EditValueChanged also
    /// calls PerformUpdateUI, so one user change can run an update twice.
    /// </summary>
    private void rootCategoryComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        if (!_ignoreRootCategoryChanged)
        {
            fillChildCategoriesList();
            PerformUpdateUI(null);
        }
    }

    /// <summary>
    /// Requires a non-blank name, non-blank child category text and a selection in both combos; the
    /// display name is not checked.
    /// </summary>
    public bool CanOK()
    {
        return !string.IsNullOrEmpty(nameTextBox.Text.Trim()) &&
             !string.IsNullOrEmpty(categoryComboBox.Text.Trim()) && rootCategoryComboBox.SelectedIndex >= 0 &&
                categoryComboBox.SelectedIndex >= 0;
    }

    /// <summary>
    /// Rebuilds the child list from the selected root's ChildCategories. A wrapper with a null
    /// Category leaves the list empty before index 0 is set.
    /// </summary>
    private void fillChildCategoriesList()
    {
        categoryComboBox.Properties.Items.Clear();

        var rootCategory = ((RootCategoryWrapper) rootCategoryComboBox.SelectedItem).Category;
        if (rootCategory != null)
        {
            var categories = rootCategory.ChildCategories;

            foreach (var item in categories)
            {
                categoryComboBox.Properties.Items.Add(new ChildCategoryWrapper
                {
                    Category = item
                });
            }
        }

        categoryComboBox.SelectedIndex = 0;
    }

    /// <summary>
    /// Despite its name, this handler is wired to EditValueChanged.
    /// </summary>
    private void categoryComboBox_TextUpdate(object sender, System.EventArgs e)
    {
        PerformUpdateUI(null);
    }

    private void nameTextBox_EditValueChanged(object sender, System.EventArgs e)
    {
        PerformUpdateUI(null);
    }

    private void uiNameTextEdit_EditValueChanged(object sender, System.EventArgs e)
    {
        PerformUpdateUI(null);
    }
}
