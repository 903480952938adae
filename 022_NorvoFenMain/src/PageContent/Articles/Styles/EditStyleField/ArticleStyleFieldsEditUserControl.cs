using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Zeta.VoyagerLibrary.Core.Tools.Text;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Extended;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;

namespace NorvoFen.Main.PageContent.Articles.Styles.EditStyleField
{
    public partial class ArticleStyleFieldsEditUserControl : DevExpressXtraUserControlBase

    {
        #region Member fields.

        /// <summary>
        /// True, if we are inside of UpdateUI. That's necessary
        /// because UpdateUI might call itself implicitly.
        /// </summary>
        private bool _insideUpdateUI;

        /// <summary>
        /// True, if UpdateUI should be omitted.
        /// </summary>
        private bool _omitUpdate;

        /// <summary>
        /// The style data of interest.
        /// </summary>
        private WebArticleStyle _style;

        #endregion

        #region Ctor.

        public ArticleStyleFieldsEditUserControl()
        {
            InitializeComponent();

            if (!DesignModeHelper.IsDesignMode)

            {
                elementsTreeList.ForeColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogElementTextColor;
                elementsTreeList.ConfigureWantDrawAsInDialogTreeSimple(true);

                // DEBUG: Invisible sub menu items
                buttonCssGradient.SetVisible(false);

                // Handle diplay adaptions for DPI
                typeTreeColumn.Width = HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, typeTreeColumn.Width, 0);
            }

            elementsTreeList.ConfigureWantDrawAsInDialogTreeSimple(true);
            }

        #endregion

        #region UpdateUI handling.

        #region Private properties.

        /// <summary>
        /// Counts items of type webStyleFieldDefinitionItemTemplateSelect.
        /// </summary>
        private int itemTemplateFieldCount

        {
            get
            {
                int count = 0;

                // Traverse visits every node, nested ones included, so fields inside groups count
                // too.
                elementsTreeList.Traverse(info =>

                {
                    // The null-conditional guards against a traverse entry that carries no node.
                    if (info.Node?.Tag is WebStyleFieldDefinitionItemTemplateSelect)

                    {
                        count++;
                    }

                });

                return count;
            }
        }

        #endregion

        [Browsable(false)]

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool OmitUpdate

        {
            get => _omitUpdate;

            set => _omitUpdate = value;
        }

        /// <summary>
        /// Method to initialize.
        /// </summary>
        /// <param name="style">Instance.</param>
        public void Initialize(WebArticleStyle style)

        {
            _style = style;
        }

        /// <summary>
        /// Absolutely critically needed to initiate updating recently created
        /// dependent controls.
        /// </summary>
        /// <param name="information">Update UI information.</param>
        public override void DoUpdateUI(UpdateUIInformation information)

        {
            // The flag blocks re-entry, since the form-level PerformUpdateUI called below can
            // route back into this method; the finally block clears it even on the early return
            // when no form is found.
            if (!_insideUpdateUI && information.CanDoUpdateUI(UuiController))

            {
                _insideUpdateUI = true;

                try

                {
                    base.DoUpdateUI(information);

                    // With OmitUpdate set, only the base update runs: button states are left as
                    // they are and the parent form is not asked to refresh.
                    if (!_omitUpdate)

                    {
                        buttonEdit.Enabled = elementsTreeList.Selection.Count == 1;
                        buttonDelete.Enabled = elementsTreeList.Selection.Count >= 1;
                        // Only one item-template selection field may exist in the style, so its
                        // menu entry is disabled as soon as the tree holds one, at any depth.
                        buttonItemTemplateSelect.Enabled = itemTemplateFieldCount <= 0;

                        // Call layers up
                        IUpdateUI updateUIForm = (IUpdateUI)FindForm();

                        if (updateUIForm == null)
                        {
                            return;
                        }

                        updateUIForm.PerformUpdateUI();
                    }
                    }

                finally

                {
                    _insideUpdateUI = false;
                    }
                }
            }

        public override void InitiallyFillLists()

        {
            base.InitiallyFillLists();

            populateElementsTreeList();

            // Adjust the sizes of the sub menu items to align with the other menus (add customly a bit of whitespace)
            foreach (BarItemLink mainMenuItem in popupMenu.ItemLinks)
            {
                // Captions get trailing spaces only in code, so each call adds five more spaces;
                // the method is expected to run once per control lifetime.
                mainMenuItem.Caption += "     ";
            }
        }

        public override void FillControlsToItem()

        {
            base.FillControlsToItem();

            // The tree, not the data model, is the source of truth here: after a copy or a drag
            // and drop, each field's Parent is reset from its tree node's parent, then order
            // positions are renumbered.
            adjustOwnership();
        }

        #region Helpers.

        /// <summary>
        /// Adjust ownership after having made a copy of instance, OR when having obtained the style in some other
        /// way. Synchronizes all parent/child relations and the order positions.
        /// </summary>
        private void adjustOwnership()

