/*
 * Edits the ordered list of columns of one tabular-data field stored in a StringObjectDictionary.
 * SetInformation takes a snapshot of the field's columns and fills the list box with one wrapper
 * per column. Selecting an entry shows an editor control for that column's type in the details
 * panel, and moving away from the entry writes the editor's fields back into the column model.
 * GetInformation saves the open editor, numbers the columns by list position, can move cell
 * content to match the new order, and writes the columns back. HasChangedStructure and the toolbar
 * handlers depend on SetInformation having run first.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Layout;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Zeta.VoyagerLibrary.Core.Tools.Text;
using ZetaAsync;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.TabularData.Customizing.Elements;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.TabularData;
using ArticleSpecialized = NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.TabularData;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.TabularData.Customizing
{
  [ToolboxItem(false)]
  public partial class TabularDataColumnsEditUserControl : DevExpressXtraUserControlBase
  {
    /// <summary>
    /// Editor for the selected column, or null before any column has been shown; it is replaced
    /// only when the selected column's type differs from the editor's.
    /// </summary>
    private Control _elementEditControl;
    /// <summary>
    /// True while fillElementList rebuilds the list, so the selection events raised by Clear, Add
    /// and ClearSelection neither save nor open an editor.
    /// </summary>
    private bool _insideFillElementList;
    /// <summary>
    /// True while a move handler runs, so the selection changes it causes do not save into or
    /// rebuild the editor.
    /// </summary>
    private bool _ignoreSelectionChange;
    /// <summary>
    /// Entry selected before the current selection change; when non-null, the open editor holds
    /// edits that must be saved before switching.
    /// </summary>
    private TabularDataColumnWrapper _previousFormElement;
    private StringObjectDictionary _values;
    private string _fieldName;
    /// <summary>
    /// Snapshot taken in SetInformation; HasChangedStructure compares the current columns against
    /// it.
    /// </summary>
    private ArticleSpecialized.TabularDataColumnModel[] _elementsInitial;

    public TabularDataColumnsEditUserControl()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Runs GetInformation into an empty scratch dictionary, reads the columns back and compares
    /// them with the snapshot. As a side effect it saves the open editor into its column and
    /// renumbers every column's Index.
    /// </summary>
    public bool HasChangedStructure
    {
      get
      {
        var values = new StringObjectDictionary();
        // Content reordering is skipped because the scratch dictionary serves only for the
        // comparison.
        GetInformation(values, _fieldName, false);

        var nowElements = TabularDataController.GetTabularDataColumns(values, _fieldName);
        var isSame = nowElements.IsSameAs(_elementsInitial);

        return !isSame;
      }
    }

    public void SetInformation(StringObjectDictionary values, string fieldName)
    {
      _values = (StringObjectDictionary)values.Clone();
      _fieldName = fieldName;
      // The snapshot is read from the caller's dictionary before the list is built from it.
      _elementsInitial = TabularDataController.GetTabularDataColumns(values, fieldName);

      fillElementList(values, fieldName);

      PerformUpdateUI();
    }

    /// <summary>
    /// The order matters: save the editor first, then sync order positions, then renumber, then
    /// write. Otherwise the stored columns would miss the latest edits or carry stale indexes.
    /// </summary>
    public void GetInformation(StringObjectDictionary values, string fieldName, bool reorderColumnData = true)
    {
      if (elementsListBox.SelectedItem is TabularDataColumnWrapper)
        saveFormElement();

      elementsListBox.EnsureItemsOrderPositionsSet(new OrderPositionStoreInformation
                                                   {
                                                     AsynchronousMode = AsynchronousMode.Synchronous,
                                                     StoreInformation = StoreInformation.All
                                                   });

      var elementOldNews = new System.Collections.Generic.List<TabularDataColumnOldNewModel>();

      for (var i = 0; i < elementsListBox.Items.Count; i++)
      {
        var element = (TabularDataColumnWrapper)elementsListBox.Items[i];
        // Index is rewritten from list position. For example, after the third column is moved up,
        // it is stored with Index 1.
        element.Element.Index = i;

        // Each pair links the column as first loaded (null for columns added in this session or
        // loaded empty) with its edited state, so content can follow its column.
        elementOldNews.Add(new TabularDataColumnOldNewModel
                           {
                             Old = element.OriginalElement,
                             New = element.Element
                           });
      }

      // Called before the columns are written, with the old/new pairs, so the field's cell content
      // is rearranged to match the new column layout.
      if (reorderColumnData)
        TabularDataController.ReorderColumnContent(elementOldNews.ToArray(), values, fieldName);

      TabularDataController.PutTabularDataColumns(values, fieldName, elementOldNews.Select(c => c.New).ToArray());
    }

    /// <summary>
    /// The open editor must accept its input, and then every listed column must pass
    /// isElementValid; with no editor, only the per-column check applies.
    /// </summary>
    public bool IsValidToStore()
    {
      var valid =
        _elementEditControl == null
        || ((ITabularDataElementControl)_elementEditControl).IsValidToStore();

      valid = valid && areAllElementsValid();

      return valid;
    }

    private bool areAllElementsValid()
    {
      for (var i = 0; i < elementsListBox.Items.Count; i++)
      {
        var element = (TabularDataColumnWrapper)elementsListBox.Items[i];

        if (!isElementValid(element.Element))
          return false;
      }

      return true;
    }

    private static bool isElementValid(ArticleSpecialized.TabularDataColumnModel element)
    {
      var correct = true;
      return correct;
    }

    public override void DoUpdateUI(UpdateUIInformation information)
    {
      if (information.CanDoUpdateUI(UuiController))
      {
        base.DoUpdateUI(information);

        // The add drop-down is enabled only below 100 columns. At 99 a column can still be added;
        // at 100 the button is disabled.
        buttonImportImage.Enabled = elementsListBox.Items.Count < 100;
        buttonDelete.Enabled = elementsListBox.SelectedItem != null;
        // Up is disabled on the first entry and down on the last, so MoveItemUpByOne and
        // MoveItemDownByOne never get an index outside the list.
        buttonMoveUp.Enabled = elementsListBox.SelectedItem != null && elementsListBox.SelectedIndex > 0;
        buttonMoveDown.Enabled = elementsListBox.SelectedItem != null && elementsListBox.SelectedIndex < elementsListBox.Items.Count - 1;

        var selectedItem = elementsListBox.SelectedItem as TabularDataColumnWrapper;

        // Writes the selected wrapper back at its own index, so the list re-reads its text from
        // ToString after the editor changes the column's name.
        if (selectedItem != null)
          elementsListBox.SetItemValue(selectedItem, elementsListBox.SelectedIndex);
      }
    }

    /// <summary>
    /// A null column list leaves the list empty. Wrappers get order positions 0, 1, 2 … in the
    /// stored order.
    /// </summary>
    private void fillElementList(StringObjectDictionary values, string fieldName)
    {
      _insideFillElementList = true;

      try
      {
        elementsListBox.Items.Clear();
        var elements = TabularDataController.GetTabularDataColumns(values, fieldName);

        if (elements != null)
        {
          var index = 0;

          foreach (var element in elements)
            elementsListBox.Items.Add(new TabularDataColumnWrapper(element, index++));
        }

        // Nothing is selected after a fill, so checkShowHideDetails later shows the placeholder
        // label.
        elementsListBox.ClearSelection();
      }
      finally
      {
        _insideFillElementList = false;
      }
    }

    private void elementsListBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (!_ignoreSelectionChange && !_insideFillElementList)
      {
        // The editor still holds the previously selected column, so its edits are saved before
        // SetInformation loads the new one.
        if (_previousFormElement != null)
          saveFormElement();

        _previousFormElement = elementsListBox.SelectedItem as TabularDataColumnWrapper;

        checkShowHideDetails();

        notifyNeedUpdateUI();
      }
    }

    /// <summary>
    /// Requires an open editor. It changes the type on the column being edited, saves the editor's
    /// fields into that column, then forces a new editor of the new type.
    /// </summary>
    public void SwitchCurrentTypeTo(ArticleSpecialized.TabularDataColumnType type)
    {
      var element = ((ITabularDataElementControl)_elementEditControl).Element;
      element.Type = type.ToString();

      saveFormElement();
      checkShowHideDetails(true);
      notifyNeedUpdateUI();
    }

    /// <summary>
    /// The editor writes its fields into the column model it was given. This throws if no editor
    /// exists, which is why callers check the selection or _previousFormElement first.
    /// </summary>
    private void saveFormElement()
    {
      var element = (ITabularDataElementControl)_elementEditControl;
      element.GetInformation(element.Element);
    }

    /// <summary>
    /// The editor is reused while the selected column's type matches it; a type change or force
    /// creates a new one. The placeholder label shows only when nothing is selected.
    /// </summary>
    private void checkShowHideDetails(bool force = false)
    {
      if (elementsListBox.SelectedItem == null)
      {
        noElementPlaceholderLabel.Visible = true;

        if (_elementEditControl != null)
          _elementEditControl.Visible = false;
      }
      else
      {
        noElementPlaceholderLabel.Visible = false;

        if (_elementEditControl == null
            || force
            || ((ITabularDataElementControl)_elementEditControl).Element.Type != ((TabularDataColumnWrapper)elementsListBox.SelectedItem).Element.Type)
        {
          var oldControl = _elementEditControl;

          _elementEditControl = createElement();

          _elementEditControl.TabIndex = noElementPlaceholderLabel.TabIndex;
          _elementEditControl.Left = noElementPlaceholderLabel.Left;
          _elementEditControl.Top = noElementPlaceholderLabel.Top;
          _elementEditControl.Anchor = noElementPlaceholderLabel.Anchor;
          _elementEditControl.Width = noElementPlaceholderLabel.Width;
          _elementEditControl.Height = noElementPlaceholderLabel.Height;
          _elementEditControl.Dock = DockStyle.Fill;

          // The new editor is added before the old one is removed, in the same parent as the
          // placeholder label, which sets its tab order and bounds.
          noElementPlaceholderLabel.Parent.Controls.Add(_elementEditControl);

          if (oldControl != null)
            noElementPlaceholderLabel.Parent.Controls.Remove(oldControl);

          ((ITabularDataElementControl)_elementEditControl).NeedUpdatUI += (sender, e) => notifyNeedUpdateUI();
        }

        _elementEditControl.Visible = true;

        ((ITabularDataElementControl)_elementEditControl).SetInformation(((TabularDataColumnWrapper)elementsListBox.SelectedItem)?.Element);
      }

      PerformUpdateUI();
    }

    /// <summary>
    /// The new column gets the current item count as its index. For example, with 3 columns it gets
    /// Index 3 and is appended at position 3. Selecting it fires SelectedIndexChanged, which saves
    /// the previous column and opens an editor.
    /// </summary>
    private void addNewElement(ArticleSpecialized.TabularDataColumnType type)
    {
      var element = new ArticleSpecialized.TabularDataColumnModel
                    {
                      Type = type.ToString(),
                      Index = elementsListBox.ItemCount
                    };

      elementsListBox.SelectedIndex = elementsListBox.Items.Add(new TabularDataColumnWrapper(element, elementsListBox.ItemCount));
      PerformUpdateUI();
    }

    /// <summary>
    /// Builds the editor for the selected column from its GetRealType. A type without a case here
    /// throws ArgumentOutOfRangeException, which leaves checkShowHideDetails unfinished.
    /// </summary>
    private System.Windows.Forms.Control createElement()
    {
      var element = ((TabularDataColumnWrapper)elementsListBox.SelectedItem).Element;

      switch (element.GetRealType())
      {
        case ArticleSpecialized.TabularDataColumnType.Text:

          return new TabularDataElementEditTextUserControl();

        case ArticleSpecialized.TabularDataColumnType.Number:
          return new TabularDataElementEditNumericUserControl();

        case ArticleSpecialized.TabularDataColumnType.List:
          return new TabularDataElementEditListUserControl();

        case ArticleSpecialized.TabularDataColumnType.Date:
          return new TabularDataElementEditDateUserControl();
          
        case ArticleSpecialized.TabularDataColumnType.Wysiwyg:
          return new TabularDataElementEditWysiwygUserControl();

        default:
          throw new ArgumentOutOfRangeException();
      }
    }

    /// <summary>
    /// Raised on every selection change, type switch, or change reported by the open editor, so the
    /// host can refresh.
    /// </summary>
    public event EventHandler NeedUpdatUI;

    private void notifyNeedUpdateUI()
    {
      NeedUpdatUI?.Invoke(this, EventArgs.Empty);
      PerformUpdateUI();
    }

    #region Toolbar

    /// <summary>
    /// Asks for confirmation with No as the default button, and removes the entry only on Yes.
    /// </summary>
    private void buttonDeleteItem_ItemClick(object sender, EventArgs e)
    {
      if (MainHost.Instance.MessageBoxShow(
            new MyMessageBoxInformation
                 {
                   Owner = this,
                   Text = "Möchten Sie die Spalte wirklich löschen?",
                   Caption = NorvoFen.RuntimeBase.Configuration.RuntimeBaseConfiguration.ApplicationTitle,
                   Buttons = MessageBoxButtons.YesNo,
                   Icon = MessageBoxIcon.Question,
                   DefaultButton = MessageBoxDefaultButton.Button2
                 }.SetButtonText(DialogResult.Yes, "Spalte löschen")
                  .SetButtonText(DialogResult.No, Resources.SR_Cancel)) == DialogResult.Yes)
      {
        elementsListBox.Items.RemoveAt(elementsListBox.SelectedIndex);
        PerformUpdateUI();
      }
    }

    /// <summary>
    /// Sets order positions before and after the move so each column's Index follows its list
    /// position. For example, selected index 2 moves to 1 and stays selected. Selection events are
    /// suppressed, because the same column stays in the open editor.
    /// </summary>
    private void buttonMoveItemUp_ItemClick(object sender, EventArgs e)
    {
      _ignoreSelectionChange = true;

      elementsListBox.EnsureItemsOrderPositionsSet(new OrderPositionStoreInformation
                                                   {
                                                     AsynchronousMode = AsynchronousMode.Synchronous,
                                                     StoreInformation = StoreInformation.All
                                                   });

      var selectedIndex = elementsListBox.SelectedIndex;
      elementsListBox.MoveItemUpByOne(elementsListBox.SelectedIndex);
      elementsListBox.SelectedIndex = selectedIndex - 1;

      elementsListBox.EnsureItemsOrderPositionsSet(new OrderPositionStoreInformation
                                                   {
                                                     AsynchronousMode = AsynchronousMode.Synchronous,
                                                     StoreInformation = StoreInformation.All
                                                   });

      PerformUpdateUI();

      _ignoreSelectionChange = false;
    }

    /// <summary>
    /// Mirrors the up handler. For example, selected index 1 moves to 2 and stays selected, with
    /// order positions synced before and after.
    /// </summary>
    private void buttonMoveItemDown_ItemClick(object sender, EventArgs e)
    {
      _ignoreSelectionChange = true;

      elementsListBox.EnsureItemsOrderPositionsSet(new OrderPositionStoreInformation
                                                   {
                                                     AsynchronousMode = AsynchronousMode.Synchronous,
                                                     StoreInformation = StoreInformation.All
                                                   });

      var selectedIndex = elementsListBox.SelectedIndex;
      elementsListBox.MoveItemDownByOne(elementsListBox.SelectedIndex);
      elementsListBox.SelectedIndex = selectedIndex + 1;

      elementsListBox.EnsureItemsOrderPositionsSet(new OrderPositionStoreInformation
                                                   {
                                                     AsynchronousMode = AsynchronousMode.Synchronous,
                                                     StoreInformation = StoreInformation.All
                                                   });
      PerformUpdateUI();

      _ignoreSelectionChange = false;
    }

    private void buttonAddTextColumn_ItemClick(object sender, ItemClickEventArgs e)
    {
      addNewElement(ArticleSpecialized.TabularDataColumnType.Text);
    }

    private void buttonAddNumericColumn_ItemClick(object sender, ItemClickEventArgs e)
    {
      addNewElement(ArticleSpecialized.TabularDataColumnType.Number);
    }

    private void buttonAddListColumn_ItemClick(object sender, ItemClickEventArgs e)
    {
      addNewElement(ArticleSpecialized.TabularDataColumnType.List);
    }

    /// <summary>
    /// Wired to the Date menu entry, and adds a Date column.
    /// </summary>
    private void buttonAddLinkColumn_ItemClick(object sender, ItemClickEventArgs e)
    {
      addNewElement(ArticleSpecialized.TabularDataColumnType.Date);
    }

    #endregion

    #region IOrderPosition-Wrapper

    /// <summary>
    /// Adapts a column model for the list box. The order position is stored in the model's Index,
    /// so StoreOrderPosition has nothing more to persist.
    /// </summary>
    private sealed class TabularDataColumnWrapper : IOrderPosition
    {
      public TabularDataColumnWrapper(ArticleSpecialized.TabularDataColumnModel element,
                                      int orderPosition)
      {
        Element = element;
        // The original is cloned at wrap time, or null when the column is empty, so later edits to
        // Element do not alter the old side of GetInformation's old/new pairs.
        OriginalElement = element.IsEmpty() ? null : element.Clone();

        ((IOrderPosition)this).OrderPosition = orderPosition;
      }

      public ArticleSpecialized.TabularDataColumnModel Element { get; }

      public ArticleSpecialized.TabularDataColumnModel OriginalElement { get; }

      int IOrderPosition.OrderPosition
      {
        // The getter returns 0 for a missing Element; the setter expects Element to be present.
        get => Element?.Index ?? 0;
        set => Element.Index = value;
      }

      void IOrderPosition.StoreOrderPosition(OrderPositionStoreInformation information)
      {
        // Nichts
      }

      /// <summary>
      /// Display text falls back to a resource text built from the type's description when the
      /// column has no name.
      /// </summary>
      public override string ToString()
      {
        if (Element == null)
          return Resources.ElementWrapperEmpty;
        else if (string.IsNullOrEmpty(Element.Name))
          return string.Format(Resources.ElementWrapperEmptyName,
                               Element.GetRealType().GetEnumDescription(true));
        else
          return Element.Name;
      }
    }

    #endregion

    /// <summary>
    /// Adds a WYSIWYG column; it is wired to the graphical HTML editor menu entry.
    /// </summary>
    private void buttonAddWysiwygColumn_ItemClick(object sender, ItemClickEventArgs e)
    {
      addNewElement(ArticleSpecialized.TabularDataColumnType.Wysiwyg);
    }
  }
}
