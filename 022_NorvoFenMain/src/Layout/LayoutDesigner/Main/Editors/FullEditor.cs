/*
 * A WinForms user control for the layout designer that lists the configuration categories of the
 * working layout, shows the selected category's items in a property grid, and exchanges state with
 * an inline-editing preview script. The host first calls Initialize, which stores the
 * LayoutEditorInformation, seeds the colour scheme and hooks the variant's ValueChanged event;
 * later NotifyLoaded, NotifyLayoutChanged and NotifyAfterSwitchTo funnel into internalInitialize,
 * which fills the list and grid. NotifyChangeLayoutUI receives JSON from the preview, turns it
 * into a filter text and reapplies the filter, while user edits and category or filter changes are
 * sent back to the preview as JSON script notifications. Re-entrancy and feedback loops between
 * list selection, resizing and the filter are held off by the _ignoreSelectionChanges, _ignoreSize
 * and _insideNotifyChangeLayoutUI flags.
 */
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors.Repository;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using TellaRa.ColorSelectionNewControlsWithAlpha.Swatches.Frontend;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButtonEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.Main.ColorSelection;
using NorvoFen.Main.Layout.LayoutDesigner.Main.Editors.PropertyGrid;
using NorvoFen.Main.Layout.LayoutDesigner.Main.FormControllers;
using NorvoFen.Main.Layout.LayoutDesigner.Main.Helper;
using NorvoFen.Main.Layout.LayoutDesigner.Main.StateMachine;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.MiscControls;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBase.Sys.Json;
using NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;
using NorvoFen.RuntimeBusinessLogic.Layouts.Variants;
using NorvoFen.RuntimeBusinessLogic.Rendering.Supplemental;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;

namespace NorvoFen.Main.Layout.LayoutDesigner.Main.Editors
{
    public class FullEditor : DevExpressXtraUserControlBase, ILayoutEditor, ISimpleEditControlOwner, IAnotherLayoutEditor
    {
        /// <summary>
        /// Colours offered by colour editors in the grid; rebuilt on every full Initialize and
        /// grown by AddColorToUsedColors.
        /// </summary>
        private ColorSchemeHolder _colorScheme = new ColorSchemeHolder();
        /// <summary>
        /// Cached pixel height of one list row; 0 means not measured yet (see getOneItemHeight).
        /// </summary>
        private int _oneItemHeight = 0;
        private readonly int _initialBottomDelta;
        private bool _everInternalInitialized;
        /// <summary>
        /// Set while the category list is rebuilt so that the SelectedIndexChanged handler and
        /// filter ticks do nothing.
        /// </summary>
        private bool _ignoreSelectionChanges;
        /// <summary>
        /// Set during updateDetails so the SizeChanged and LocationChanged handlers it triggers do
        /// not call updateDetails again.
        /// </summary>
        private bool _ignoreSize;
        /// <summary>
        /// Last applied filter in trimmed lower case; starts null, so the first tick applies even
        /// an empty filter.
        /// </summary>
        private string _previousFilter;
        /// <summary>
        /// Grid provider of the selected category, kept for building preview CSS and naming the
        /// category in notifications.
        /// </summary>
        private LayoutConfigurationCategoryDesignerGridProvider _selectedObject;
        private bool _wasInitialized;
        /// <summary>
        /// Category requested by SelectCategory while the list was still empty;
        /// doFillCategoriesList selects it once items exist.
        /// </summary>
        private string _postPoneCategoryToSelect;
        /// <summary>
        /// Latest JSON from NotifyChangeLayoutUI; sent back as currentValues with every script
        /// notification and used to expand CSS placeholders.
        /// </summary>
        private JObject _currentJsonFromChromium;
        private bool _insideNotifyChangeLayoutUI = false;
        /// <summary>
        /// Counts NotifyChangeLayoutUI calls; only the first call enables the first-time controls.
        /// </summary>
        private int _callCount = 0;

        private IContainer components;
        private MyListBoxControl categoriesListView;
        private MyBorderColorPropertyGridControl categoryContentPropertyGridControl;
        private Panel borderColorPanel;
        private Panel clippingPanel;
        private MyButtonEdit filterTextBox;
        private System.Windows.Forms.Timer filterTimer;
        private MyNormalTablePanel myNormalTablePanel1;

