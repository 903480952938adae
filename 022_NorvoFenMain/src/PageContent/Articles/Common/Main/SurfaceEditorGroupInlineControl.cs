/*
 * Shows a collapsible group: a header row with a "+"/"-" button and a title label, above a
 * bordered panel holding an ArticleSurfaceEditorUserControl. Initialize stores the outer owner,
 * layout host and field definitions, connects the inner editor the first time only, applies the
 * initial expanded state and hooks form closing to reset live changes. The control is the inner
 * editor's IDynamicDialogPartOwner: many members forward to the outer owner, others return fixed
 * values. Expand and Collapse raise BeforeExpandOrCollapse, update button text, height, panel
 * visibility and title, then request layout and raise AfterExpandedOrCollapsed.
 */
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.Skinning.CustomDropDownButton.Normal;

using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;

using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NorvoFen.RuntimeGui;
using NorvoFen.RuntimeGui.MiscControls;
using NorvoFen.Main.PageContent.Articles.Common.LiveChanging;
using NorvoFen.Main.PageContent.Articles.Common.Layouting;
using NorvoFen.Main.PageContent.Articles.Common.CombinedInformation;

namespace NorvoFen.Main.PageContent.Articles.Common.Main
{
    public partial class SurfaceEditorGroupInlineControl : DevExpressXtraUserControlBase, IDynamicDialogPartOwner, IModifyAware, ISurfaceEditorGroupControl
    {
        private WebStyleFieldDefinitionStyleGroup _fieldDefinition;
        /// <summary>
        /// Holds IsExpanded and Height and is used without a null check, so Initialize must run
        /// before UpdateTitle, Expand or Collapse.
        /// </summary>
        private UIOptimizedFieldDefinition _uiFieldDefinition;

        private IPseudoLayoutEngineHost _layoutEngineHost;

        /// <summary>
        /// Most IDynamicDialogPartOwner members forward here, so it must be set by Initialize
        /// before the inner editor queries them.
        /// </summary>
        private IDynamicDialogPartOwner _owner;

        #region Initialization

        public SurfaceEditorGroupInlineControl()
        {
            InitializeComponent();

            if (!DesignModeHelper.IsDesignMode)
            {
                buttonExpandCollapse.WantDrawFocusRectangle = false;
            }
        }

        #endregion

        /// <summary>
        /// Is expanded\collapsed.
        /// </summary>
        public Boolean IsExpanded
        {
            // The button text is the only store of the state: any text other than "+" counts as
            // expanded, so the designer's "-" reads as expanded before Initialize.
            get { return buttonExpandCollapse.Text != "+"; }
            set
            {
                // Going through Expand/Collapse means events and layout requests happen only when
                // the state actually changes.
                if (value)
                    Expand();
                else
                    Collapse();
            }
        }

        #region INTERFACE IDynamicDialogPartOwner

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        Control IDynamicDialogPartOwner.OwningControl { get { return this; } }

        MyDropDownButton IDynamicDialogPartOwner.DropDownButton { get { return null; } }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        Int32 IDynamicDialogPartOwner.AdditionalHeightDeltaAdd { get { return 0; } }
        IDynamicDialogPartOwnerForm IDynamicDialogPartOwner.OwningForm { get { return null; } }

        bool IDynamicDialogPartOwner.AllowChangeHeightOfHostControl { get { return true; } }

        /// <summary>
        /// Fixed at 0; assignments are ignored.
        /// </summary>
        int IDynamicDialogPartOwner.WidestLabelWidth { get { return 0; } set { } }

        void IDynamicDialogPartOwner.NotifyControlValueChanged(RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base.WebStyleFieldDefinitionBase fieldDefinition, object control, Object newControlValue, bool isLive)
        {
            // A new controller is created per change, and the change is scoped to the edited
            // article's ID; this dereferences _owner, so it relies on Initialize.
            new ControlValueLiveChangingController().HandleControlValueChanged(
                new LiveChangingContext { ContextID = _owner.ArticleToEdit.ID, ContextType = LiveChangingContextType.Article },
                    fieldDefinition, newControlValue, null);
        }