        {
            elementsTreeList.Traverse(info =>
            {
                // Every node's Tag must be a WebStyleFieldDefinitionBase, as
                // populateElementsTreeList sets it; any other Tag makes this cast throw.
                WebStyleFieldDefinitionBase node = (WebStyleFieldDefinitionBase)info.Node.Tag;
                // Root nodes have no parent node, so their Parent becomes null.
                WebStyleFieldDefinitionBase parent = (WebStyleFieldDefinitionBase)info.Node.ParentNode?.Tag;

                node.Parent = parent;
            });

            _style.EnsureOrderPositions();
        }

        /// <summary>
        /// Common method, to handle addition of some new element.
        /// </summary>
        /// <param name="newElement">Element to add.</param>
        /// <returns>Task handle.</returns>
        private Task onNew(WebStyleFieldDefinitionBase newElement)

        {
            // The default name is the camel-cased type description plus a running number, one
            // higher than the count of that type already in the tree; with two fields of the type
            // present the new one ends in 3. Deleting a middle field can therefore produce a name
            // that already exists.
            newElement.Name = $"{ProducerStringHelper.MakeCamelCase(StringHelper.GetEnumDescription(newElement.FieldType, true))}{countElementsOfType(newElement.FieldType) + 1}";

            using (ArticleStyleFieldEditForm dlg = new ())

            {
                    // The element is not yet part of the style while the dialog is open; on Cancel
                    // it is simply dropped and nothing changes.
                    dlg.Initialize(newElement, false);
                    DialogResult dr = dlg.ShowDialog(this);

                    if (dr == DialogResult.OK)

                    {
                        // A new container always goes to the root, so groups are never created
                        // inside other groups by this path.
                        if (newElement is NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls.WebStyleFieldDefinitionContainerBase)

                        {
                        // Never drop into container elements
                        _style.AddFieldDefinition(newElement);
                        }

                    else

                    {
                        // Only the first selected node decides the target when several are
                        // selected.
                        TreeListNode activeNode = elementsTreeList.Selection.Count > 0 ? elementsTreeList.Selection[0] : null;

                        // Is there an active container to drop into?
                        if (activeNode?.Tag is WebStyleFieldDefinitionContainerBase activeNodeContainer)
                        {
                            activeNodeContainer.AddFieldDefinition(newElement);
                        }

                        // no, then check parent
                        else

                        {
                            // For a selected non-container field the new field goes into that
                            // field's parent container, i.e. becomes its sibling; with no
                            // selection or a root-level selection it goes to the root.
                            TreeListNode activeNodeParent = activeNode?.ParentNode;

                            if (activeNodeParent == null)

                            {
                                // no, then drop into root element
                                _style.AddFieldDefinition(newElement);
                            }

                            else

                            {
                                if (activeNodeParent.Tag is WebStyleFieldDefinitionContainerBase activeNodeParentContainer)
                                {
                                    activeNodeParentContainer.AddFieldDefinition(newElement);
                                }

                                else
                                {
                                    // A parent node whose Tag is not a container cannot take
                                    // children, so the field falls back to the root.
                                    _style.AddFieldDefinition(newElement);
                                }
                            }
                        }
                        }

                        // The tree is rebuilt from the data model rather than patched, so node
                        // order follows the order positions the model keeps.
                        populateElementsTreeList();

                        PerformUpdateUI();
                        }
                    }

            // The method runs entirely synchronously; the Task only lets the menu handlers await
            // it.
            return Task.CompletedTask;
                }

        private int countElementsOfType(StyleFieldType fieldType)
        {
            int count = 0;

            elementsTreeList.Traverse(traverseInfo =>
            {
                // Counts across all nesting levels, so numbering is unique per type for the whole
                // style, not per group.
                if (traverseInfo.Node.Tag is WebStyleFieldDefinitionBase headerFieldDefinition && headerFieldDefinition.FieldType == fieldType)
                {
                    count++;
                }
            });

            return count;
            }

        private void populateElementsTreeList()

        {
            // Try to remember the entry at the cursor.
            WebStyleFieldDefinitionBase activeField = (WebStyleFieldDefinitionBase)elementsTreeList.SelectedNode?.Tag;
            // Fields are found again by ID after the rebuild because the old TreeListNode objects
            // are discarded by Nodes.Clear; an ID of 0 or below means nothing is restored.
            int id = activeField?.ID ?? 0;

            elementsTreeList.Nodes.Clear();

            // Positions are fixed before filling so that the tree shows the same order the model
            // will save.
            _style?.EnsureOrderPositions();

            // A null style or null field list leaves the tree empty rather than throwing.
            if (_style?.FieldDefinitions != null)
            {
                foreach (WebStyleFieldDefinitionBase styleField in _style.FieldDefinitions)

                {
                    addFieldDefinitionToTree(styleField, null);
                    }
                }

            if (id > 0)

                {
                // Try to return to the prior active node.
                TreeListNode foundNode = null;

                // As of ExpandAll() we must traverse the whole tree ..
                elementsTreeList.NodesIterator.DoOperation(node =>
                {
                    // Only the first node with the matching ID is taken, should IDs repeat.
                    if (foundNode == null && node.Tag is WebStyleFieldDefinitionBase styleField && styleField.ID == id)
                    {
                        foundNode = node;
                    }
                });

                // Activate that node ..
                if (foundNode != null)
                {
                    elementsTreeList.SelectNodeIntelligent(foundNode);
                    elementsTreeList.MakeNodeVisible(foundNode);
                }
            }
            }