        public FullEditor()
        {
            InitializeComponent();

            if (!DesignModeHelper.IsDesignMode)
            {
                MyPropertyGridColorApplier.Apply(this.categoryContentPropertyGridControl);
                // With the panel's 1-pixel padding, this back colour shows as a thin border around
                // the clipping panel that holds the grid.
                this.borderColorPanel.BackColor = SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.FormElementThinBorderColor;

                this.borderColorPanel.Width = this.categoriesListView.Width;

                // Debounce delay for filter typing in milliseconds: the system hover time, but
                // never less than 900.
                filterTimer.Interval = Math.Max(SystemInformation.MouseHoverTime, 900);

                // Marking Enter as an input key lets it reach the edit box instead of being
                // processed as a dialog key by the form.
                filterTextBox.PreviewKeyDown += (_, e) =>
                {
                    e.IsInputKey = e.KeyCode == Keys.Enter;
                };

                filterTextBox.KeyDown += (_, e) =>
                {
                    e.Handled = e.KeyCode == Keys.Enter;
                };

                // Distance between the filter box and the bottom of the grid border as laid out by
                // the designer.
                _initialBottomDelta = this.filterTextBox.Top - this.borderColorPanel.Bottom;

                disableFirstTimeControls();
            }
        }

        /// <summary>
        /// These explicit interface members forward to Information and yield null until Initialize
        /// or NotifyLayoutChanged has set it.
        /// </summary>
        ModificationController ISimpleEditControlOwner.ModificationController => Information?.ModificationController;

        private LayoutEditorInformation Information { get; set; }
        System.Windows.Forms.Form IAnotherLayoutEditor.LayoutDesignerForm => Information?.GuiInfo?.OwningForm;
        WebProject IAnotherLayoutEditor.Project => Information?.WebProject;
        IPersistentPairStorage IAnotherLayoutEditor.WebFontUsageStorage => Information?.WebFontUsageStorage;