        DynamicDialogPartConfigurationInformation IDynamicDialogPartOwner.AdditionalConfigurationInformation
        {
            get { return _owner.AdditionalConfigurationInformation; }
        }

        bool IDynamicDialogPartOwner.WantSetFocus { get { return _owner.WantSetFocus; } }
        RuntimeBusinessLogic.Webbing.PageContent.Articles.Core.WebArticle IDynamicDialogPartOwner.ArticleToEdit { get { return _owner.ArticleToEdit; } }
        RuntimeBusinessLogic.Webbing.Pages.WebPage IDynamicDialogPartOwner.Page { get { return _owner.Page; } }
        RuntimeBusinessLogic.Webbing.Projects.WebProject IDynamicDialogPartOwner.WebProject { get { return _owner.WebProject; } }

        bool IDynamicDialogPartOwner.NoLabels { get { return _owner.NoLabels; } }

        #endregion

        ISimpleLiveNameValueStorage IDynamicDialogPartOwner.LiveStorage { get { return _owner.LiveStorage; } }

        bool IModifyAware.IsModified
        {
            // Modification state lives entirely in the inner editor.
            get { return ((IModifyAware)dynamicDialogPartControl).IsModified; }
            set { ((IModifyAware)dynamicDialogPartControl).IsModified = value; }
        }

        public ArticleSurfaceEditorUserControl SurfaceControl { get { return dynamicDialogPartControl; } }

        #region INTERFACE ISurfaceEditorGroupControl

        void ISurfaceEditorGroupControl.Initialize(IDynamicDialogPartOwner owner, RuntimeBusinessLogic.Webbing.Misc.IDynamicDialogPartProvider provider, IPseudoLayoutEngineHost layoutEngineHost, FieldCreationAndExchangeCombinedInformation combinedInformation)
        {
            _owner = owner;
            _layoutEngineHost = layoutEngineHost;

            // A direct cast, so a field definition of another type throws InvalidCastException.
            _fieldDefinition = (WebStyleFieldDefinitionStyleGroup)combinedInformation.FieldDefinition;
            _uiFieldDefinition = combinedInformation.UIOptimizedFieldDefinition;

            // Connect runs only once; later Initialize calls replace owner and definitions but
            // keep the first connection.
            if (!dynamicDialogPartControl.HasEverConnected)
            {
                dynamicDialogPartControl.Connect(this, provider, _fieldDefinition);
            }

            // The initial state is applied directly, without raising events or requesting layout.
            updateExpandedCollapsedUI(_fieldDefinition.InitiallyExpanded);

            // If the control is not yet on a form, no reset handler is attached; each Initialize
            // call on a form adds another handler.
            Form form = _owner.OwningControl.FindForm();
            if (form != null)
            {
                form.FormClosing += (a, b) =>
                {
                    // Any close result other than OK, such as Cancel or the window close box,
                    // resets live changes; a missing owner or article gives context ID 0.
                    if (form.DialogResult != DialogResult.OK)
                    {
                        new ControlValueLiveChangingController().HandleWantReset(
                            new LiveChangingContext { ContextID = _owner?.ArticleToEdit?.ID ?? 0, ContextType = LiveChangingContextType.Article });
                    }
                };
            }
        }

        public void UpdateTitle()
        {
            // Uses the stored IsExpanded flag rather than the button text.
            doUpdateTitle(_uiFieldDefinition.IsExpanded);
        }

        public void Expand()
        {
            if (!IsExpanded)
            {
                notifyBeforeExpandOrCollapse();
                updateExpandedCollapsedUI(true);
                notifyAfterExpandedOrCollapsed();
            }
        }

        public void Collapse()
        {
            if (IsExpanded)
            {
                notifyBeforeExpandOrCollapse();
                updateExpandedCollapsedUI(false);
                notifyAfterExpandedOrCollapsed();
            }
        }
        #endregion

