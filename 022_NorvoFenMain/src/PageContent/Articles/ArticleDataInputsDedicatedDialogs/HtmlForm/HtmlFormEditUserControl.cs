/*
 * Edits an HTML form stored in an article's values: the recipient address, the mail subject and an
 * ordered list of form elements. Initialize reads the form model and the element models into the
 * list box, and each selection change saves the element being edited before a type-specific edit
 * control replaces the placeholder label. FillControlsToItemAsync writes the form model back,
 * saves the selected element and then writes every element model in list order. Initialize has to
 * run first, because the handlers and the save path use Model and _article. Two flags suppress
 * selection handling while the list is rebuilt or reordered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using ZetaAsync;
using NorvoFen.ExtendedControls.Core.Skinning.CustomBar;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPopupContainer;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.HtmlForm.Elements;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.HtmlForm;
using Zeta.VoyagerLibrary.Core.Tools.Text;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.HtmlForm
{
    public partial class HtmlFormEditUserControl : DevExpressXtraUserControlBase
    {

        #region Fields
        
        /// <summary>
        /// Article whose Values are read in Initialize and written back by FillControlsToItemAsync.
        /// </summary>
        private WebArticle _article;
        /// <summary>
        /// Edit control hosted over the placeholder, or null until the first selection. It is
        /// reused while the selected element keeps the same Type and IsMultiLine and is replaced
        /// otherwise. Every use casts it to IFormElementControl.
        /// </summary>
        private Control _elementEditControl;
        /// <summary>
        /// Set by the move handlers so that the selection changes caused by reordering do not save
        /// or reload the edit control.
        /// </summary>
        private bool _ignoreSelectionChange;
        /// <summary>
        /// True while fillElementList rebuilds the list, so the selection handler ignores the Clear
        /// and Add calls.
        /// </summary>
        private bool _insideFillElementList;
        /// <summary>
        /// Wrapper that was selected when the selection handler last ran. When it is non-null, the
        /// handler saves the open edit control before switching.
        /// </summary>
        private ElementWrapper _previousFormElement;
        /// <summary>
        /// Popup created in code, not in the designer. Initialize adds a single FieldOptionsControl
        /// to it, and the rest of the class reads that control as Controls[0].
        /// </summary>
        private readonly MyPopupControlContainer fieldOptionsDropDownContainer;

        #endregion

        #region Constructor

        /// <summary>
        /// Binds the popup to the same bar manager as the designer's menu and hides it. It is then
        /// attached as the drop-down of the field-options button. The 26x25 size is replaced in
        /// Initialize by the size of the options control.
        /// </summary>
        public HtmlFormEditUserControl()
        {
            InitializeComponent();

            fieldOptionsDropDownContainer = new MyPopupControlContainer();
            fieldOptionsDropDownContainer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            fieldOptionsDropDownContainer.Manager = barManager1;
            fieldOptionsDropDownContainer.Size = new System.Drawing.Size(26, 25);
            fieldOptionsDropDownContainer.Visible = false;
            Controls.Add(fieldOptionsDropDownContainer);
            fieldOptionsDropDownButton.DropDownControl = fieldOptionsDropDownContainer;
        }

        #endregion

        #region Methods with high importance (public)

        /// <summary>
        /// Stores only when four checks pass: the open edit control (if any) reports valid, every
        /// other listed element passes the validator, the trimmed address is a valid e-mail and the
        /// subject is not blank. The selected element is judged through its edit control, because
        /// its input may not yet be written into its model.
        /// </summary>
        public bool IsValidToStore()
        {
            var isValidName = _elementEditControl == null ||
                              ((IFormElementControl)_elementEditControl).IsValidToStore();
            isValidName = isValidName && areAllElementsValid();
            var isValidEmail = StringHelper.IsValidEMailAddress(emailComboBox.Text.Trim());
            var isValidSubject = !string.IsNullOrWhiteSpace(subjectTextBox.Text);
            var isValid = isValidName && isValidEmail && isValidSubject;
            return isValid;
        }

        /// <summary>
        /// Skips the selected index, since IsValidToStore checks that element through its control.
        /// With no selection the index is -1, so every item is checked. Returns false at the first
        /// invalid element.
        /// </summary>
        private bool areAllElementsValid()
        {
            for (int i = 0; i < elementsListBox.ItemCount; i++)
            {
                if (i != elementsListBox.SelectedIndex)
                {
                    var wrapper = (ElementWrapper)elementsListBox.Items[i];
                    var isValid = isElementValid(wrapper.Element);
                    if (!isValid)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        private static bool isElementValid(HtmlFormElementModel element)
        {
            return HtmlFormElementValidator.IsValid(element);
        }

        #endregion

        #region Events (public)

        /// <summary>
        /// Raised on subject, address and element-control edits and on selection changes.
        /// notifyNeedUpdateUI then also refreshes this control's own UI.
        /// </summary>
        public event EventHandler NeedUpdatUI;

        private void notifyNeedUpdateUI()
        {
            NeedUpdatUI?.Invoke(this, EventArgs.Empty);
            PerformUpdateUI(null);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Delete needs a selection, Up needs index &gt; 0 and Down needs index &lt; Count - 1. For
        /// example, with 3 items and index 2, Up is enabled and Down is disabled. The selected
        /// wrapper is then set again at its own index.
        /// </summary>
        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);
                buttonDelete.Enabled = elementsListBox.SelectedItem != null;
                buttonMoveUp.Enabled = elementsListBox.SelectedItem != null && elementsListBox.SelectedIndex > 0;
                buttonMoveDown.Enabled = elementsListBox.SelectedItem != null &&
                                         elementsListBox.SelectedIndex < elementsListBox.Items.Count - 1;

                var element = elementsListBox.SelectedItem as ElementWrapper;
                if (element != null)
                {
                    elementsListBox.SetItemValue(element, elementsListBox.SelectedIndex);
                }
            }
        }


        /// <summary>
        /// Assigning the editor texts raises their EditValueChanged handlers, which write the
        /// values straight back into Model. This is why Model must be set before these lines. The
        /// options control is created here and the popup is sized to it.
        /// </summary>
        public void Initialize(WebArticle article)
        {
            _article = article;
            Model = HtmlFormController.GetModelFromArticle(_article.Values);
            fillElementList();
            emailComboBox.Text = Model.EmailAddress;
            subjectTextBox.Text = Model.EmailSubject;

            var c = new FieldOptionsControl
            {
                Dock = DockStyle.Fill
            };
            fieldOptionsDropDownContainer.Size = c.Size;

            fieldOptionsDropDownContainer.Controls.Add(c);
        }

        public HtmlFormModel Model { get; private set; }

        /// <summary>
        /// Wraps each stored model in the stored order with order positions 0, 1, 2 and so on, then
        /// clears the selection so that no edit control is shown. The flag is reset in finally, so
        /// a failing read cannot leave selection handling switched off.
        /// </summary>
        private void fillElementList()
        {
            _insideFillElementList = true;
            try
            {
                elementsListBox.Items.Clear();

                var models = HtmlFormController.GetModelsFromArticle(_article.Values);
                if (models.Any())
                {
                    var orderPos = 0;
                    foreach (var m in models)
                    {
                        elementsListBox.Items.Add(
                            new ElementWrapper(m, orderPos++));
                    }
                }
                elementsListBox.ClearSelection();
            }
            finally
            {
                _insideFillElementList = false;
            }
        }

        /// <summary>
        /// Intentionally empty override; saving happens in the async variant below.
        /// </summary>
        public override void FillControlsToItem()
        {
        }

        /// <summary>
        /// The order matters. ElementCount (the list's item count) and the form model are stored
        /// first. Then the selected element's edit control is flushed into its model. Only then are
        /// all element models written, so the selected element's latest edits are included and the
        /// list order becomes the stored order.
        /// </summary>
        public async System.Threading.Tasks.Task FillControlsToItemAsync()
        {
            base.FillControlsToItem();

            Model.ElementCount = elementsListBox.ItemCount;

            HtmlFormController.PutModelToArticle(_article.Values, Model);

            if (elementsListBox.SelectedItem is ElementWrapper)
            {
                await saveFormElement();
            }
            var models = elementsListBox.Items.Cast<ElementWrapper>().Select(w => w.Element).ToArray();

            HtmlFormController.PutModelsToArticle(_article.Values, models);
        }

        /// <summary>
        /// The description control fills its item asynchronously and the others synchronously, and
        /// a null control is skipped. The attributes from the options popup are then copied into
        /// the element. checkShowHideDetails loaded that popup from the same element, so option
        /// edits go back to it.
        /// </summary>
        private async System.Threading.Tasks.Task saveFormElement()
        {
            var control = (IFormElementControl)_elementEditControl;
            if (control is FormElementEditDescriptionUserControl c)
            {
                await c.FillControlsToItemAsync();
            }
            else
            {
                control?.FillControlsToItem();
            }

            if (control?.Element != null)
            {
                control.Element.Attributes = ((FieldOptionsControl)fieldOptionsDropDownContainer.Controls[0]).Attributes;
            }
        }

        #region Element detail editing

        /// <summary>
        /// With no selection, the placeholder shows, and both the options button and any edit
        /// control are hidden. Otherwise a new control is built only if none exists or the Type or
        /// IsMultiLine differs from the selection. It takes the placeholder's tab index, bounds and
        /// anchor in the same parent, and the old one is removed after the new one is added.
        /// NeedUpdatUI is subscribed once for each new control. Each selection then reinitializes
        /// the control and reloads the popup attributes.
        /// </summary>
        private void checkShowHideDetails()
        {
            if (elementsListBox.SelectedItem == null)
            {
                noElementPlaceholderLabel.Visible = true;
                fieldOptionsDropDownButton.Visible = false;
                if (_elementEditControl != null)
                {
                    _elementEditControl.Visible = false;
                }
            }
            else
            {
                noElementPlaceholderLabel.Visible = false;
                fieldOptionsDropDownButton.Visible = true;
                if (_elementEditControl == null ||
                    ((IFormElementControl)_elementEditControl).Element.Type !=
                    ((ElementWrapper)elementsListBox.SelectedItem).Element.Type ||
                    ((IFormElementControl)_elementEditControl).Element.IsMultiLine !=
                    ((ElementWrapper)elementsListBox.SelectedItem).Element.IsMultiLine
                )
                {
                    var controlToRemove = _elementEditControl;
                    _elementEditControl = createElement();
                    _elementEditControl.TabIndex = noElementPlaceholderLabel.TabIndex;
                    _elementEditControl.Left = noElementPlaceholderLabel.Left;
                    _elementEditControl.Top = noElementPlaceholderLabel.Top;
                    _elementEditControl.Anchor = noElementPlaceholderLabel.Anchor;
                    _elementEditControl.Width = noElementPlaceholderLabel.Width;
                    _elementEditControl.Height = noElementPlaceholderLabel.Height;
                    noElementPlaceholderLabel.Parent.Controls.Add(_elementEditControl);
                    if (controlToRemove != null)
                    {
                        noElementPlaceholderLabel.Parent.Controls.Remove(controlToRemove);
                    }
                    ((IFormElementControl)_elementEditControl).NeedUpdatUI += (a, b) => { notifyNeedUpdateUI(); };
                }

                _elementEditControl.Visible = true;
                ((IFormElementControl)_elementEditControl).Initialize(_article, ((ElementWrapper)elementsListBox.SelectedItem).Element);

                ((FieldOptionsControl)fieldOptionsDropDownContainer.Controls[0]).Attributes = ((ElementWrapper)elementsListBox.SelectedItem).Element.Attributes;
            }
            PerformUpdateUI(null);
        }

        /// <summary>
        /// Maps the selected element's Type to its edit control. Any other type throws
        /// ArgumentOutOfRangeException, which the selection handler reports.
        /// </summary>
        private Control createElement()
        {
            var element = ((ElementWrapper)elementsListBox.SelectedItem).Element;
            Control control;
            switch (element.Type)
            {
                case HtmlFormElementType.TextSingleLine:
                    control = new FormElementEditTextSingleLineUserControl();
                    break;
                case HtmlFormElementType.TextMultiLine:
                    control = new FormElementEditTextMultiLineUserControl();
                    break;
                case HtmlFormElementType.List:
                    control = new FormElementEditListUserControl();
                    break;
                case HtmlFormElementType.RadioButton:
                    control = new FormElementEditRadioButtonUserControl();
                    break;
                case HtmlFormElementType.MultiCheckBox:
                    control = new FormElementEditCheckBoxUserControl();
                    break;
                case HtmlFormElementType.Hidden:
                    control = new FormElementEditHiddenUserControl();
                    break;
                case HtmlFormElementType.Text:
                    control = new FormElementEditDescriptionUserControl();
                    break;
                case HtmlFormElementType.Separator:
                    control = new FormElementEditSeparatorUserControl();
                    break;
                case HtmlFormElementType.FileUpload:
                    control = new FormElementEditFileUploadUserControl();
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            return control;
        }

        #endregion

        #endregion

        #region Eventhandling

        /// <summary>
        /// async void handler, so exceptions are caught and reported here instead of escaping to
        /// the message loop. The save runs before _previousFormElement and the edit control switch,
        /// while _elementEditControl still holds the previous element.
        /// </summary>
        private async void elementsListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (!_ignoreSelectionChange && !_insideFillElementList)
                {
                    if (_previousFormElement != null)
                    {
                        await this.saveFormElement();
                    }
                    _previousFormElement = elementsListBox.SelectedItem as ElementWrapper;
                    checkShowHideDetails();
                    notifyNeedUpdateUI();
                }
            }
            catch (Exception ex)
            {
                MainHost.Instance.NotifyAboutException(ex);
            }
        }

        private void subjectTextBox_EditValueChanged(object sender, EventArgs e)
        {
            Model.EmailSubject = subjectTextBox.Text.Trim();
            notifyNeedUpdateUI();
        }

        private void buttonAddFieldTextBox_ItemClick(object sender, ItemClickEventArgs e)
        {
            addNewElement(HtmlFormElementType.TextSingleLine, false);
        }

        private void buttonAddFieldTextBoxMultiLine_ItemClick(object sender, ItemClickEventArgs e)
        {
            addNewElement(HtmlFormElementType.TextMultiLine, true);
        }

        private void buttonAddFieldListBox_ItemClick(object sender, ItemClickEventArgs e)
        {
            addNewElement(HtmlFormElementType.List, false);
        }

        private void buttonAddFieldRadioButtons_ItemClick(object sender, ItemClickEventArgs e)
        {
            addNewElement(HtmlFormElementType.RadioButton, false);
        }

        private void buttonAddFieldCheckBoxes_ItemClick(object sender, ItemClickEventArgs e)
        {
            addNewElement(HtmlFormElementType.MultiCheckBox, false);
        }

        private void buttonAddFieldDescriptionText_ItemClick(object sender, ItemClickEventArgs e)
        {
            addNewElement(HtmlFormElementType.Text, false);
        }

        private void buttonAddFieldAdditionalText_ItemClick(object sender, ItemClickEventArgs e)
        {
            addNewElement(HtmlFormElementType.Hidden, false);
        }

        private void buttonAddFieldSeparator_ItemClick(object sender, ItemClickEventArgs e)
        {
            addNewElement(HtmlFormElementType.Separator, false);
        }

        private void buttonAddFieldFileUpload_ItemClick(object sender, ItemClickEventArgs e)
        {
            addNewElement(HtmlFormElementType.FileUpload, false);
        }

        /// <summary>
        /// Text elements get a resource default name and separators a dash line. Other types keep
        /// the model's default Name, which ToString shows by type description when it is empty. The
        /// new wrapper's position equals the current count; for example, with 3 items it gets 3 at
        /// index 3. Selecting it runs the selection handler, which saves the prior element and
        /// opens the new editor.
        /// </summary>
        private void addNewElement(HtmlFormElementType type, bool multiLine)
        {
            var e = new HtmlFormElementModel {Type = type, IsMultiLine = multiLine};
            e.Name = type == HtmlFormElementType.Text
                ? Resources.Str_UIAssets_DescriptionText
                : type == HtmlFormElementType.Separator
                    ? @"—————————"
                    : e.Name;

            elementsListBox.SelectedIndex =
                elementsListBox.Items.Add(
                    new ElementWrapper(e, elementsListBox.ItemCount));
        }

        /// <summary>
        /// Asks Yes/No with No as the default button. On Yes, the selected item is removed; the
        /// button is enabled only while a selection exists.
        /// </summary>
        private void buttonDeleteItem_ItemClick(object sender, EventArgs e)
        {
            var showDeleteQuestionBox = new MyMessageBoxInformation
            {
                Owner = this,
                Text = Resources.Str_UIAssets_DoYouReallyWantToDeleteTheSelectedField,
                Caption = RuntimeBaseConfiguration.ApplicationTitle,
                Buttons = MessageBoxButtons.YesNo,
                Icon = MessageBoxIcon.Question,
                DefaultButton = MessageBoxDefaultButton.Button2,
            }
                .SetButtonText(DialogResult.Yes, Resources.SR_DeleteField)
                .SetButtonText(DialogResult.No, Resources.SR_Cancel);

            var result = MainHost.Instance.MessageBoxShow(showDeleteQuestionBox);
            if (result == DialogResult.Yes)
            {
                elementsListBox.Items.RemoveAt(elementsListBox.SelectedIndex);
                PerformUpdateUI(null);
            }
        }

        /// <summary>
        /// The flag keeps the edit control bound to the moved element during the reselect. Order
        /// positions are ensured before and after the move. For example, index 2 moves the item to
        /// 1 and selects 1; DoUpdateUI enables this button only when the index is greater than 0.
        /// </summary>
        private void buttonMoveItemUp_ItemClick(object sender, EventArgs e)
        {
            _ignoreSelectionChange = true;
            elementsListBox.EnsureItemsOrderPositionsSet(new OrderPositionStoreInformation
            {
                AsynchronousMode = AsynchronousMode.Unknown,
                StoreInformation = StoreInformation.All
            });
            var index = elementsListBox.SelectedIndex;
            elementsListBox.MoveItemUpByOne(elementsListBox.SelectedIndex);
            elementsListBox.SelectedIndex = index - 1;
            elementsListBox.EnsureItemsOrderPositionsSet(new OrderPositionStoreInformation
            {
                AsynchronousMode = AsynchronousMode.Unknown,
                StoreInformation = StoreInformation.All
            });
            PerformUpdateUI(null);
            _ignoreSelectionChange = false;
        }

        /// <summary>
        /// Mirror of the move-up handler. For example, index 1 of 3 moves the item to 2 and selects
        /// 2; this is enabled only below the last index.
        /// </summary>
        private void buttonMoveItemDown_ItemClick(object sender, EventArgs e)
        {
            _ignoreSelectionChange = true;
            elementsListBox.EnsureItemsOrderPositionsSet(new OrderPositionStoreInformation
            {
                AsynchronousMode = AsynchronousMode.Unknown,
                StoreInformation = StoreInformation.All
            });
            var index = elementsListBox.SelectedIndex;
            elementsListBox.MoveItemDownByOne(elementsListBox.SelectedIndex);
            elementsListBox.SelectedIndex = index + 1;
            elementsListBox.EnsureItemsOrderPositionsSet(new OrderPositionStoreInformation
            {
                AsynchronousMode = AsynchronousMode.Unknown,
                StoreInformation = StoreInformation.All
            });
            PerformUpdateUI(null);
            _ignoreSelectionChange = false;
        }

        private void emailComboBox_EditValueChanged(object sender, EventArgs e)
        {
            Model.EmailAddress = emailComboBox.Text;
            notifyNeedUpdateUI();
        }

        /// <summary>
        /// Refreshes the UI when the options arrow is clicked.
        /// </summary>
        private void fieldOptionsDropDownButton_ArrowButtonClick(object sender, EventArgs e)
        {
            PerformUpdateUI(null);
        }

        /// <summary>
        /// Refreshes the UI as the options popup opens.
        /// </summary>
        private void fieldOptionsDropDownButton_ShowDropDownControl(object sender, ShowDropDownControlEventArgs e)
        {
            PerformUpdateUI(null);
        }

        #endregion
        /// <summary>
        /// IDs of 0 or less are ignored. The first element with a matching ID is selected. When
        /// none matches and the list is not empty, the first item is selected instead.
        /// </summary>
        public void SelectField(long formFieldID)
        {
            if (formFieldID <= 0)
            {
                return;
            }

            for (int i = 0; i < elementsListBox.ItemCount; i++)
            {
                ElementWrapper formElement = (ElementWrapper)elementsListBox.Items[i];
                if (formElement.Element.ID == formFieldID)
                {
                    elementsListBox.SelectedItem = formElement;
                    return;
                }
            }
            if (elementsListBox.ItemCount > 0)
            {
                elementsListBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// List item pairing an element model with an order position. StoreOrderPosition does
        /// nothing, so the position lives only in memory; the list order is what
        /// FillControlsToItemAsync persists.
        /// </summary>
        private sealed class ElementWrapper : IOrderPosition
        {
            public ElementWrapper(HtmlFormElementModel element, int orderPosition)
            {
                Element = element;
                ((IOrderPosition)this).OrderPosition = orderPosition;
            }

            public HtmlFormElementModel Element { get; }

            #region Implementation of IOrderPosition

            int IOrderPosition.OrderPosition { get; set; }

            void IOrderPosition.StoreOrderPosition(OrderPositionStoreInformation information)
            {
            }

            #endregion

            /// <summary>
            /// Text shown in the list. A null element gives a fixed resource, and an empty Name
            /// gives a resource formatted with the type's enum description. Otherwise the Name
            /// itself is shown.
            /// </summary>
            public override string ToString()
            {
                if (Element == null)
                {
                    return Resources.ElementWrapperEmpty;
                }
                if (string.IsNullOrEmpty(Element.Name))
                {
                    return string.Format(Resources.ElementWrapperEmptyName, StringHelper.GetEnumDescription(Element.Type, true));
                }
                else
                {
                    return Element.Name;
                }
            }
        }
    }
}