        /// <summary>
        /// Adds a field definition to treelist.
        /// </summary>
        /// <param name="fieldDef">Field definition to add.</param>
        /// <param name="parent">Parent node.</param>
        private void addFieldDefinitionToTree(WebStyleFieldDefinitionBase fieldDef, TreeListNode parent)

        {
            // Blank names show as a dash so the row is still visible and selectable.
            TreeListNode parentArticleNode = elementsTreeList.CreateNewNode(parent, new object[] { string.IsNullOrWhiteSpace(fieldDef.Name) ? "—" : fieldDef.Name, fieldDef.TypeAsString }, fieldDef);
            // The field keeps a back reference to its node; the drag and drop code relies on this
            // to get from a field to its node, so it must be reset on every rebuild.
            fieldDef.Tag = parentArticleNode;

            // Recursively traverse.
            foreach (WebStyleFieldDefinitionBase child in fieldDef.GetChildren())

            {
                addFieldDefinitionToTree(child, parentArticleNode);
                }

            // Every node is expanded, which keeps all nodes reachable for the selection restore
            // above.
            parentArticleNode.Expanded = true;
            }

        #endregion

        #endregion

        #region Event handling.

        private void PageItemStyleFieldsEditUserControl_Load(object sender, EventArgs e)

        {
            if (!DesignModeHelper.IsDesignMode)

            {
                // Order matters: lists are filled before the item is pushed into the controls, and
                // the button states are computed last from the filled tree.
                InitiallyFillLists();
                FillItemToControls();

                PerformUpdateUI();
            }
            }

        private void buttonEdit_Click(object sender, EventArgs e)

        {
            // Relies on the edit button being enabled only with exactly one selected node; calling
            // this with an empty selection throws.
            TreeListNode currentNode = elementsTreeList.Selection[0];
            WebStyleFieldDefinitionBase fieldDef = currentNode.Tag as WebStyleFieldDefinitionBase;

            using (ArticleStyleFieldEditForm dlg = new ())

            {
                    dlg.Initialize(fieldDef, false);
                    DialogResult dr = dlg.ShowDialog(this);

                    if (dr == DialogResult.OK)

                    {
                        // The dialog edits the field in place, so only the view needs rebuilding;
                        // names and types shown in the tree change with it.
                        populateElementsTreeList();

                        PerformUpdateUI();
                        }
                    }
            }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            // Only the first selected node is deleted, even though the delete button is enabled
            // for any non-empty selection.
            TreeListNode currentNode = elementsTreeList.Selection[0];
            WebStyleFieldDefinitionBase fieldDef = (WebStyleFieldDefinitionBase)currentNode.Tag;

            // Required fields stay in place and the user is told why instead.
            if (fieldDef.IsDeletableByUser)

            {
                TreeListNode parentNode = currentNode.ParentNode;

                if (parentNode == null)

                {
                    _style.DeleteFieldDefinition(fieldDef);
                }

                else
                {
                    // A field under a non-container parent is treated as belonging to the style
                    // root, mirroring how onNew adds it.
                    if (parentNode.Tag is WebStyleFieldDefinitionContainerBase parentNodeContainer)
                    {
                        parentNodeContainer.DeleteFieldDefinition(fieldDef);
                    }

                    else
                    {
                        _style.DeleteFieldDefinition(fieldDef);
                    }
                }

                populateElementsTreeList();

                PerformUpdateUI();
            }

                else

