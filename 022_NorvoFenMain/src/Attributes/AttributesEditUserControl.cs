/*
 * Shows the attributes of one page, or of the whole project when no page is given, in a grouped
 * and filterable grid, and lets the user create, edit, delete, copy and paste them. Initialize (or
 * the first time the control becomes visible) loads the grid through fillAttributesList, which
 * reads the project's AttributeManager and drops template-hidden attributes. Each button handler
 * stores its change, sets a dirty flag and reloads the grid; the dependency update itself is
 * deferred until the hosting form closes. DoUpdateUI recomputes which bar buttons are enabled from
 * the current selection, the page ownership of rows and the read-only flag. The filter box is
 * debounced by a timer and turned into a LIKE filter on the grid view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using NorvoFen.ExtendedControls.Core.Skinning.CustomBar;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButtonEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomDropDownButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomGrid;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Attributes.FullEditing;
using NorvoFen.Main.Attributes.SimpleEditing;
using NorvoFen.Main.Clipboard;
using NorvoFen.Main.Clipboard.Ipc;
using NorvoFen.Main.Clipboard.Models;
using NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Attributes;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;
using Timer = System.Windows.Forms.Timer;

namespace NorvoFen.Main.Attributes
{
    public class AttributesEditUserControl : DevExpressXtraUserControlBase
    {
        /// <summary>
        /// Skin colour used for value cells of rows that are inherited or template rows rather than
        /// owned by the current scope; see attributeGridView_RowCellStyle.
        /// </summary>
        private readonly Color _grayForeColor;
        private readonly Color _normalForeColor;

        /// <summary>
        /// The page being edited; null switches the whole control into project mode (see mode and
        /// myHidingMode).
        /// </summary>
        private WebPage _elementToEdit;
        /// <summary>
        /// Set once the first VisibleChanged with Visible true has loaded the grid, so later
        /// visibility changes do not reload it.
        /// </summary>
        private bool _initialized;
        /// <summary>
        /// Last lowercased, trimmed filter text that was applied; starts null, so the first timer
        /// tick always applies the filter.
        /// </summary>
        private string _previousFilter;
        /// <summary>
        /// Set by every successful store or delete; checked on FormClosing to run
        /// AttributeEditHelper.UpdateDependencies once, not after each change.
        /// </summary>
        private bool _setPageAndSubtreeDirty;
        /// <summary>
        /// When true, DoUpdateUI disables and hides all five editing buttons regardless of
        /// selection.
        /// </summary>
        private bool _readOnly;

        /// <summary>
        /// Skin colours, timer interval, key handling and grid init are only set up outside the
        /// designer; at design time the two colour fields keep their default values.
        /// </summary>
        public AttributesEditUserControl()
        {
            InitializeComponent();

            if (!DesignModeHelper.IsDesignMode)
            {
                myNormalTablePanel1.ShowGrid = FieldCreationImplTablePanel.ConfigShowGridTyped();

                _grayForeColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DisabledTextColor;
                _normalForeColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogElementTextColor;

                // The debounce delay is never shorter than 900 ms; with a system hover time of 400
                // ms the timer waits 900 ms, with 1200 ms it waits 1200 ms.
                filterTimer.Interval = Math.Max(SystemInformation.MouseHoverTime, 900);

                // Enter is claimed as an input key and then marked handled, so pressing it in the
                // filter box is consumed by the box instead of being processed further by the
                // dialog.
                filterTextBox.PreviewKeyDown += (_, e) => { e.IsInputKey = e.KeyCode == Keys.Enter; };
                filterTextBox.KeyDown += (_, e) => { e.Handled = e.KeyCode == Keys.Enter; };

                attributeGridView.Init();
            }
        }

        /// <summary>
        /// Derived only from whether a page was passed to Initialize; there is no separate stored
        /// mode.
        /// </summary>
        private AttributeMode mode
        {
            get { return _elementToEdit != null ? AttributeMode.PageMode : AttributeMode.ProjectMode; }
        }


        /// <summary>
        /// Maps the current scope to the flag tested against a template's HiddenIn: project folder
        /// pages use Folder, other pages Element_Page_Widget, and project mode FullProject.
        /// </summary>
        private AttributeHiddenIn myHidingMode
        {
            get
            {
                if (_elementToEdit != null)
                {
                    if (_elementToEdit.IsProjectFolder)
                    {
                        return AttributeHiddenIn.Folder;
                    }
                    else
                    {
                        return AttributeHiddenIn.Element_Page_Widget;
                    }
                }
                else
                {
                    return AttributeHiddenIn.FullProject;
                }
            }
        }

        /// <summary>
        /// Read from the project's general settings on every access, so a toggle in
        /// showInheritedAttributesBarCheckItem_ItemClick takes effect on the next
        /// fillAttributesList.
        /// </summary>
        private static bool showInheritedAttributes
        {
            get { return webProject.SettingsGeneral.ShowInheritedAttributes; }
        }

        /// <summary>
        /// Edit needs exactly one data row, copy and delete need at least one; delete is then
        /// narrowed to selections holding at least one row owned by this scope, and read-only mode
        /// overrides everything at the end.
        /// </summary>
        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);

                if (attributeGridView.SelectedRowsCount <= 0)
                {
                    buttonDelete.Enabled = false;
                    buttonEdit.Enabled = false;
                    buttonCopy.Enabled = false;
                }
                else
                {
                    // Selected rows may include group rows, so enabling relies on data-row checks
                    // rather than on SelectedRowsCount alone.
                    buttonCopy.Enabled = buttonDelete.Enabled = attributeGridView.AreAnyDataRowsSelected();

                    buttonEdit.Enabled = attributeGridView.IsOneDataRowSelected();
                }

                // delete button only enabled for attributes directly on this page
                // for project mode: on project level
                if (buttonDelete.Enabled)
                {
                    // One owned row is enough to keep delete enabled; for example, selecting one
                    // row of this page plus one inherited row keeps it enabled, and
                    // buttonDelete_Click then deletes only the owned row.
                    bool direkt = false;
                    foreach (int rowHandle in attributeGridView.GetSelectedRows())
                    {
                        var attr = (WebAttribute)attributeGridView.GetRow(rowHandle);
                        if (_elementToEdit != null && attr.PageID == _elementToEdit.ID)
                        {
                            direkt = true;
                            break;
                        }

                        if (_elementToEdit == null && !attr.IsTemplateAttribute)
                        {
                            direkt = true;
                            break;
                        }
                    }

                    if (!direkt)
                    {
                        buttonDelete.Enabled = false;
                    }
                }

                // Paste depends only on the clipboard content, not on the grid selection.
                buttonPaste.Enabled = ProducerClipboard.IsAttributeOnClipboard;

                // Runs after all the enabling above so read-only mode always wins, and also hides
                // the items from both popup menus that link them.
                if (_readOnly)
                {
                    buttonNew.Enabled = false;
                    buttonEdit.Enabled = false;
                    buttonDelete.Enabled = false;
                    buttonCopy.Enabled = false;
                    buttonPaste.Enabled = false;

                    buttonNew.SetVisible(false);
                    buttonEdit.SetVisible(false);
                    buttonDelete.SetVisible(false);
                    buttonCopy.SetVisible(false);
                    buttonPaste.SetVisible(false);
                }
            }
        }

        /// <summary>
        /// Removes the actions button's table row and detaches the button so a parent can place it
        /// elsewhere; the filter box margin is zeroed to close the gap this leaves.
        /// </summary>
        public DropDownButton ExtractActionsButtonForParentUse()
        {
            int row = myNormalTablePanel1.GetRow(actionsButton);
            myNormalTablePanel1.Rows.RemoveAt(row, true, false);
            actionsButton.Parent?.Controls.Remove(actionsButton);
            filterTextBox.Margin = new Padding(0);
            return actionsButton;
        }

        /// <summary>
        /// An empty or whitespace-only filter disables the grid filter and hides the clear button;
        /// otherwise a substring match on FilterSearchString is set and the clear button is shown.
        /// </summary>
        private void applyFilter()
        {
            string filter = filterTextBox.Text.Trim();

            if (string.IsNullOrEmpty(filter))
            {
                attributeGridView.ActiveFilterString = string.Empty;
                attributeGridView.ActiveFilterEnabled = false;

                filterTextBox.Properties.Buttons[0].Visible = false;
                return;
            }

            // Percent and underscore are bracketed so they match literally and single quotes are
            // doubled for the criteria string; typing 50%_a'b gives the filter
            // [FilterSearchString] LIKE '%50[%][_]a''b%'.
            string search = filter;
            search = search.Replace("%", "[%]");
            search = search.Replace("_", "[_]");
            search = search.Replace("'", "''");

            attributeGridView.ActiveFilterString = "[FilterSearchString] LIKE '%" + search + "%'";
            attributeGridView.ActiveFilterEnabled = true;

            filterTextBox.Properties.Buttons[0].Visible = true;
        }

        /// <summary>
        /// Chooses between all cumulated effective attributes and only the scope's own attributes
        /// according to the inherited-attributes setting, then removes hidden ones and rebinds the
        /// grid.
        /// </summary>
        private void fillAttributesList()
        {
            var attrman = webProject.AttributeManager;
            List<WebAttribute> listed;
            switch (mode)
            {
                case AttributeMode.ProjectMode:
                    listed = showInheritedAttributes ? attrman.GetAllCumulatedEffectiveAttributes() : attrman.GetAttributes();
                    break;
                case AttributeMode.PageMode:
                    listed = showInheritedAttributes ? attrman.GetAllCumulatedEffectiveAttributes(_elementToEdit) : attrman.GetAttributes(_elementToEdit);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // HIDDEN attributes are to be removed
            listed.RemoveAll(a =>
            {
                // An attribute is dropped only when a template of the same name has a HiddenIn
                // other than None that includes the current hiding mode; attributes with no
                // matching template are kept.
                AttributeHiddenIn hf = attrman.GetTemplateAttributeByName(a.Name)?.HiddenIn ?? AttributeHiddenIn.None;
                return hf != AttributeHiddenIn.None && hf.HasFlag(myHidingMode);
            });

            // hide Texturize info
            texturizeInfoBox.Visible = false;

            // Bound as an array; handleNew and buttonEdit_Click cast DataSource back to
            // WebAttribute[] to collect the listed names.
            attributeGridControl.DataSource = listed.ToArray();
        }

        /// <summary>
        /// Moves a control from its current parent into cell (2, 2) of the table panel, docked to
        /// the right.
        /// </summary>
        public void AddCheckbox(Control c)
        {
            Control old = c.Parent;
            old?.Controls.Remove(c);
            myNormalTablePanel1.Controls.Add(c);
            myNormalTablePanel1.SetCell(c, 2, 2);
            c.Dock = DockStyle.Right;
        }

        /// <summary>
        /// Always the project currently held by the main host; every method reads it fresh instead
        /// of caching it.
        /// </summary>
        private static WebProject webProject
        {
            get { return MainHost.Instance.Project; }
        }

        /// <summary>
        /// Only marks the control dirty; the actual dependency update runs when the hosting form
        /// closes.
        /// </summary>
        private void updateDependencies()
        {
            _setPageAndSubtreeDirty = true;
        }

        /// <summary>
        /// Builds a new attribute owned by the project or the current page, prefills name, value
        /// and entail, and opens the simple or full editor; the names of all attributes currently
        /// listed are passed on for name validation, so with inherited attributes shown those names
        /// count too.
        /// </summary>
        private void handleNew(string newAtttributeName, string newAttributeValue, bool entail)
        {
            // erzeuge Dummy-Attribut
            WebAttribute neu;
            if (mode == AttributeMode.ProjectMode)
            {
                neu = new WebAttribute(webProject);
            }
            else
            {
                neu = new WebAttribute(_elementToEdit);
            }

            neu.Name = newAtttributeName;
            neu.Value = newAttributeValue;
            neu.Entail = entail;

            // Name Validation
            List<string> validNames = ((WebAttribute[])attributeGridControl.DataSource).Select(a => a.Name).ToList();

            IAttributeEditForm form;
            if (AttributeEditHelper.WantUseSimpleAttributeEditor(neu))
            {
                form = new SimpleAttributeEditForm();
            }
            else
            {
                form = new AttributeEditForm();
            }

            try
            {
                // The third argument is true when no name was prefilled, which is the case for the
                // New button.
                form.Initialize(neu, validNames, string.IsNullOrEmpty(newAtttributeName), _elementToEdit, false, true);
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    // Only a confirmed dialog stores; on cancel the new attribute is discarded and
                    // nothing is marked dirty.
                    neu.Store();
                    updateDependencies();

                    attributeGridView.ClearSelection();
                    addAndSelectAttributeToList(neu);

                    PerformUpdateUI();
                }
            }
            finally
            {
                form?.Dispose();
            }
        }

        /// <summary>
        /// Matches rows by attribute ID; if no row carries that ID the selection is left as it is.
        /// </summary>
        private void selectAttribute(WebAttribute attribute)
        // selects grid component, which shows attribute
        {
            foreach (var rowHandle in attributeGridView.GetAllRows())
            {
                var currentAttribut = (WebAttribute)attributeGridView.GetRow(rowHandle);
                if (currentAttribut.ID == attribute.ID)
                {
                    attributeGridView.SafeSelectSingleRow(rowHandle);
                    return;
                }
            }
        }

        /// <summary>
        /// Returns an attribute in the current scope whose name equals the given one ignoring case;
        /// for a page it falls back to a similar entailed attribute, but only if it has the same
        /// editing values. Null means the paste should create a new one.
        /// </summary>
        private WebAttribute getSimilarNameAttributeForElement(WebAttribute attribute)
        {
            List<WebAttribute> attr = _elementToEdit == null ? webProject.AttributeManager.GetAttributes() : webProject.AttributeManager.GetAttributes(_elementToEdit);
            foreach (WebAttribute atm in attr)
            {
                if ((atm?.Name ?? string.Empty).EqualsNoCase(attribute?.Name ?? string.Empty))
                {
                    return atm;
                }
            }
            if (_elementToEdit != null)
            {
                // Entailed attributes come from elsewhere in the page hierarchy, hence the extra
                // value comparison before treating one as a duplicate.
                WebAttribute entailed = webProject.AttributeManager.GetSimilarEntailedAttributeForPage(_elementToEdit, attribute);
                if (entailed != null && AttributeEditHelper.HaveSameEditingValues(entailed, attribute))
                {
                    return entailed;
                }
            }

            return null;
        }

        /// <summary>
        /// Fills the context menu with the same bar items used by the actions menu, only on its
        /// first opening.
        /// </summary>
        private void checkFillContextPopupMenu()
        {
            if (contextPopupMenu.ItemLinks.Count <= 0)
            {
                contextPopupMenu.ItemLinks.Add(buttonNew);
                contextPopupMenu.ItemLinks.Add(buttonEdit);
                contextPopupMenu.ItemLinks.Add(buttonDelete);
                contextPopupMenu.ItemLinks.Add(buttonCopy).BeginGroup = true;
                contextPopupMenu.ItemLinks.Add(buttonPaste);
            }
        }

        /// <summary>
        /// Reloads the whole list before selecting, because the new attribute is not in the bound
        /// array yet.
        /// </summary>
        private void addAndSelectAttributeToList(WebAttribute attribute)
        {
            fillAttributesList();
            selectAttribute(attribute);
        }

        #region Eventhandler

        #region Allgemeines Eventhandling

        /// <summary>
        /// Hooks the host form's FormClosing so filter and grid state are saved; this only works if
        /// the control already has a form at load time.
        /// </summary>
        private void AttributesEditUserControlNew_Load(object sender, EventArgs e)
        {
            if (!DesignModeHelper.IsDesignMode)
            {
                filterTextBox.Properties.Buttons[0].Visible = false;
                Form form = FindForm();
                if (form != null)
                {
                    form.FormClosing += AttributesEditUserControlNew_FormClosing;
                }

                PerformUpdateUI(); // wegen der Sichtbarkeiten

                // Restores the last saved filter text, using the current text as default, and
                // applies it at once instead of waiting for the timer.
                object filterTextBoxTextOnLoad = PersistanceHelper.RestoreValue("AttributesEditUserControl.filterTextBox.Text", filterTextBox.Text.Trim());
                filterTextBox.Text = filterTextBoxTextOnLoad as string;

                applyFilter();
            }
        }

        /// <summary>
        /// Saves grid layout and filter text, then runs the deferred dependency update once if
        /// anything was stored or deleted.
        /// </summary>
        private void AttributesEditUserControlNew_FormClosing(object sender, FormClosingEventArgs e)
        {
            DevExpressXtraFormBase.SaveState(attributeGridView);
            PersistanceHelper.SaveValue("AttributesEditUserControl.filterTextBox.Text", filterTextBox.Text.Trim());

            if (_setPageAndSubtreeDirty)
            {
                AttributeEditHelper.UpdateDependencies(_elementToEdit);
            }
        }

        /// <summary>
        /// Loads the grid lazily on first becoming visible, so hidden instances do not query the
        /// attribute manager.
        /// </summary>
        private void AttributesEditUserControlNew_VisibleChanged(object sender, EventArgs e)
        {
            if (!DesignModeHelper.IsDesignMode && !_initialized)
            {
                if (Visible)
                {
                    _initialized = true;
                    // es gab mal Performance-Probleme
                    fillAttributesList();
                    PerformUpdateUI();
                }
            }
        }


        #endregion

        #region Buttonhandling

        /// <summary>
        /// Empty name and value with entail set to true, so the editor starts blank.
        /// </summary>
        private void buttonNew_Click(object sender, ItemClickEventArgs e)
        {
            handleNew(string.Empty, string.Empty, true);
        }

        /// <summary>
        /// Edits a clone so the grid row stays unchanged if the dialog is cancelled or nothing
        /// changed.
        /// </summary>
        private void buttonEdit_Click(object sender, ItemClickEventArgs e)
        {
            // Takes the first selected row; DoUpdateUI only enables edit when exactly one data row
            // is selected.
            int gridRow = attributeGridView.GetSelectedRows()[0];
            var sourceAttribute = (WebAttribute)attributeGridView.GetRow(gridRow);
            var workingAttribute = (WebAttribute)sourceAttribute.Clone(StoreInformation.All);

            // True when the row does not belong to this page (shown because inherited attributes
            // are visible) or is a template; editing such a row must create a copy owned by the
            // current scope.
            bool detampering = (showInheritedAttributes && _elementToEdit != null && sourceAttribute.PageID != _elementToEdit.ID) || sourceAttribute.IsTemplateAttribute;

            // Name Validation
            List<string> validNames = ((WebAttribute[])attributeGridControl.DataSource).Select(a => a.Name).ToList();

            // Returns false when the edit is cancelled; toggleEntailed reports an entail change
            // that counts as a change even if the values are equal.
            if (AttributeEditHelper.CoreEditAttribute(workingAttribute, validNames, false, _elementToEdit, detampering, out var toggleEntailed, true))
            {
                // Unchanged values without an entail toggle store nothing and do not mark the
                // control dirty.
                if (!AttributeEditHelper.HaveSameEditingValues(workingAttribute, sourceAttribute) || toggleEntailed)
                {
                    sourceAttribute.CopyFrom(workingAttribute);

                    // Templates are first copied into the project by the helper; other rows get
                    // ResetID and ResetUnique; both are then assigned to this page, or to 0 in
                    // project mode.
                    if (detampering)
                    {
                        if (workingAttribute.IsTemplateAttribute)
                        {
                            sourceAttribute = AttributeEditHelper.CopyGlobalAttributeToWebProjectFromWidgets(sourceAttribute, webProject);
                        }
                        else
                        {
                            sourceAttribute.ResetID();
                            sourceAttribute.ResetUnique();
                        }

                        // PageID 0 marks a project-level attribute, matching how project mode is
                        // represented elsewhere in this control.
                        sourceAttribute.PageID = _elementToEdit?.ID ?? 0;
                    }

                    sourceAttribute.Store();
                    updateDependencies();

                    fillAttributesList();
                    PerformUpdateUI();
                    // Selection is looked up by ID after the reload, so a copied attribute with a
                    // new ID is the one selected.
                    selectAttribute(sourceAttribute);
                }
            }
        }

        /// <summary>
        /// Confirmation wording is singular or plural by the selected row count, and No is the
        /// default button.
        /// </summary>
        private void buttonDelete_Click(object sender, ItemClickEventArgs e)
        {
            string dialogText = attributeGridView.SelectedRowsCount == 1 ? Resources.Str_UIAttributes_DoYouReallyWantToDeleteTheSelectedAttribute : Resources.Str_UIAttributes_DoYouReallyWantToDeleteTheSelectedAttributes;
            string buttonText = attributeGridView.SelectedRowsCount == 1 ? Resources.SR_DeleteAttribute : Resources.SR_DeleteAttributes;

            if (MainHost.Instance.MessageBoxShow(new MyMessageBoxInformation
            {
                Owner = this,
                Text = dialogText,
                Caption = RuntimeBaseConfiguration.ApplicationTitle,
                Buttons = MessageBoxButtons.YesNo,
                Icon = MessageBoxIcon.Question,
                DefaultButton = MessageBoxDefaultButton.Button2,
            }.SetButtonText(DialogResult.Yes, buttonText)
             .SetButtonText(DialogResult.No, Resources.SR_Cancel)) == DialogResult.Yes)
            {
                // Rows the scope does not own are skipped silently, so a mixed selection deletes
                // only the owned rows.
                foreach (int rowHandle in attributeGridView.GetSelectedRows())
                {
                    var currentAttribut = (WebAttribute)attributeGridView.GetRow(rowHandle);
                    // Delete is allowed only on attributes owned by this page. In project mode
                    // only non-template rows are deleted.
                    if (_elementToEdit == null ? !currentAttribut.IsTemplateAttribute : currentAttribut.PageID == _elementToEdit.ID)
                    {
                        currentAttribut.Delete();
                    }
                }

                // Project and cache invalidation run before fillAttributesList reloads the grid
                // from the attribute manager.
                webProject.ClearInMemoryCache();
                webProject.Context?.CachingEnvironment?.MemCacheManager?.InvalidateData(null);
                webProject.Context?.CachingEnvironment?.SqlCacheManager?.InvalidateData();

                fillAttributesList();
                updateDependencies();
                PerformUpdateUI();
            }
        }

        /// <summary>
        /// Places the IDs of all selected rows on the producer clipboard and refreshes the buttons
        /// so Paste becomes available.
        /// </summary>
        private void copySelectedAttributesToClipboardToolStripMenuItem_Click(object sender, ItemClickEventArgs e)
        {
            using (new WaitCursor(this))
            {
                var attrToProcess = new IntCollection();
                // Template attributes are encoded with a negated ID, so template 7 is stored as -7
                // and attribute 7 as 7; the paste handler reverses this.
                attrToProcess.AddRange(attributeGridView.GetSelectedRows().Select(handle => (WebAttribute)attributeGridView.GetRow(handle)).Select(a => a.IsTemplateAttribute ? -a.ID : a.ID)); // templates are negative in clipboard

                ProducerClipboard.PutAttributesOnClipboard(attrToProcess, true, null);
                PerformUpdateUI();
            }
        }

        /// <summary>
        /// For each clipboard ID the source attribute is loaded from the clipboard controller's
        /// project; it is cloned into the current scope only when no attribute of similar name
        /// already exists there.
        /// </summary>
        private void pasteAttributesFromClipboardToolStripMenuItem_Click(object sender, ItemClickEventArgs e)
        {
            ModelProducerAttributesClipboard cbmodel = ProducerClipboard.GetAttributesFromClipboard();
            if (cbmodel != null)
            {
                using (var ipc = new ProducerClipboardIpcController(cbmodel))
                {
                    if (!ipc.IsCopy(cbmodel))
                    {
                        throw new ZpMainException("Only supports copying for now."); // productional code should never see this
                    }

                    WebProject san = ipc.WebProject;

                    attributeGridView.ClearSelection();
                    foreach (int cbid in cbmodel.ElementIDs)
                    {
                        // A negative ID is a template attribute; its positive value is the
                        // template ID.
                        WebAttribute sa = cbid < 0 ? san.AttributeManager.GetTemplateAttributeByID(-cbid) : san.AttributeManager.GetAttributeByID(cbid);
                        WebAttribute neu = getSimilarNameAttributeForElement(sa);
                        bool created = neu == null;

                        if (created)
                        {
                            if (sa != null)
                            {
                                neu = (WebAttribute)sa.Clone(StoreInformation.All);
                                neu.ResetID();
                                neu.ResetUnique();
                                // The clone is reassigned to project level (0) or to the current
                                // page before storing.
                                neu.PageID = mode == AttributeMode.ProjectMode ? 0 : _elementToEdit.ID;
                                neu.Store();

                                // The grid still shows the rows from before this paste; if one of
                                // them has the same name, that row is selected instead of
                                // reloading the list.
                                bool exists = false;
                                foreach (int rowHandle in attributeGridView.GetAllRows())
                                {
                                    var attr = (WebAttribute)attributeGridView.GetRow(rowHandle);

                                    if (attr.Name.EqualsNoCase(neu.Name))
                                    {
                                        selectAttribute(attr);
                                        exists = true;
                                        break;
                                    }
                                }

                                if (!exists)
                                {
                                    addAndSelectAttributeToList(neu);
                                }
                            }
                        }
                    }
                }

                // Dependencies are marked dirty even when every clipboard entry was skipped as a
                // duplicate.
                updateDependencies();
                PerformUpdateUI();
            }
        }

        #region Grid

        #region Tsttest

        /// <summary>
        /// Selection and focus changes both refresh the button states.
        /// </summary>
        private void attributeGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            PerformUpdateUI();
        }

        private void attributeGridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            PerformUpdateUI();
        }

        #endregion

        #region RightClickSupport

        /// <summary>
        /// Right-clicking a data row makes it the only selected row before the menu opens; clicks
        /// outside rows show no menu.
        /// </summary>
        private void attributeGridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            var view = (GridView)sender;
            GridHitInfo hitInfo = view.CalcHitInfo(e.Point);
            if (hitInfo.InRow)
            {
                view.SafeSelectSingleRow(hitInfo.RowHandle);
                contextPopupMenu.ShowPopup(Control.MousePosition);
            }
        }

        #endregion

        /// <summary>
        /// Only the value column is coloured: in project mode template rows are gray, in page mode
        /// rows owned by another page are gray, and a missing row falls back to the normal colour.
        /// </summary>
        private void attributeGridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (e.Column == valueGridColumn)
            {
                var attribute = (WebAttribute)attributeGridView.GetRow(e.RowHandle);
                e.Appearance.ForeColor = attribute == null ? _normalForeColor :
                    _elementToEdit == null ? attribute.IsTemplateAttribute ? _grayForeColor : _normalForeColor :
                    attribute.PageID == _elementToEdit.ID ? _normalForeColor : _grayForeColor;
            }
        }

        /// <summary>
        /// Refreshes first so buttonEdit.Enabled reflects the row that was just clicked, then edits
        /// only if exactly one data row is selected.
        /// </summary>
        private void attributeGridView_DoubleClick(object sender, EventArgs e)
        {
            PerformUpdateUI();
            if (buttonEdit.Enabled)
            {
                buttonEdit.PerformClick();
            }
        }

        #endregion

        #region Popup menu handling

        /// <summary>
        /// Updates button states before the context menu fills and shows, so it reflects the
        /// current selection.
        /// </summary>
        private void contextPopupMenu_BeforePopup(object sender, CancelEventArgs e)
        {
            PerformUpdateUI();
            checkFillContextPopupMenu();
        }

        #endregion

        /// <summary>
        /// Each edit restarts the timer, so the filter is applied only after typing pauses for one
        /// interval.
        /// </summary>
        private void filterTextBox_EditValueChanged(object sender, EventArgs e)
        {
            filterTimer.Stop();
            filterTimer.Start();
        }

        /// <summary>
        /// Compares lowercased trimmed text, so a change of case or surrounding spaces alone does
        /// not reapply the filter; layout is suspended while the grid refilters.
        /// </summary>
        private void filterTimer_Tick(object sender, EventArgs e)
        {
            filterTimer.Stop();
            string current = filterTextBox.Text.Trim().ToLowerInvariant();
            if (_previousFilter != current)
            {
                _previousFilter = current;
                SuspendLayout();
                applyFilter();
                ResumeLayout(false);
            }
        }

        #endregion

        /// <summary>The page the user asked to go to from the list (0: none); read by the form when it closes.</summary>
        public int WantGotoPageID { get; private set; }

        /// <summary>
        /// Sets the scope and read-only flag and loads the grid at once; passing null selects
        /// project mode.
        /// </summary>
        public void Initialize(WebPage elementToEdit, bool readOnly = false)
        {
            _elementToEdit = elementToEdit;

            _readOnly = readOnly;

            fillAttributesList();
            PerformUpdateUI();
        }

        /// <summary>
        /// Flips and stores the project-wide setting, so the choice persists for all attribute
        /// lists of this project, then reloads the grid.
        /// </summary>
        private void showInheritedAttributesBarCheckItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            webProject.SettingsGeneral.ShowInheritedAttributes = !webProject.SettingsGeneral.ShowInheritedAttributes;
            webProject.SettingsGeneral.Store();
            fillAttributesList();
            PerformUpdateUI();
        }

        /// <summary>
        /// Syncs the check item with the stored setting each time, since it may have been changed
        /// from another instance.
        /// </summary>
        private void actionsPopupMenu_BeforePopup(object sender, CancelEventArgs e)
        {
            buttonInherits.SetVisible(_elementToEdit == null);
            showInheritedAttributesBarCheckItem.Checked = webProject.SettingsGeneral.ShowInheritedAttributes;
        }

        #region ClearTextBox

        /// <summary>
        /// Clears text and _previousFilter and applies immediately, bypassing the debounce timer.
        /// </summary>
        private void filterTextBox_Properties_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            filterTextBox.Text = string.Empty;

            filterTextBox.Properties.Buttons[0].Visible = false;
            filterTimer.Stop();
            _previousFilter = string.Empty;

            applyFilter();
        }


        #endregion

        #region Fixed Inherits Feature

        private void buttonInherits_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        #endregion

        #endregion

        #region Designer

        private IContainer components;
        private MyPopupMenu actionsPopupMenu;
        private MyBarManager barManager;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem buttonNew;
        private BarButtonItem buttonEdit;
        private BarButtonItem buttonDelete;
        private BarButtonItem buttonCopy;
        private BarButtonItem buttonPaste;
        private MyDropDownButton actionsButton;
        private MyGridControl attributeGridControl;
        private MyGridView attributeGridView;
        private GridColumn nameGridColumn;
        private GridColumn valueGridColumn;
        private GridColumn categoryGridColumn;
        private GridColumn nonVisibleFileExists;
        private GridColumn nonVisibleSizeNumeric;
        private GridColumn nonVisibleFileChangeDate;
        private MyPopupMenu contextPopupMenu;
        private MyButtonEdit filterTextBox;
        private Timer filterTimer;
        private BarCheckItem showInheritedAttributesBarCheckItem;
        private BarButtonItem barButtonItem1;
        private BarButtonItem buttonInherits;
        private MySimpleSvgPictureControl texturizeInfoBox;
        private ToolTip toolTip1;
        private MyNormalTablePanel myNormalTablePanel1;

        /// <summary>
        /// Disposes the designer container, which owns the popup menus, bar manager, timer and
        /// tooltip.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a three-row table panel: the grid fills row 0, the filter box row 1, and the
        /// actions button and texturize icon share row 2; the grid is grouped and sorted by
        /// category then name.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var editorButtonImageOptions1 = new EditorButtonImageOptions();
            var serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            var serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            var serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            var serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            var resources = new ComponentResourceManager(typeof(AttributesEditUserControl));
            actionsButton = new MyDropDownButton();
            actionsPopupMenu = new MyPopupMenu(components);
            buttonNew = new BarButtonItem();
            buttonEdit = new BarButtonItem();
            buttonDelete = new BarButtonItem();
            buttonCopy = new BarButtonItem();
            buttonPaste = new BarButtonItem();
            showInheritedAttributesBarCheckItem = new BarCheckItem();
            buttonInherits = new BarButtonItem();
            barManager = new MyBarManager(components);
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            barButtonItem1 = new BarButtonItem();
            attributeGridControl = new MyGridControl();
            attributeGridView = new MyGridView();
            nameGridColumn = new GridColumn();
            valueGridColumn = new GridColumn();
            categoryGridColumn = new GridColumn();
            nonVisibleFileExists = new GridColumn();
            nonVisibleSizeNumeric = new GridColumn();
            nonVisibleFileChangeDate = new GridColumn();
            contextPopupMenu = new MyPopupMenu(components);
            filterTextBox = new MyButtonEdit();
            filterTimer = new Timer(components);
            toolTip1 = new ToolTip(components);
            texturizeInfoBox = new MySimpleSvgPictureControl();
            myNormalTablePanel1 = new MyNormalTablePanel();
            ((ISupportInitialize)actionsPopupMenu).BeginInit();
            ((ISupportInitialize)barManager).BeginInit();
            ((ISupportInitialize)attributeGridControl).BeginInit();
            ((ISupportInitialize)attributeGridView).BeginInit();
            ((ISupportInitialize)contextPopupMenu).BeginInit();
            ((ISupportInitialize)filterTextBox).BeginInit();
            ((ISupportInitialize)filterTextBox.Properties).BeginInit();
            ((ISupportInitialize)myNormalTablePanel1).BeginInit();
            myNormalTablePanel1.SuspendLayout();
            SuspendLayout();
            // 
            // actionsButton
            // 
            actionsButton.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            actionsButton.Appearance.Options.UseFont = true;
            myNormalTablePanel1.SetColumn(actionsButton, 0);
            actionsButton.Dock = DockStyle.Fill;
            actionsButton.DropDownArrowStyle = DropDownArrowStyle.Show;
            actionsButton.DropDownControl = actionsPopupMenu;
            actionsButton.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            actionsButton.ImageOptions.Location = (ImageLocation)3;
            actionsButton.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("actionsButton.ImageOptions.SvgImage");
            actionsButton.Location = new Point(0, 246);
            actionsButton.Margin = new Padding(0, 0, 5, 0);
            actionsButton.MaximumSize = new Size(93, 26);
            actionsButton.MenuManager = barManager;
            actionsButton.MinimumSize = new Size(93, 26);
            actionsButton.Name = "actionsButton";
            myNormalTablePanel1.SetRow(actionsButton, 2);
            actionsButton.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            actionsButton.Size = new Size(93, 26);
            actionsButton.TabIndex = 2;
            actionsButton.Text = "ATTRIBUTE";
            // 
            // actionsPopupMenu
            // 
            actionsPopupMenu.LinksPersistInfo.AddRange(new[]
            {
                new LinkPersistInfo(buttonNew, true),
                new LinkPersistInfo(buttonEdit),
                new LinkPersistInfo(buttonDelete),
                new LinkPersistInfo(buttonCopy, true),
                new LinkPersistInfo(buttonPaste),
                new LinkPersistInfo(showInheritedAttributesBarCheckItem, true),
                new LinkPersistInfo(buttonInherits, true)
            });
            actionsPopupMenu.Manager = barManager;
            actionsPopupMenu.Name = "actionsPopupMenu";
            actionsPopupMenu.BeforePopup += actionsPopupMenu_BeforePopup;
            // 
            // buttonNew
            // 
            buttonNew.Caption = "Neu";
            buttonNew.Id = 0;
            buttonNew.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("buttonNew.ImageOptions.SvgImage");
            buttonNew.Name = "buttonNew";
            buttonNew.ItemClick += buttonNew_Click;
            // 
            // buttonEdit
            // 
            buttonEdit.Caption = "Bearbeiten";
            buttonEdit.Id = 1;
            buttonEdit.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("buttonEdit.ImageOptions.SvgImage");
            buttonEdit.Name = "buttonEdit";
            buttonEdit.ItemClick += buttonEdit_Click;
            // 
            // buttonDelete
            // 
            buttonDelete.Caption = "Löschen";
            buttonDelete.Id = 2;
            buttonDelete.Name = "buttonDelete";
            buttonDelete.ItemClick += buttonDelete_Click;
            // 
            // buttonCopy
            // 
            buttonCopy.Caption = "Kopieren";
            buttonCopy.Id = 3;
            buttonCopy.Name = "buttonCopy";
            buttonCopy.ItemClick += copySelectedAttributesToClipboardToolStripMenuItem_Click;
            // 
            // buttonPaste
            // 
            buttonPaste.Caption = "Einfügen";
            buttonPaste.Id = 4;
            buttonPaste.Name = "buttonPaste";
            buttonPaste.ItemClick += pasteAttributesFromClipboardToolStripMenuItem_Click;
            // 
            // showInheritedAttributesBarCheckItem
            // 
            showInheritedAttributesBarCheckItem.Caption = "Alle anzeigen";
            showInheritedAttributesBarCheckItem.Id = 12;
            showInheritedAttributesBarCheckItem.Name = "showInheritedAttributesBarCheckItem";
            showInheritedAttributesBarCheckItem.ItemClick += showInheritedAttributesBarCheckItem_ItemClick;
            // 
            // buttonInherits
            // 
            buttonInherits.Caption = "Seitenbezogene Attribute";
            buttonInherits.Id = 13;
            buttonInherits.Name = "buttonInherits";
            buttonInherits.Visibility = BarItemVisibility.Never;
            buttonInherits.ItemClick += buttonInherits_ItemClick;
            // 
            // barManager
            // 
            barManager.DockControls.Add(barDockControlTop);
            barManager.DockControls.Add(barDockControlBottom);
            barManager.DockControls.Add(barDockControlLeft);
            barManager.DockControls.Add(barDockControlRight);
            barManager.Form = this;
            barManager.Items.AddRange(new BarItem[]
            {
                buttonNew,
                buttonEdit,
                buttonDelete,
                buttonCopy,
                buttonPaste,
                barButtonItem1,
                showInheritedAttributesBarCheckItem,
                buttonInherits
            });
            barManager.MaxItemId = 14;
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Location = new Point(0, 0);
            barDockControlTop.Manager = barManager;
            barDockControlTop.Size = new Size(357, 0);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = DockStyle.Bottom;
            barDockControlBottom.Location = new Point(0, 272);
            barDockControlBottom.Manager = barManager;
            barDockControlBottom.Size = new Size(357, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = DockStyle.Left;
            barDockControlLeft.Location = new Point(0, 0);
            barDockControlLeft.Manager = barManager;
            barDockControlLeft.Size = new Size(0, 272);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = DockStyle.Right;
            barDockControlRight.Location = new Point(357, 0);
            barDockControlRight.Manager = barManager;
            barDockControlRight.Size = new Size(0, 272);
            // 
            // barButtonItem1
            // 
            barButtonItem1.Caption = "Inherited";
            barButtonItem1.Id = 11;
            barButtonItem1.Name = "barButtonItem1";
            // 
            // attributeGridControl
            // 
            myNormalTablePanel1.SetColumn(attributeGridControl, 0);
            myNormalTablePanel1.SetColumnSpan(attributeGridControl, 3);
            attributeGridControl.Dock = DockStyle.Fill;
            attributeGridControl.Font = new Font("Segoe UI", 10F);
            attributeGridControl.Location = new Point(0, 0);
            attributeGridControl.MainView = attributeGridView;
            attributeGridControl.Margin = new Padding(0, 0, 0, 7);
            attributeGridControl.Name = "attributeGridControl";
            myNormalTablePanel1.SetRow(attributeGridControl, 0);
            attributeGridControl.Size = new Size(357, 202);
            attributeGridControl.TabIndex = 0;
            attributeGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { attributeGridView });
            // 
            // attributeGridView
            // 
            attributeGridView.Appearance.Empty.Font = new Font("Segoe UI", 10F);
            attributeGridView.Appearance.EvenRow.Font = new Font("Segoe UI", 10F);
            attributeGridView.Appearance.FocusedCell.Font = new Font("Segoe UI", 10F);
            attributeGridView.Appearance.FocusedRow.Font = new Font("Segoe UI", 10F);
            attributeGridView.Appearance.GroupPanel.Font = new Font("Segoe UI", 10F);
            attributeGridView.Appearance.GroupRow.Font = new Font("Segoe UI", 10F);
            attributeGridView.Appearance.HeaderPanel.Font = new Font("Segoe UI", 10F);
            attributeGridView.Appearance.OddRow.Font = new Font("Segoe UI", 10F);
            attributeGridView.Appearance.Row.Font = new Font("Segoe UI", 10F);
            attributeGridView.Appearance.SelectedRow.Font = new Font("Segoe UI", 10F);
            attributeGridView.Columns.AddRange(new[]
            {
                nameGridColumn,
                valueGridColumn,
                categoryGridColumn,
                nonVisibleFileExists,
                nonVisibleSizeNumeric,
                nonVisibleFileChangeDate
            });
            attributeGridView.EmptyText = "Keine Elemente";
            attributeGridView.FocusRectStyle = DrawFocusRectStyle.None;
            attributeGridView.GridControl = attributeGridControl;
            attributeGridView.GroupCount = 1;
            attributeGridView.GroupFormat = "[#image]{1} {2}";
            attributeGridView.Name = "attributeGridView";
            attributeGridView.OptionsBehavior.AutoExpandAllGroups = true;
            attributeGridView.OptionsBehavior.Editable = false;
            attributeGridView.OptionsCustomization.AllowColumnMoving = false;
            attributeGridView.OptionsCustomization.AllowFilter = false;
            attributeGridView.OptionsCustomization.AllowGroup = false;
            attributeGridView.OptionsCustomization.AllowQuickHideColumns = false;
            attributeGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            attributeGridView.OptionsSelection.MultiSelect = true;
            attributeGridView.OptionsSelection.UseIndicatorForSelection = false;
            attributeGridView.OptionsView.AllowHtmlDrawGroups = false;
            attributeGridView.OptionsView.EnableAppearanceEvenRow = true;
            attributeGridView.OptionsView.EnableAppearanceOddRow = true;
            attributeGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            attributeGridView.OptionsView.ShowGroupPanel = false;
            attributeGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            attributeGridView.OptionsView.ShowIndicator = false;
            attributeGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            attributeGridView.SortInfo.AddRange(new[]
            {
                new GridColumnSortInfo(categoryGridColumn, DevExpress.Data.ColumnSortOrder.Ascending),
                new GridColumnSortInfo(nameGridColumn, DevExpress.Data.ColumnSortOrder.Ascending)
            });
            attributeGridView.RowCellStyle += attributeGridView_RowCellStyle;
            attributeGridView.PopupMenuShowing += attributeGridView_PopupMenuShowing;
            attributeGridView.SelectionChanged += attributeGridView_SelectionChanged;
            attributeGridView.FocusedRowChanged += attributeGridView_FocusedRowChanged;
            attributeGridView.DoubleClick += attributeGridView_DoubleClick;
            // 
            // nameGridColumn
            // 
            nameGridColumn.Caption = "Name";
            nameGridColumn.FieldName = "UINameIntelligent";
            nameGridColumn.Name = "nameGridColumn";
            nameGridColumn.Visible = true;
            nameGridColumn.VisibleIndex = 0;
            nameGridColumn.Width = 70;
            // 
            // valueGridColumn
            // 
            valueGridColumn.Caption = "Wert";
            valueGridColumn.FieldName = "Value";
            valueGridColumn.MinWidth = 10;
            valueGridColumn.Name = "valueGridColumn";
            valueGridColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            valueGridColumn.Visible = true;
            valueGridColumn.VisibleIndex = 1;
            valueGridColumn.Width = 100;
            // 
            // categoryGridColumn
            // 
            categoryGridColumn.Caption = "Kategorie";
            categoryGridColumn.FieldName = "CategoryName";
            categoryGridColumn.MinWidth = 10;
            categoryGridColumn.Name = "categoryGridColumn";
            categoryGridColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            categoryGridColumn.Visible = true;
            categoryGridColumn.VisibleIndex = 1;
            categoryGridColumn.Width = 100;
            // 
            // nonVisibleFileExists
            // 
            nonVisibleFileExists.Caption = "nonVisibleFileExists";
            nonVisibleFileExists.FieldName = "FileExists";
            nonVisibleFileExists.Name = "nonVisibleFileExists";
            // 
            // nonVisibleSizeNumeric
            // 
            nonVisibleSizeNumeric.Caption = "nonVisibleSizeNumeric";
            nonVisibleSizeNumeric.FieldName = "FileSize";
            nonVisibleSizeNumeric.Name = "nonVisibleSizeNumeric";
            // 
            // nonVisibleFileChangeDate
            // 
            nonVisibleFileChangeDate.Caption = "nonVisibleFileChangeDate";
            nonVisibleFileChangeDate.FieldName = "FileChangeDate";
            nonVisibleFileChangeDate.Name = "nonVisibleFileChangeDate";
            // 
            // contextPopupMenu
            // 
            contextPopupMenu.Manager = barManager;
            contextPopupMenu.Name = "contextPopupMenu";
            contextPopupMenu.BeforePopup += contextPopupMenu_BeforePopup;
            // 
            // filterTextBox
            // 
            myNormalTablePanel1.SetColumn(filterTextBox, 0);
            myNormalTablePanel1.SetColumnSpan(filterTextBox, 3);
            filterTextBox.Dock = DockStyle.Fill;
            filterTextBox.Location = new Point(0, 209);
            filterTextBox.Name = "filterTextBox";
            filterTextBox.Properties.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            filterTextBox.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            filterTextBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            filterTextBox.Properties.Appearance.Options.UseFont = true;
            filterTextBox.Properties.Appearance.Options.UseForeColor = true;
            filterTextBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            filterTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            filterTextBox.Properties.AutoHeight = false;
            serializableAppearanceObject1.ForeColor = Color.FromArgb(54, 59, 67);
            serializableAppearanceObject1.Options.UseForeColor = true;
            serializableAppearanceObject1.Options.UseTextOptions = true;
            serializableAppearanceObject2.ForeColor = Color.FromArgb(54, 59, 67);
            serializableAppearanceObject2.Options.UseForeColor = true;
            serializableAppearanceObject2.Options.UseTextOptions = true;
            serializableAppearanceObject3.ForeColor = Color.FromArgb(54, 59, 67);
            serializableAppearanceObject3.Options.UseForeColor = true;
            serializableAppearanceObject3.Options.UseTextOptions = true;
            serializableAppearanceObject4.ForeColor = Color.FromArgb(54, 59, 67);
            serializableAppearanceObject4.Options.UseForeColor = true;
            serializableAppearanceObject4.Options.UseTextOptions = true;
            filterTextBox.Properties.Buttons.AddRange(new[]
            {
                new EditorButton((ButtonPredefines)2, "", -1, true, true, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, DevExpress.Utils.ToolTipAnchor.Default)
            });
            filterTextBox.Properties.ContextImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            filterTextBox.Properties.NullValuePrompt = "Filter";
            filterTextBox.Properties.ShowNullValuePrompt = ShowNullValuePromptOptions.NullValue | ShowNullValuePromptOptions.EmptyValue | ShowNullValuePromptOptions.EditorFocused;
            filterTextBox.Properties.ButtonClick += filterTextBox_Properties_ButtonClick;
            myNormalTablePanel1.SetRow(filterTextBox, 1);
            filterTextBox.Size = new Size(357, 30);
            filterTextBox.TabIndex = 1;
            filterTextBox.EditValueChanged += filterTextBox_EditValueChanged;
            // 
            // filterTimer
            // 
            filterTimer.Tick += filterTimer_Tick;
            // 
            // texturizeInfoBox
            // 
            myNormalTablePanel1.SetColumn(texturizeInfoBox, 1);
            texturizeInfoBox.Cursor = Cursors.Hand;
            texturizeInfoBox.Dock = DockStyle.Left;
            texturizeInfoBox.Font = new Font("Segoe UI", 10F);
            texturizeInfoBox.ImageBackColor = Color.FromArgb(250, 250, 250);
            texturizeInfoBox.ImageForeColor = Color.FromArgb(106, 106, 106);
            texturizeInfoBox.Location = new Point(98, 251);
            texturizeInfoBox.Margin = new Padding(0, 5, 0, 5);
            texturizeInfoBox.Name = "texturizeInfoBox";
            myNormalTablePanel1.SetRow(texturizeInfoBox, 2);
            texturizeInfoBox.Size = new Size(16, 16);
            texturizeInfoBox.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("texturizeInfoBox.SvgImage");
            texturizeInfoBox.TabIndex = 3;
            toolTip1.SetToolTip(texturizeInfoBox, "Bestimmte Attribute sind ausgeblendet");
            texturizeInfoBox.TryFixHighDpiErrors = true;
            // 
            // myNormalTablePanel1
            // 
            myNormalTablePanel1.Columns.AddRange(new[]
            {
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98F),
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 16F),
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)
            });
            myNormalTablePanel1.Controls.Add(actionsButton);
            myNormalTablePanel1.Controls.Add(texturizeInfoBox);
            myNormalTablePanel1.Controls.Add(attributeGridControl);
            myNormalTablePanel1.Controls.Add(filterTextBox);
            myNormalTablePanel1.Dock = DockStyle.Fill;
            myNormalTablePanel1.Location = new Point(0, 0);
            myNormalTablePanel1.Name = "myNormalTablePanel1";
            myNormalTablePanel1.Rows.AddRange(new[]
            {
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F)
            });
            myNormalTablePanel1.Size = new Size(357, 272);
            myNormalTablePanel1.TabIndex = 0;
            // 
            // AttributesEditUserControl
            // 
            Appearance.BackColor = Color.Transparent;
            Appearance.Font = new Font("Segoe UI", 10F);
            Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(myNormalTablePanel1);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = "AttributesEditUserControl";
            Size = new Size(357, 272);
            Load += AttributesEditUserControlNew_Load;
            VisibleChanged += AttributesEditUserControlNew_VisibleChanged;
            ((ISupportInitialize)actionsPopupMenu).EndInit();
            ((ISupportInitialize)barManager).EndInit();
            ((ISupportInitialize)attributeGridControl).EndInit();
            ((ISupportInitialize)attributeGridView).EndInit();
            ((ISupportInitialize)contextPopupMenu).EndInit();
            ((ISupportInitialize)filterTextBox.Properties).EndInit();
            ((ISupportInitialize)filterTextBox).EndInit();
            ((ISupportInitialize)myNormalTablePanel1).EndInit();
            myNormalTablePanel1.ResumeLayout(false);
            myNormalTablePanel1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