        /// <summary>
        /// Beyond the base update, shows the clear button (the first edit button) only while the
        /// filter box holds non-blank text.
        /// </summary>
        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(this.UuiController))
            {
                base.DoUpdateUI(information);

                this.filterTextBox.Properties.Buttons[0].Visible = !string.IsNullOrWhiteSpace(this.filterTextBox.Text);
            }
        }

        /// <summary>
        /// Selects the first list entry whose Name or UniqueID equals the argument ignoring case,
        /// or index 0 when none matches. On an empty list the name is stored and picked up by the
        /// next non-preserving doFillCategoriesList. Blank input changes nothing.
        /// </summary>
        void ILayoutEditor.SelectCategory(string category)
        {
            if (!string.IsNullOrWhiteSpace(category))
            {
                if (this.categoriesListView.Items.Count > 0)
                {
                    // Clearing first means a postponed request is used at most once.
                    this._postPoneCategoryToSelect = null;

                    foreach (object o in this.categoriesListView.Items)
                    {
                        LayoutConfigurationCategory c = (LayoutConfigurationCategory)o;

                        if (isMatch(c, category))
                        {
                            this.categoriesListView.SelectedItem = o;
                            return;
                        }
                    }

                    if (this.categoriesListView.ItemCount > 0)
                    {
                        this.categoriesListView.SelectedIndex = 0;
                    }
                }
                else
                {
                    this._postPoneCategoryToSelect = category;
                }
            }
        }

        /// <summary>
        /// The loaded notification always marks the document unmodified; force refills while
        /// keeping the current selection.
        /// </summary>
        void ILayoutEditor.NotifyLoaded(bool force)
        {
            internalInitialize(allowMarkAsUnmodifiedReal: true, force);
        }

        void ILayoutEditor.Initialize(LayoutEditorInformation information, AllowMarkAsUnmodified allowMarkAsUnmodified, bool force)
        {
            this.Information = information;
            // With Yes the document is marked unmodified and events stay paused until the end of
            // this method, so the setup below is not reported as a user change.
            if (allowMarkAsUnmodified == AllowMarkAsUnmodified.Yes)
            {
                this.Information.ModificationController.MarkAsUnmodified();

                this.Information.EventsPausingController.PauseEvents();
            }

            // The colour scheme and event hook are set up once per control unless force is given.
            if (!_wasInitialized || force)
            {
                _wasInitialized = true;

                _colorScheme = new ();

                // Seed colours are every colour used by the working layout for the working
                // variant, plus the colours used across the owning form's web project.
                List<Color> colors = this.Information.EditingContext.WorkingCopyOfLayout.Value.GetColorSchemeOfAllUsedColors(this.Information.EditingContext.WorkingCopyOfVariant.Value).ToList();
                if (this.Information.GuiInfo.OwningForm != null)
                {
                    colors.AddRange(ProjectUsedColors.GetAllColors(this.Information.GuiInfo.OwningForm.WebProject));
                }

                foreach (Color c in colors)
                {
                    ((ISimpleEditControlOwner)this).AddColorToUsedColors(c, int.MaxValue);
                }

                bindEvents();
                this.PerformUpdateUI(null);
            }

            if (allowMarkAsUnmodified == AllowMarkAsUnmodified.Yes)
            {
                this.Information.EventsPausingController.UnpauseEvents();
            }
        }

        void ILayoutEditor.NotifyLayoutChanged(LayoutEditorInformation information)
        {
            // Resetting _everInternalInitialized makes internalInitialize rebuild the list for the
            // new layout.
            this.Information = information;

            this._everInternalInitialized = false;

            internalInitialize(allowMarkAsUnmodifiedReal: true, false);
        }

        void ILayoutEditor.NotifyVariantChanged()
        {
            bindEvents();
        }

        /// <summary>
        /// Repaints the grid synchronously on the UI thread with the pausing controller's events
        /// paused around the refresh.
        /// </summary>
        void ILayoutEditor.Refresh()
        {
            FormHelper.InvokeOnUiThread(this.categoryContentPropertyGridControl, InvokeMode.Synchronous, () =>
            {
                Information.EventsPausingController.PauseEvents();
                this.categoryContentPropertyGridControl.Refresh();
                Information.EventsPausingController.UnpauseEvents();
            });
        }

        void ILayoutEditor.NotifyAfterSwitchTo()
        {
            // Neither marks unmodified nor forces; the list is only filled if it never was.
            internalInitialize(false, false);

            FormHelper.InvokeOnUiThread(this.categoryContentPropertyGridControl, InvokeMode.Synchronous, () =>
            {
                Information.EventsPausingController.PauseEvents();
                this.categoryContentPropertyGridControl.Refresh();
                Information.EventsPausingController.UnpauseEvents();
            });
        }

        IColorScheme ISimpleEditControlOwner.GetUsedColors() => _colorScheme;

        /// <summary>
        /// A new StateMachineControllerHelper is built and initialized from Information on every
        /// call.
        /// </summary>
        void ISimpleEditControlOwner.EnsureEditableVariantWorkingCopyAndSelected() => new StateMachineControllerHelper().Initialize(Information).HandleEnsureEditableVariantWorkingCopyAndSelected();

        void ISimpleEditControlOwner.AddColorToUsedColors(Color color, int maxColors)
        {
            ((IColorScheme)_colorScheme).AddColor(color, maxColors);
        }

        private void doFillItemToControls(bool preserveSelection)
        {
            doFillCategoriesList(filter: null, preserveSelection);
        }

        /// <summary>
        /// Rebuilds the category list from the working layout's Advanced categories matching filter
        /// (null means all) and chooses a selection. With preserveSelection the previously selected
        /// name wins, then the previous index, then 0: if "Fonts" was at index 3 and the filtered
        /// list has it at 1, index 1 is selected; if it is gone, index 0. Without it, a postponed
        /// category or the persisted index is used.
        /// </summary>
        private void doFillCategoriesList(string filter, bool preserveSelection)
        {
            // Suppresses selection-change handling while Items.Clear and Add fire selection
            // events; the finally block always resets it.
            this._ignoreSelectionChanges = true;
            try
            {
                int indexBefore = this.categoriesListView.SelectedIndex;
                string nameBefore = (this.categoriesListView.SelectedItem as LayoutConfigurationCategory)?.Name;

                this.categoriesListView.Items.Clear();

                IEnumerable<LayoutConfigurationCategory> categories = this.Information.EditingContext.WorkingCopyOfLayout.Value.Configuration.GetCategories(LayoutElementVisibility.Advanced, filter);

                int indexName = -1;
                foreach (LayoutConfigurationCategory category in categories)
                {
                    addCategoryToList(category);

                    // Only the first case-insensitive name match is recorded.
                    if (preserveSelection && indexName < 0 && !string.IsNullOrEmpty(nameBefore) && nameBefore.EqualsNoCase(category.Name))
                    {
                        indexName = this.categoriesListView.Items.Count - 1;
                    }
                }

                if (preserveSelection)
                {
                    if (this.categoriesListView.Items.Count > 0)
                    {
                        if (!string.IsNullOrEmpty(nameBefore))
                        {
                            this.categoriesListView.SelectedIndex = (indexName < this.categoriesListView.Items.Count && indexName >= 0) ? indexName : 0;
                        }
                        else
                        {
                            this.categoriesListView.SelectedIndex = (indexBefore < this.categoriesListView.Items.Count && indexBefore >= 0) ? indexBefore : 0;
                        }
                    }
                    else
                    {
                        this.categoriesListView.SelectedIndex = 0;
                    }
                }
                else if (this.categoriesListView.Items.Count > 0)
                {
                    if (!string.IsNullOrEmpty(_postPoneCategoryToSelect))
                    {
                        // Handling is re-enabled before selecting so the selection handler updates
                        // the grid and notifies the preview.
                        this._ignoreSelectionChanges = false;
                        ((ILayoutEditor)this).SelectCategory(_postPoneCategoryToSelect);
                    }
                    else
                    {
                        // Index persisted under this key, 0 when nothing is stored; a value past
                        // the end falls back to 0.
                        int index = Zeta.VoyagerLibrary.Core.Common.ConvertHelper.ToInt32(Zeta.VoyagerLibrary.Core.Tools.Storage.PersistanceHelper.RestoreValue("DesignerMainForm.LastSelectedCategoryIndex", 0));
                        if (index >= this.categoriesListView.Items.Count)
                        {
                            index = 0;
                        }

                        this._ignoreSelectionChanges = false;
                        this.categoriesListView.SelectedIndex = index;
                    }
                }
            }
            finally
            {
                this._ignoreSelectionChanges = false;
            }
        }

        /// <summary>
        /// Case-insensitive match on the category Name or its UniqueID; null values compare as
        /// empty strings.
        /// </summary>
        private static bool isMatch(LayoutConfigurationCategory category, string categoryName)
        {
            return (category.Name ?? string.Empty).EqualsNoCase(categoryName) || (category.UniqueID ?? string.Empty).EqualsNoCase(categoryName);
        }

        /// <summary>
        /// Rehooks the variant event on every call. The list and details are filled only the first
        /// time or when forced, synchronously on the UI thread; a forced fill keeps the current
        /// selection, a first fill restores a postponed or persisted one.
        /// </summary>
        private void internalInitialize(bool allowMarkAsUnmodifiedReal, bool force)
        {
            bindEvents();

            if (allowMarkAsUnmodifiedReal)
            {
                this.Information.ModificationController.MarkAsUnmodified();
            }

            if (!this._everInternalInitialized || force)
            {
                this._everInternalInitialized = true;

                FormHelper.InvokeOnUiThread(this, InvokeMode.Synchronous, () =>
                {
                    doFillItemToControls(preserveSelection: force);
                    updateDetails(filterChanged: false);
                });
            }
        }

        /// <summary>
        /// Refreshes the list and grid. With filterChanged the list is first rebuilt with the
        /// trimmed filter text keeping the selection, then the list is sized to its items and the
        /// grid gets a fresh provider for the selected category, filtered the same way. Resizing
        /// the list can raise the size and location handlers, which _ignoreSize mutes.
        /// </summary>
        private void updateDetails(bool filterChanged)
        {
            this._ignoreSize = true;
            try
            {
                string filter = this.filterTextBox.Text.Trim();

                if (filterChanged)
                {
                    doFillCategoriesList(filter, true);
                }

                if (this.categoriesListView.Items.Count > 0)
                {
                    int oneItemHeight = getOneItemHeight();

                    // Height fits every row plus half a row: 5 items of 21 pixels give 5 * 21 + 21
                    // / 2 = 105 + 10 = 115.
                    this.categoriesListView.Height = oneItemHeight * this.categoriesListView.Items.Count + (oneItemHeight / 2);
                }
                this.categoriesListView.Visible = true;

                this.categoryContentPropertyGridControl.PropertySort = PropertySort.Categorized;
                if (this.categoriesListView.SelectedIndex >= 0)
                {
                    LayoutConfigurationCategory category = (LayoutConfigurationCategory)this.categoriesListView.SelectedItem;
                    // The provider reads values from the working copy of the variant, so grid
                    // edits go to that working copy.
                    LayoutConfigurationCategoryDesignerGridProvider pp = category.GetPropertyGridProvider(Information.EditingContext.WorkingCopyOfVariant, LayoutElementVisibility.Advanced, filter, true);
                    connectSelectedObject(pp);
                    this._selectedObject = pp;
                    this.categoryContentPropertyGridControl.SelectedObject = _selectedObject;
                }
                else
                {
                    // With nothing selected the grid is emptied.
                    this.categoryContentPropertyGridControl.SelectedObject = null;
                }
            }
            finally
            {
                this._ignoreSize = false;
            }
        }

        /// <summary>
        /// Measures the first list row once and caches it; with no items or a zero height it falls
        /// back to 21 pixels scaled for the control's DPI.
        /// </summary>
        private int getOneItemHeight()
        {
            if (this._oneItemHeight > 0)
            {
                return this._oneItemHeight;
            }

            if (this.categoriesListView.Items.Count > 0)
            {
                this._oneItemHeight = this.categoriesListView.GetItemRectangle(0).Height;
            }

            if (this._oneItemHeight <= 0)
            {
                this._oneItemHeight = HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, 21f, 0f);
            }

            return this._oneItemHeight;
        }

        private void connectSelectedObject(BaseLayoutConfigurationDesignerGridProvider pp)
        {
            // Lets code working with the provider reach this editor through its Data bag under the
            // "Editor" key.
            pp.Data["Editor"] = this;
        }

        /// <summary>
        /// Runs for each value change on the working variant: marks the document modified and tells
        /// the owning form. Only when the event args ask for no render is the CSS preview pushed to
        /// the inline-editing script at once.
        /// </summary>
        private void userItemDefinitions_ValueChanged(object sender, LayoutConfigurationItemValueChangesEventArgs args)
        {
            bool wantUIUpdateImmediately = args.WantNoRender();

            Information.ModificationController.MarkAsModified(true);
            Information.GuiInfo.OwningForm.NotifyValueChanged();
            if (wantUIUpdateImmediately)
            {
                NotifyUiChangedByUser();
            }
        }

        private void addCategoryToList(LayoutConfigurationCategory category)
        {
            this.categoriesListView.Items.Add(category);
        }

        /// <summary>
        /// Removing before adding keeps a single subscription even though Initialize,
        /// internalInitialize and NotifyVariantChanged all call this repeatedly.
        /// </summary>
        private void bindEvents()
        {
            if (this.Information?.EditingContext.WorkingCopyOfVariant?.Value != null)
            {
                this.Information.EditingContext.WorkingCopyOfVariant.Value.ValueChanged.Remove(userItemDefinitions_ValueChanged);
                this.Information.EditingContext.WorkingCopyOfVariant.Value.ValueChanged.Add(userItemDefinitions_ValueChanged, false);
            }
        }

        /// <summary>
        /// Takes the current JSON from the preview, refreshes the grid and turns the JSON's element
        /// id into the filter text. The guard drops nested calls made while one is running. With
        /// element value "x" and areaName "Header" the filter becomes "zple:x#header"; with no
        /// element value it becomes null.
        /// </summary>
        public void NotifyChangeLayoutUI(JObject json)
        {
            if (_insideNotifyChangeLayoutUI)
            {
                return;
            }

            // Post-increment: the test sees 0 only on the first call, so the controls are enabled
            // once.
            if (_callCount++ <= 0)
            {
                enableFirstTimeControls();
            }

            this._currentJsonFromChromium = json;

            _insideNotifyChangeLayoutUI = true;
            try
            {
                updateDetails(filterChanged: false);

                string? b = json?["zpLeEl"]?.ValueLazy<string>(null);

                // ReSharper disable once StringLiteralTypo
                string leId = string.IsNullOrEmpty(b) ? null : "zple:" + b;
                if (!string.IsNullOrEmpty(leId))
                {
                    string? a = json?["areaName"]?.ValueLazy<string>(null)?.ToLowerInvariant();
                    if (!string.IsNullOrEmpty(a))
                    {
                        leId += "#" + a;
                    }
                }

                // The tick handler is called directly so the filter applies now instead of after
                // the debounce delay; a later timer tick finds _previousFilter unchanged and does
                // nothing.
                if (!this.filterTextBox.Text.EqualsNoCase(leId))
                {
                    this.filterTextBox.Text = leId;
                    filterTimer_Tick(null, null);
                }
            }
            finally
            {
                _insideNotifyChangeLayoutUI = false;
            }
        }

        private void disableFirstTimeControls()
        {
        }

        /// <summary>
        /// Enables the owning form's first-time controls and then this control's list, grid and
        /// filter box.
        /// </summary>
        private void enableFirstTimeControls()
        {
            Information.GuiInfo.OwningForm.EnableFirstTimeControls();

            this.categoriesListView.Enabled = true;
            this.categoryContentPropertyGridControl.Enabled = true;
            this.filterTextBox.Enabled = true;
        }

        private void NotifyUiCategoryChangedByUser(LayoutConfigurationCategory category)
        {
            updateCategoryChangedToLayoutInlineEditing(category);
        }

        private void NotifyUiChangedByUser()
        {
            updateValueChangedToLayoutInlineEditing();
        }

        /// <summary>
        /// Each notification method sends a named script call to the preview whose JSON argument
        /// carries the latest preview JSON as currentValues plus the changed piece.
        /// </summary>
        private void updateFilterChangedToLayoutInlineEditing(string filter)
        {
            this.Information.PreviewController.NotifyInlineEditingScript("layoutUIFilterChanged",JsonConvert.SerializeObject(new
            {
                currentValues = _currentJsonFromChromium,
                filter = filter,
            }));
        }

        private void updateCategoryChangedToLayoutInlineEditing(LayoutConfigurationCategory category)
        {
            // A null category or selector is sent as an empty string.
            this.Information.PreviewController.NotifyInlineEditingScript("layoutUIValueSelected", JsonConvert.SerializeObject(new
            {
                currentValues = _currentJsonFromChromium,
                uiSelector = category?.LayoutEditorHighlightSelector ?? string.Empty,
            }));
        }

        private void updateValueChangedToLayoutInlineEditing()
        {
            object css = doBuildCss();

            Information?.PreviewController?.NotifyInlineEditingScript("layoutUIValueChanged", JsonConvert.SerializeObject(new
            {
                currentValues = _currentJsonFromChromium,
                css = css,
                category = _selectedObject?.Category.Name,
            }));
        }

        /// <summary>
        /// Builds CSS for the preview from every preview rule of the selected category's items,
        /// grouped by CSS selector compared ignoring case. Each rule is expanded before being
        /// added, and duplicate expanded rules per selector are dropped ignoring case. Entries with
        /// an empty selector or only empty rules are removed, and the remaining selectors are
        /// expanded last. With no selected category the result is an empty array.
        /// </summary>
        private object doBuildCss()
        {
            List<LayoutConfigurationItemPreviewRule> rules = _selectedObject?.Items.SelectMany((LayoutConfigurationItem item) => item?.PreviewRules ?? []).ToList();

            Dictionary<string, object> d = _currentJsonFromChromium?.ToObject<Dictionary<string, object>>();

            InlineLayoutEditingJsonValueExpander expander = new InlineLayoutEditingJsonValueExpander(d);

            List<CssInfo> result = [];
            rules?.ForEach((LayoutConfigurationItemPreviewRule pr) =>
            {
                // Grouping compares the selectors as written, before expansion, so two selectors
                // that expand to the same text stay separate entries.
                CssInfo cssInfo = result.FirstOrDefault(r => r.CssSelector.EqualsNoCase(pr.CssSelector));
                if (cssInfo == null)
                {
                    cssInfo = new CssInfo
                    {
                        CssSelector = pr.CssSelector,
                    };
                    result.Add(cssInfo);
                }

                string expandedRule = expandCssRule(pr.CssRule, expander);

                List<string> rules = cssInfo.CssRules == null ? [] : cssInfo.CssRules.ToList();
                if (rules.None((string rule) => rule.EqualsNoCase(expandedRule)))
                {
                    rules.Add(expandedRule);
                }

                cssInfo.CssRules = rules.ToArray();
            });

            // ReSharper disable once ConvertClosureToMethodGroup
            result.RemoveAll(r => string.IsNullOrEmpty(r.CssSelector) || r.CssRules == null || r.CssRules.None() || r.CssRules.All(string.IsNullOrEmpty));
            result.ForEach(r => r.CssSelector = expandCssRule(r.CssSelector, expander));

            return result.ToArray();
        }

        /// <summary>
        /// Layout value macros are expanded first through the read controller, then placeholders
        /// are filled from the preview JSON dictionary.
        /// </summary>
        private string expandCssRule(string rule, InlineLayoutEditingJsonValueExpander expander)
        {
            if (LayoutValExpansionHelper.DoesContainValMacros(rule))
            {
                rule = LayoutValExpansionHelper.ExandValMacros(Information.ReadController, rule);
            }

            rule = expander.Replace(rule);
            return rule;
        }

        /// <summary>
        /// Only user-driven changes refresh the UI and grid and tell the preview which category was
        /// selected; rebuilds set _ignoreSelectionChanges to skip this.
        /// </summary>
        private void categoriesListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this._ignoreSelectionChanges)
            {
                PerformUpdateUI(null);
                updateDetails(filterChanged: false);

                LayoutConfigurationCategory category = (LayoutConfigurationCategory)this.categoriesListView.SelectedItem;
                NotifyUiCategoryChangedByUser(category);
            }
        }

        /// <summary>
        /// Restarting the timer on every edit means the filter applies only once typing pauses for
        /// the full interval.
        /// </summary>
        private void filterTextBox_EditValueChanged(object sender, EventArgs e)
        {
            this.filterTimer.Stop();
            this.filterTimer.Start();
        }

        /// <summary>
        /// Applies the filter when the trimmed, lower-cased text differs from the last applied one.
        /// Layout is suspended while the list is rebuilt and resized, then the preview gets the new
        /// filter. The list itself is filtered with the trimmed text in its original case.
        /// </summary>
        private void filterTimer_Tick(object sender, EventArgs e)
        {
            this.filterTimer.Stop();

            string newFilter = filterTextBox.Text.Trim().ToLowerInvariant();
            if (this._previousFilter != newFilter)
            {
                this._previousFilter = newFilter;

                if (!this._ignoreSelectionChanges)
                {
                    SuspendLayout();
                    updateDetails(filterChanged: true);
                    PerformUpdateUI(null);
                    updateFilterChangedToLayoutInlineEditing(newFilter);
                    ResumeLayout(performLayout: true);
                }
            }
        }

        private void FullEditor_SizeChanged(object sender, EventArgs e)
        {
            if (!_ignoreSize)
            {
                updateDetails(filterChanged: false);
            }
        }

        private void FullEditor_Load(object sender, EventArgs e)
        {
            this.borderColorPanel.Width = this.categoriesListView.Width;
            this.borderColorPanel.Refresh();
            this.borderColorPanel.Padding = new Padding(1);

            // The border width is synced again once the owning form is shown, in addition to here
            // and on every list resize.
            System.Windows.Forms.Form form = this.FindForm();
            if (form != null)
            {
                form.Shown += (a, b) =>
                {
                    this.borderColorPanel.Width = this.categoriesListView.Width;
                    this.borderColorPanel.Refresh();
                };
            }

            this.PerformUpdateUI(null);
        }

        private void categoriesListView_SizeChanged(object sender, EventArgs e)
        {
            this.borderColorPanel.Width = this.categoriesListView.Width;
            this.borderColorPanel.Refresh();
        }

        /// <summary>
        /// The clear button empties the filter and applies it immediately rather than waiting for
        /// the timer.
        /// </summary>
        private void filterTextBox_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            this.filterTextBox.Text = string.Empty;
            this.filterTimer_Tick(null, EventArgs.Empty);

            PerformUpdateUI(null);
        }

        /// <summary>
        /// The filter box is docked at the bottom, so it moves whenever the layout changes height;
        /// the details are recomputed then unless updateDetails itself caused the move.
        /// </summary>
        private void filterTextBox_LocationChanged(object sender, EventArgs e)
        {
            if (!_ignoreSize)
            {
                updateDetails(filterChanged: false);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            this.categoriesListView = new MyListBoxControl();
            this.borderColorPanel = new Panel();
            this.clippingPanel = new Panel();
            this.categoryContentPropertyGridControl = new MyBorderColorPropertyGridControl();
            this.filterTextBox = new MyButtonEdit();
            this.filterTimer = new System.Windows.Forms.Timer(this.components);
            this.myNormalTablePanel1 = new MyNormalTablePanel();
            ((ISupportInitialize)(this.categoriesListView)).BeginInit();
            this.borderColorPanel.SuspendLayout();
            this.clippingPanel.SuspendLayout();
            ((ISupportInitialize)(this.filterTextBox)).BeginInit();
            ((ISupportInitialize)(this.filterTextBox.Properties)).BeginInit();
            ((ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // categoriesListView
            // 
            this.categoriesListView.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.categoriesListView.Appearance.Options.UseFont = true;
            this.myNormalTablePanel1.SetColumn(this.categoriesListView, 0);
            this.categoriesListView.Dock = DockStyle.Fill;
            this.categoriesListView.Location = new Point(0, 0);
            this.categoriesListView.Margin = new Padding(0);
            this.categoriesListView.Name = "categoriesListView";
            this.myNormalTablePanel1.SetRow(this.categoriesListView, 0);
            this.categoriesListView.Size = new Size(196, 140);
            this.categoriesListView.TabIndex = 0;
            this.categoriesListView.WantDisabledBorder = false;
            this.categoriesListView.SelectedIndexChanged += new EventHandler(this.categoriesListView_SelectedIndexChanged);
            this.categoriesListView.SizeChanged += new EventHandler(this.categoriesListView_SizeChanged);
            // 
            // borderColorPanel
            // 
            this.borderColorPanel.BackColor = Color.GreenYellow;
            this.myNormalTablePanel1.SetColumn(this.borderColorPanel, 0);
            this.borderColorPanel.Controls.Add(this.clippingPanel);
            this.borderColorPanel.Dock = DockStyle.Fill;
            this.borderColorPanel.Location = new Point(0, 160);
            this.borderColorPanel.Margin = new Padding(0);
            this.borderColorPanel.Name = "borderColorPanel";
            this.borderColorPanel.Padding = new Padding(1);
            this.myNormalTablePanel1.SetRow(this.borderColorPanel, 2);
            this.borderColorPanel.Size = new Size(196, 214);
            this.borderColorPanel.TabIndex = 1;
            // 
            // clippingPanel
            // 
            this.clippingPanel.Controls.Add(this.categoryContentPropertyGridControl);
            this.clippingPanel.Dock = DockStyle.Fill;
            this.clippingPanel.Location = new Point(1, 1);
            this.clippingPanel.Margin = new Padding(0);
            this.clippingPanel.Name = "clippingPanel";
            this.clippingPanel.Size = new Size(194, 212);
            this.clippingPanel.TabIndex = 0;
            // 
            // categoryContentPropertyGridControl
            // 
            this.categoryContentPropertyGridControl.Dock = DockStyle.Fill;
            this.categoryContentPropertyGridControl.HelpVisible = false;
            this.categoryContentPropertyGridControl.Location = new Point(0, 0);
            this.categoryContentPropertyGridControl.Margin = new Padding(0);
            this.categoryContentPropertyGridControl.Name = "categoryContentPropertyGridControl";
            this.categoryContentPropertyGridControl.PropertySort = PropertySort.Categorized;
            this.categoryContentPropertyGridControl.Size = new Size(194, 212);
            this.categoryContentPropertyGridControl.TabIndex = 0;
            this.categoryContentPropertyGridControl.ToolbarVisible = false;
            // 
            // filterTextBox
            // 
            this.myNormalTablePanel1.SetColumn(this.filterTextBox, 0);
            this.filterTextBox.Dock = DockStyle.Bottom;
            this.filterTextBox.Location = new Point(0, 379);
            this.filterTextBox.Margin = new Padding(0, 5, 0, 0);
            this.filterTextBox.Name = "filterTextBox";
            this.filterTextBox.Properties.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.filterTextBox.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.filterTextBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.filterTextBox.Properties.Appearance.Options.UseFont = true;
            this.filterTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.filterTextBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            this.filterTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.filterTextBox.Properties.AutoHeight = false;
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
            this.filterTextBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)2, "", -1, true, true, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "Löschen", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            this.filterTextBox.Properties.ContextImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.filterTextBox.Properties.NullValuePrompt = "Filter";
            this.filterTextBox.Properties.ShowNullValuePrompt = (DevExpress.XtraEditors.ShowNullValuePromptOptions)7;
            this.myNormalTablePanel1.SetRow(this.filterTextBox, 3);
            this.filterTextBox.Size = new Size(196, 30);
            this.filterTextBox.TabIndex = 2;
            this.filterTextBox.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.filterTextBox_ButtonClick);
            this.filterTextBox.EditValueChanged += new EventHandler(this.filterTextBox_EditValueChanged);
            this.filterTextBox.LocationChanged += new EventHandler(this.filterTextBox_LocationChanged);
            // 
            // filterTimer
            // 
            this.filterTimer.Tick += new EventHandler(this.filterTimer_Tick);
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.AutoSize = false;
            this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Controls.Add(this.categoriesListView);
            this.myNormalTablePanel1.Controls.Add(this.filterTextBox);
            this.myNormalTablePanel1.Controls.Add(this.borderColorPanel);
            this.myNormalTablePanel1.Dock = DockStyle.Fill;
            this.myNormalTablePanel1.Location = new Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow((DevExpress.Utils.Layout.TablePanelEntityStyle)0, 26F),
            new DevExpress.Utils.Layout.TablePanelRow((DevExpress.Utils.Layout.TablePanelEntityStyle)3, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelRow((DevExpress.Utils.Layout.TablePanelEntityStyle)0, 26F)});
            this.myNormalTablePanel1.Size = new Size(196, 409);
            this.myNormalTablePanel1.TabIndex = 12;
            // 
            // FullEditor
            // 
            this.Appearance.BackColor = Color.Transparent;
            this.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.myNormalTablePanel1);
            this.Margin = new Padding(0);
            this.Name = "FullEditor";
            this.Size = new Size(196, 409);
            this.Load += new EventHandler(this.FullEditor_Load);
            this.SizeChanged += new EventHandler(this.FullEditor_SizeChanged);
            ((ISupportInitialize)(this.categoriesListView)).EndInit();
            this.borderColorPanel.ResumeLayout(false);
            this.clippingPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.filterTextBox.Properties)).EndInit();
            ((ISupportInitialize)(this.filterTextBox)).EndInit();
            ((ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.myNormalTablePanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