        private void updateExpandedCollapsedUI(Boolean wantExpanded)
        {
            // The flag is written first so UpdateTitle later sees the same state.
            _uiFieldDefinition.IsExpanded = wantExpanded;

            if (wantExpanded)
            {
                buttonExpandCollapse.Text = "-";                

                Height = _uiFieldDefinition.Height;
                mainPanel.Visible = true;
            }
            else
            {
                buttonExpandCollapse.Text = "+";
                // Collapsed height is the panel's top edge, leaving only the header row; with the
                // designer layout that is 25 pixels.
                Height = mainPanel.Top;                

                mainPanel.Visible = false;
            }

            doUpdateTitle(wantExpanded);
        }

        private void doUpdateTitle(Boolean wantExpanded)
        {
            if (wantExpanded)
            {
                if (_fieldDefinition != null)
                    SetTitle(_fieldDefinition.NameIntelligent);
            }
            else
            {
                if (_fieldDefinition != null)
                    SetTitle(_fieldDefinition.CollapsedNameIntelligent);
            }
        }

        /// <summary>
        /// Refreshes the group title.
        /// </summary>
        /// <param name="title">The group title.</param>
        public void SetTitle(string title)
        {
            // The label trims with an ellipsis, so the tooltip carries the full resolved title.
            expandCollapseLabel.Text = checkReplacePlaceholders(title);
            expandCollapseLabel.ToolTip = expandCollapseLabel.Text;
        }

        /// <summary>
        /// Replaces each {codeName} with the inner editor's field value and trims; e.g. "Size {W} x
        /// {H}." with W = 10 and H empty gives "Size 10 x ." and then "Size 10 x".
        /// </summary>
        private String checkReplacePlaceholders(String text)
        {
            if (String.IsNullOrEmpty(text))
                return text;

            Int32 indexOpen = text.IndexOf('{');
            if (indexOpen < 0)
                return text;

            // Quick exit when the first '}' is not after the first '{', so "a}b{c}" is returned
            // unchanged even though it holds a pair.
            Int32 indexClose = text.IndexOf('}');
            if (indexClose <= indexOpen)
                return text;

            // Matches only non-empty names without '}', so "{}" stays as it is.
            MatchCollection surroundedByBraces = Regex.Matches(text, "\\{([^}]+)\\}");
            if (surroundedByBraces.Count > 0)
            {
                foreach (Match match in surroundedByBraces)
                {
                    String codeName = match.Groups[1].Value;
                    // A null field value becomes an empty string, so the placeholder disappears.
                    String value = dynamicDialogPartControl.IntelligentGetFieldValue(codeName) ?? String.Empty;

                    // Replace hits every occurrence, so a repeated placeholder is done on its
                    // first match and later matches change nothing.
                    text = text.Replace("{" + codeName + "}", value);
                }
                // Trimming happens only when at least one placeholder matched.
                return trimClever(text);
            }

            return text;
        }

        private static String trimClever(String text)
        {
            // Removes spaces, periods and commas from both ends, cleaning separators left next to
            // emptied placeholders.
            return !String.IsNullOrEmpty(text) ? text.Trim(' ', '.', ',') : text;
        }

        #region public event

        /// <summary>
        /// Notified before visibility changed.
        /// </summary>
        public event EventHandler BeforeExpandOrCollapse;

        /// <summary>
        /// Notified after visibility changed.
        /// </summary>
        public event EventHandler AfterExpandedOrCollapsed;

        #endregion public event

        private void notifyBeforeExpandOrCollapse()
        {
            if (BeforeExpandOrCollapse != null)
                BeforeExpandOrCollapse(this, EventArgs.Empty);
        }

        private void notifyAfterExpandedOrCollapsed()
        {
            // Layout is requested before subscribers hear AfterExpandedOrCollapsed; this needs
            // _layoutEngineHost from Initialize.
            _layoutEngineHost.NotifyNeedLayout();

            if (AfterExpandedOrCollapsed != null)
                AfterExpandedOrCollapsed(this, EventArgs.Empty);
        }

        private void buttonExpandCollapse_Click(object sender, EventArgs e)
        {
            // Both the button and the title label route clicks here, so clicking either toggles
            // the group.
            IsExpanded = !IsExpanded;
        }
    }
}