            {
                MainHost.Instance.MessageBoxShow(this, Resources.Str_UIPageItems_ThisFieldIsRequiredAndCannotBeDeleted, RuntimeBaseConfiguration.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

        #region Add new elements via menu buttons.

        /// <summary>
        /// Add textbox, single line.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event args.</param>
        private async void textBoxSingleLineToolStripMenuItem_Click(object sender, ItemClickEventArgs e)

        {
            try

            {
                await onNew(new WebStyleFieldDefinitionTextBoxSingleLine(_style));
                }

            catch (Exception exce)

            {
                MainHost.Instance.NotifyAboutException(exce);
                }
            }

        /// <summary>
        /// Add textbox as single line with updown control.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event args.</param>
        private async void textBoxSingleLineWithUpdownControlToolStripMenuItem_Click(object sender, ItemClickEventArgs e)

        {
            try

            {
                await onNew(new WebStyleFieldDefinitionSingleLineUpDown(_style));
                }

            catch (Exception exce)

            {
                MainHost.Instance.NotifyAboutException(exce);
                }
            }

        /// <summary>
        /// Add textbox as multi line.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event args.</param>
        private async void textBoxMultiLineToolStripMenuItem_Click(object sender, ItemClickEventArgs e)

        {
            try

            {
                await onNew(new WebStyleFieldDefinitionTextBoxMultiLine(_style));
                }

            catch (Exception exce)

            {
                MainHost.Instance.NotifyAboutException(exce);
                }
            }

        /// <summary>
        /// Add tableview multi line.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event args.</param>
        private async void tabularDataToolStripMenuItem_Click(object sender, ItemClickEventArgs e)

        {
            try

            {
                await onNew(new WebStyleFieldDefinitionTabularData(_style));
                }

            catch (Exception exce)

            {
                MainHost.Instance.NotifyAboutException(exce);
                }
            }

        /// <summary>
        /// Add date input.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event args.</param>
        private async void dateInputToolStripMenuItem_Click(object sender, ItemClickEventArgs e)

        {
            try

            {
                await onNew(new WebStyleFieldDefinitionDateTime(_style));
                }

            catch (Exception exce)

            {
                MainHost.Instance.NotifyAboutException(exce);
                }
            }

        /// <summary>
        /// Add listbox.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event args.</param>
        private async void listBoxToolStripMenuItem_Click(object sender, ItemClickEventArgs e)

        {
            try

            {
                await onNew(new WebStyleFieldDefinitionDropDownList(_style));
                }

            catch (Exception exce)

            {
                MainHost.Instance.NotifyAboutException(exce);
                }
            }

        /// <summary>
        /// Add checked listbox.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event args.</param>
        private async void checkedListBoxToolStripMenuItem_Click(object sender, ItemClickEventArgs e)

        {
            try

            {
                await onNew(new WebStyleFieldDefinitionCheckedList(_style));
                }

            catch (Exception exce)

            {
                MainHost.Instance.NotifyAboutException(exce);
                }
            }

        /// <summary>
        /// Add dropdown image selection.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event args.</param>
        private async void imageSelectionToolStripMenuItem_Click(object sender, ItemClickEventArgs e)

        {
            try

            {
                await onNew(new WebStyleFieldDefinitionImageSelect(_style));
                }

            catch (Exception exce)

            {
                MainHost.Instance.NotifyAboutException(exce);
                }
            }

        /// <summary>
        /// Add dropdown image album selection.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event args.</param>
        private async void imageAlbumSelectionToolStripMenuItem_Click(object sender, ItemClickEventArgs e)

        {
            try

            {
                await onNew(new WebStyleFieldDefinitionImageCategorySelect(_style));
                }

            catch (Exception exce)

            {
                MainHost.Instance.NotifyAboutException(exce);
                }
            }

        /// <summary>
        /// Add url selection.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event args.</param>
        private async void uRLSelectionToolStripMenuItem_Click(object sender, ItemClickEventArgs e)

        {
            try

            {
                await onNew(new WebStyleFieldDefinitionUrlSelect(_style));
                }

            catch (Exception exce)

            {
                MainHost.Instance.NotifyAboutException(exce);
                }
            }

        /// <summary>
        /// Add single headline.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event args.</param>
        private async void singleHeadlineToolStripMenuItem_Click(object sender, ItemClickEventArgs e)

        {
            try

            {
                await onNew(new WebStyleFieldDefinitionSingleHeadline(_style));
                }

            catch (Exception exce)

            {
                MainHost.Instance.NotifyAboutException(exce);
                }
            }

        /// <summary>
        /// Add check box.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event args.</param>
        private async void checkBoxToolStripMenuItem_Click(object sender, ItemClickEventArgs e)

        {
            try

            {
                await onNew(new WebStyleFieldDefinitionCheckBox(_style));
                }

            catch (Exception exce)

            {
                MainHost.Instance.NotifyAboutException(exce);
                }
            }

        /// <summary>
        /// Distanceline toolStripMenuItem click.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event args.</param>
        private async void distancelineToolStripMenuItem_Click(object sender, ItemClickEventArgs e)

        {
            try

            {
                await onNew(new WebStyleFieldDefinitionLine(_style));
                }

            catch (Exception exce)

            {
                MainHost.Instance.NotifyAboutException(exce);
            }
            }

        /// <summary>
        /// WebArticleOverview click.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event args.</param>
        private async void webArticleOverviewStripMenuItem_Click(object sender, ItemClickEventArgs e)

        {
            try

            {
                await onNew(new WebStyleFieldDefinitionWebArticleOverview(_style));
                }

            catch (Exception exce)

            {
                MainHost.Instance.NotifyAboutException(exce);
                }
            }

        /// <summary>
        /// Add multiple page selection.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event args.</param>
        private async void multiplePageSelectionStripMenuItem_Click(object sender, ItemClickEventArgs e)

        {
            try

            {
                await onNew(new WebStyleFieldDefinitionMultiplePageSelection(_style));
                }

            catch (Exception exce)

            {
                MainHost.Instance.NotifyAboutException(exce);
                }
            }

        /// <summary>
        /// Add link label.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event args.</param>
        private async void linkLabelToolStripMenuItem_Click(object sender, ItemClickEventArgs e)

        {
            try

            {
                await onNew(new WebStyleFieldDefinitionLinkLabel(_style));
                }

            catch (Exception exce)

            {
                MainHost.Instance.NotifyAboutException(exce);
                }
            }

        /// <summary>
        /// Add label.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event args.</param>
        private async void LabelToolStripMenuItem_Click(object sender, ItemClickEventArgs e)

        {
            try

            {
                await onNew(new WebStyleFieldDefinitionLabel(_style));
                }

            catch (Exception exce)

            {
                MainHost.Instance.NotifyAboutException(exce);
                }
            }

        /// <summary>
        /// Add Web browser.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event args.</param>
        private async void webBrowserToolStripMenuItem_Click(object sender, ItemClickEventArgs e)

        {
            try

            {
                await onNew(new WebStyleFieldDefinitionWebBrowser(_style));
                }

            catch (Exception exce)

            {
                MainHost.Instance.NotifyAboutException(exce);
                }
            }

        /// <summary>
        /// Add HTML source code editor.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event args.</param>
        private async void hTMLSourceCodeEditorToolStripMenuItem_Click(object sender, ItemClickEventArgs e)

        {
            try

            {
                await onNew(new WebStyleFieldDefinitionHtmlSourceCodeEditor(_style));
                }

            catch (Exception exce)

            {
                MainHost.Instance.NotifyAboutException(exce);
                }
            }

        /// <summary>
        /// Add advanced HTML editor.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event args.</param>
        private async void advancedHTMLEditorToolStripMenuItem_Click(object sender, ItemClickEventArgs e)

        {
            try

            {
                await onNew(new WebStyleFieldDefinitionHtmlWysiwygEditor(_style));
                }

            catch (Exception exce)

            {
                MainHost.Instance.NotifyAboutException(exce);
                }
            }

        /// <summary>
        /// Add color selection.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event args.</param>
        private async void colorSelectionToolStripMenuItem_Click(object sender, ItemClickEventArgs e)

        {
            try

            {
                await onNew(new WebStyleFieldDefinitionColorSelect(_style));
                }

            catch (Exception exce)

            {
                MainHost.Instance.NotifyAboutException(exce);
                }
            }

        /// <summary>
        /// Add column widths.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event args.</param>
        private async void columnWidthsToolStripMenuItem_Click(object sender, ItemClickEventArgs e)

        {
            try

            {
                await onNew(new WebStyleFieldDefinitionColumnWidths(_style));
                }

            catch (Exception exce)

            {
                MainHost.Instance.NotifyAboutException(exce);
                }
            }

        /// <summary>
        /// Add file selection.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event args.</param>
        private async void fileSelectionToolStripMenuItem_Click(object sender, ItemClickEventArgs e)

        {
            try

            {
                await onNew(new WebStyleFieldDefinitionFileSelect(_style));
                }

            catch (Exception exce)

            {
                MainHost.Instance.NotifyAboutException(exce);
                }
            }

        /// <summary>
        /// Add image selection extended.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event args.</param>
        private async void imageSelectionextendedToolStripMenuItem_Click(object sender, ItemClickEventArgs e)

        {
            try

            {
                await onNew(new WebStyleFieldDefinitionImageSelectExtended(_style));
                }

            catch (Exception exce)

            {
                MainHost.Instance.NotifyAboutException(exce);
                }
            }

        /// <summary>
        /// Add html annotation.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event args.</param>
        private async void hTMLAnnotationToolStripMenuItem_Click(object sender, ItemClickEventArgs e)

        {
            try

            {
                await onNew(new WebStyleFieldDefinitionHtmlAnnotation(_style));
                }

            catch (Exception exce)

            {
                MainHost.Instance.NotifyAboutException(exce);
                }
            }

        /// <summary>
        /// Add item template select.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event args.</param>
        private async void itemTemplateSelectionToolStripMenuItem_Click(object sender, ItemClickEventArgs e)

        {
            try

            {
                await onNew(new WebStyleFieldDefinitionItemTemplateSelect(_style));
                }

            catch (Exception exce)

            {
                MainHost.Instance.NotifyAboutException(exce);
                }
            }

        /// <summary>
        /// Add page item of interest.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event args.</param>
        private async void pageItemSelectionToolStripMenuItem_Click(object sender, ItemClickEventArgs e)

        {
            try

            {
                await onNew(new WebStyleFieldDefinitionArticleSelect(_style));
            }

            catch (Exception exce)

            {
                MainHost.Instance.NotifyAboutException(exce);
                }
            }

        /// <summary>
        /// When added to style, this element will call a SOAP web service.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event args.</param>
        private async void webServiceCallToolStripMenuItem_Click(object sender, ItemClickEventArgs e)

        {
            try

            {
                await onNew(new WebStyleFieldDefinitionSoapCall(_style));
                }

            catch (Exception exce)

            {
                MainHost.Instance.NotifyAboutException(exce);
                }
            }

        /// <summary>
        /// Add container/group element.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        private async void groupToolStripMenuItem_Click(object sender, ItemClickEventArgs e)

        {
            try

            {
                await onNew(new WebStyleFieldDefinitionStyleGroup(_style));
                }

            catch (Exception exce)

            {
                MainHost.Instance.NotifyAboutException(exce);
                }
            }

        /// <summary>
        /// Add container/tablePanel element.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        private async void tablePanelToolStripMenuItem_Click(object sender, ItemClickEventArgs e)

        {
            try

            {
                await onNew(new WebStyleFieldDefinitionTablePanel(_style));
                }

            catch (Exception exce)

            {
                MainHost.Instance.NotifyAboutException(exce);
                }
            }

        /// <summary>
        /// Add fontFamily element.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        private async void fontFamilySelectToolStripMenuItem_Click(object sender, ItemClickEventArgs e)

        {
            try

            {
                await onNew(new WebStyleFieldDefinitionFontFamily(_style));
                }

            catch (Exception exce)

            {
                MainHost.Instance.NotifyAboutException(exce);
                }
            }

        /// <summary>
        /// Add fontSize element.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        private async void fontSizeSelectToolStripMenuItem_Click(object sender, ItemClickEventArgs e)

        {
            try

            {
                await onNew(new WebStyleFieldDefinitionFontSize(_style));
                }

            catch (Exception exce)

            {
                MainHost.Instance.NotifyAboutException(exce);
                }
            }

        /// <summary>
        /// Add picturebox element.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        private async void pictureBoxSelectToolStripMenuItem_Click(object sender, ItemClickEventArgs e)

        {
            try

            {
                await onNew(new WebStyleFieldDefinitionPictureBox(_style));
                }

            catch (Exception exce)

            {
                MainHost.Instance.NotifyAboutException(exce);
                }
            }

        /// <summary>
        /// Openning the context menu.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Cancel event.</param>
        private void newItemContextMenuStrip_Opening(object sender, CancelEventArgs e)

        {
            PerformUpdateUI();

            // The SOAP call, column-widths and cropping image entries stay hidden unless Shift or
            // Control alone is held while the menu opens; other key combinations hide them.
            bool flag = ModifierKeys == Keys.Shift || ModifierKeys == Keys.Control;
            buttonSoapCall.SetVisible(flag);
            buttonColumnWidths.SetVisible(flag);

            buttonImageSelectionCrop.SetVisible(flag);
            }

        #endregion

        #region Handle events from main tree list.

        private void elementsTreeList_DoubleClick(object sender, EventArgs e)

        {
            if (!DesignModeHelper.IsDesignMode)

            {
                // The button state is refreshed first so that the double click honours the same
                // single-selection rule as the edit button.
                PerformUpdateUI();

                if (buttonEdit.Enabled)

                {
                    buttonEdit.PerformClick();
                    }
                }
            }

        private void elementsTreeList_SelectionChanged(object sender, EventArgs e)

        {
            PerformUpdateUI();
            }

        private void elementsTreeList_DragEnter(object sender, DragEventArgs e)
        {
#pragma warning disable CA1416
            if (e.Data.GetDataPresent(typeof(TreeListNode)))
            {
                // The point is mapped relative to this user control, not to the tree list itself,
                // before hit testing.
                Point pt = PointToClient(new Point(e.X, e.Y));
                var hit = elementsTreeList.CalcHitInfo(pt);

                // DEBUG: Info ..
                LogAndTraceHelper.LogInfo($"[D&D] - OnDragEnter - Hit type = „{hit.HitInfoType}“ ({DateTime.Now.Ticks})");

                // Drop into no node, into body? No, we disable this case ..
                TreeListNode nd = hit.Node;

                // Dropping onto empty tree space is refused, so a field can only be placed
                // relative to an existing node.
                if (nd == null)

                {
                    e.Effect = DragDropEffects.None;

                return;
                    }

                // Field definition of the target node.
                var webStyleFieldDefinitionBase = (WebStyleFieldDefinitionBase)nd.Tag;

                // A node to drag?
                TreeListNode baseArticleDragEntry = (TreeListNode)e.Data.GetData(typeof(TreeListNode));

                // A node may not be dropped onto itself or one of its own descendants, which would
                // cut the subtree loose from the tree.
                if (ExtendedTreeListControl.IsChildNodeOf(nd, baseArticleDragEntry))
                {
                    e.Effect = DragDropEffects.None;
                return;
                    }

                WebStyleFieldDefinitionBase webArticleDragEntry = (WebStyleFieldDefinitionBase)baseArticleDragEntry.Tag;

                // The insert position comes from the source node's tree list; both are the same
                // list here since only nodes of this tree are accepted.
                var dragEvt = baseArticleDragEntry.TreeList.GetDXDragEventArgs(e);
                ExtendedTreeDropOperationType op = getDropOperationType(dragEvt.DragInsertPosition);

                // Ok, process entry depending on type and operation ..
                e.Effect = canDropOntoMe(webStyleFieldDefinitionBase, webArticleDragEntry, op);
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
#pragma warning restore
            }

        private void elementsTreeList_DragOver(object sender, DragEventArgs e)

        {
#pragma warning disable CA1416
            // Move it to DragOver implementation of base ..
            OnDragOver(e);

            var dragEvt = elementsTreeList.GetDXDragEventArgs(e);
            ExtendedTreeDropOperationType op = getDropOperationType(dragEvt.DragInsertPosition);

            if (e.Data.GetDataPresent(typeof(TreeListNode)))

            {
                Point pt = PointToClient(new Point(e.X, e.Y));
                var hit = elementsTreeList.CalcHitInfo(pt);

                // Drop into no node, into body?
                TreeListNode nd = hit.Node;

                // Same rules as in DragEnter, re-evaluated on every mouse move since the target
                // and insert position change while dragging.
                if (nd == null)

                {
                    // DEBUG: Info ..
                    LogAndTraceHelper.LogInfo($"[D&D] - OnDragOver - Drop operation type = „{op}“, node = NULL ({DateTime.Now.Ticks})");

                    e.Effect = DragDropEffects.None;

                return;
                    }

                // DEBUG: Info ..
                LogAndTraceHelper.LogInfo($"[D&D] - OnDragOver - Drop operation type = „{op}“, node = „{nd.GetDisplayText(0)}“ ({DateTime.Now.Ticks})");

                // Field definition of the target node.
                var nodeData = (WebStyleFieldDefinitionBase)nd.Tag;

                // A node to drag?
                TreeListNode dragEntry = (TreeListNode)e.Data.GetData(typeof(TreeListNode));
                if (ExtendedTreeListControl.IsChildNodeOf(nd, dragEntry))
                {
                    e.Effect = DragDropEffects.None;
                return;
            }

                // Field definition of the dragged node.
                var dragEntryData = (WebStyleFieldDefinitionBase)dragEntry.Tag;

                // Ok, process entry depending on type and operation ..
                e.Effect = canDropOntoMe(nodeData, dragEntryData, op);
            }
            else
            {
                // DEBUG: Info ..
                LogAndTraceHelper.LogInfo($"[D&D] - OnDragOver - Drop operation type = „{op}“, NO TREELISTNODE data ({DateTime.Now.Ticks})");

                e.Effect = DragDropEffects.None;
            }
#pragma warning restore
            }

        private void elementsTreeList_DragDrop(object sender, DragEventArgs e)
        {
#pragma warning disable CA1416
            if (e.Data.GetDataPresent(typeof(TreeListNode)))
                {
                Point pt = PointToClient(new Point(e.X, e.Y));
                var hit = elementsTreeList.CalcHitInfo(pt);

                // Drop into no node, into body?
                TreeListNode nd = hit.Node;

                // Field definition of the target node.
                var parentNodeData = (WebStyleFieldDefinitionBase)nd.Tag;

                // A node to drag?
                TreeListNode webArticleDragEntry = (TreeListNode)e.Data.GetData(typeof(TreeListNode));

                // Dragged field definition, if it may be dropped here.
                WebStyleFieldDefinitionBase webArticleDragData = null;

                var dragEvt = elementsTreeList.GetDXDragEventArgs(e);
                ExtendedTreeDropOperationType op = getDropOperationType(dragEvt.DragInsertPosition);

                if (webArticleDragEntry != null)

                {
                    var activeNodeData = (WebStyleFieldDefinitionBase)webArticleDragEntry.Tag;

                    if (!ExtendedTreeListControl.IsChildNodeOf(nd, webArticleDragEntry))

                    {
                        // The drop rules are checked once more because the drop point can differ
                        // from the last DragOver position; a refused drop leaves the dragged data
                        // null.
                        if (canDropOntoMe(parentNodeData, activeNodeData, op) != DragDropEffects.None)

                        {
                            webArticleDragData = activeNodeData;
                        }
                    }
                }

                // Ok, process entry depending on type and operation ..
                using (WaitCursor wc = new WaitCursor(WaitCursorOption.WithHourglassVisual))

                {
                    // Sorting and painting are suspended while the node and the model are moved
                    // together, and always resumed even if the move throws.
                    elementsTreeList.BeginSort();

                    elementsTreeList.BeginUpdate();
                    try
                    {
                        handleDropOntoMe(parentNodeData, webArticleDragData, op);
                    }

                    finally
                    {
                        elementsTreeList.EndUpdate();

                        elementsTreeList.EndSort();
                        }
                    }
                }
#pragma warning restore

            // The effect is reset so that the default tree drag-and-drop does not move the node a
            // second time after this handler has done it.
            e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Checks whether the source of drag and drop operation can be dropped onto
        /// the destination object.
        /// </summary>
        /// <param name="destination">Destination object/node.</param>
        /// <param name="source">Source object/node.</param>
        /// <param name="op">Operation type.</param>
        /// <returns>Drag and drop effect.</returns>
        private static DragDropEffects canDropOntoMe(WebStyleFieldDefinitionBase destination, WebStyleFieldDefinitionBase source, ExtendedTreeDropOperationType op) => op switch
        {
            ExtendedTreeDropOperationType.InsertIntoFirstChildPositionOf => (destination is WebStyleFieldDefinitionContainerBase) ? DragDropEffects.Move : DragDropEffects.None,

            ExtendedTreeDropOperationType.InsertBehindPositionOf or
                ExtendedTreeDropOperationType.InsertInFrontPositionOf => DragDropEffects.Move,

            _ => throw new ArgumentOutOfRangeException(nameof(op)),
        };

        /// <summary>
        /// Implements drop onto me. Operation must be checked in advance.
        /// </summary>
        /// <param name="destination">Destination object.</param>
        /// <param name="source">Source object.</param>
        /// <param name="op">Operation type.</param>
        private void handleDropOntoMe(WebStyleFieldDefinitionBase destination, WebStyleFieldDefinitionBase source, ExtendedTreeDropOperationType op)
        {
            // The old parent must be read before DoDropElement moves the node, since the move
            // changes ParentNode.
            TreeListNode currentParentNode = ((TreeListNode)source.Tag)?.ParentNode;
            TreeListNode dragEntry = (TreeListNode)source.Tag;
            TreeListNode destinationNode = destination.Tag as TreeListNode;

            // The tree node is moved first; the data model is updated afterwards to match, and the
            // two must end up agreeing on parent and position.
            elementsTreeList.DoDropElement(dragEntry, destinationNode, op, StoreInformation.All, false);

            switch (op)
            {
                // Should not cause move operation, but both, destination node and source node, must be checked ..
                case ExtendedTreeDropOperationType.InsertIntoFirstChildPositionOf:
                    // "Movig" into itself (i.e. into parent itself) is completely useless ..
                    if (!(currentParentNode != null && currentParentNode == destinationNode))
                    {
                        // Remove from current parent...
                        if (currentParentNode?.Tag is not WebStyleFieldDefinitionContainerBase currentParentCollectionContainer)
                        {
                            // A field with no container parent lives in the style root list and is
                            // removed from there.
                            _style?.DeleteFieldDefinition(source);
                        }

                        else

                        {

                            currentParentCollectionContainer.DeleteFieldDefinition(source);

                        }

                // ... and transfer into new parent.
                // Add, but don't call view update code, since there is no DataBinding.
                destination.AddFieldDefinition(source);
                        }

                break;

                // Move within tree.
                // Should not cause move operation, but both, destination node and source node, must be checked ..
                case ExtendedTreeDropOperationType.InsertBehindPositionOf:
                case ExtendedTreeDropOperationType.InsertInFrontPositionOf:
                    // Source is always within tree, destination is always within tree - or not?
                    destinationNode = destinationNode?.ParentNode;

                    // Just a quick test ..
                    if (currentParentNode == null && destinationNode != null ||
                        (currentParentNode != null && destinationNode == null || currentParentNode != destinationNode))

                    {
                        // Do we have a new parent node at all ..
                        WebStyleFieldDefinitionContainerBase destinationParentContainer = destinationNode?.Tag as WebStyleFieldDefinitionContainerBase;
                        WebStyleFieldDefinitionContainerBase currentParentContainer = currentParentNode?.Tag as WebStyleFieldDefinitionContainerBase;

                        // 1.) Remove from current parent context (having to get the parent as container) ..
                        if (currentParentContainer == null)

                        {
                            _style?.DeleteFieldDefinition(source);
                        }

                        else

                        {
                            currentParentContainer.DeleteFieldDefinition(source);

                        }

                        // 2.) ... and add to new parent context ..
                        if (destinationParentContainer == null)

                        {
                            _style?.AddFieldDefinition(source);
                        }

                        else

                        {

                            destinationParentContainer.AddFieldDefinition(source);
                        }
                        }

                break;
            }
        }

        /// <summary>
        /// Maps tree list drop position to the correct data entity.
        /// </summary>
        /// <param name="direction">Drop position, op.</param>
        /// <returns>Drop operation type.</returns>
        private static ExtendedTreeDropOperationType getDropOperationType(DragInsertPosition direction)
        {
            Trace.TraceInformation("[DRAGINSERTPOSITION] {0}.", direction);

            ExtendedTreeDropOperationType opType = direction switch
            {
                DragInsertPosition.None or DragInsertPosition.AsChild => ExtendedTreeDropOperationType.InsertIntoFirstChildPositionOf,
                DragInsertPosition.After => ExtendedTreeDropOperationType.InsertBehindPositionOf,
                DragInsertPosition.Before => ExtendedTreeDropOperationType.InsertInFrontPositionOf,
                _ => throw new ArgumentOutOfRangeException(),
            };

            return opType;
        }

        #endregion

        #region Add content data items.

        /// <summary>
        /// Add css background image.
        /// </summary>
        /// <param name="sender">Sender. </param>
        /// <param name="e">Args.</param>
        private async void buttonCssBackgroundImage_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Unlike the menu handlers above, this one has no try/catch, so an exception from
            // onNew escapes the async void handler unhandled.
            await onNew(new WebStyleFieldDefinitionCssBackgroundImageSelect(_style));
        }

        /// <summary>
        /// Add css gradient.
        /// </summary>
        /// <param name="sender">Sender. </param>
        /// <param name="e">Args.</param>
        private async void buttonCssGradient_ItemClick(object sender, ItemClickEventArgs e)
        {
            await onNew(new WebStyleFieldDefinitionCssGradientSelect(_style));
        }

        /// <summary>
        /// Add token input.
        /// </summary>
        /// <param name="sender">Sender. </param>
        /// <param name="e">Args.</param>
        private async void buttonTokenEdit_ItemClick(object sender, ItemClickEventArgs e)
        {
            await onNew(new WebStyleFieldDefinitionTokenEdit(_style));
        }

        #endregion

        #endregion
    }
}
