/*
 * Hosts the editor controls generated for one article's style fields and moves values between them
 * and the article. Connect stores the owner and provider, builds the combined field information
 * list from the style or parent-group field definitions, recreates the child controls and passes
 * layout items to any existing layout engine. The Load handler creates that engine and runs a
 * postponed exchange if one is recorded. Full exchanges and single-field reads hand the shared
 * combined-information list to the exchange controllers, with this control as host. The control
 * also serves as layout host, growing its owner's control or fitting itself into a scrollable
 * parent, and evaluates field layout expressions.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using DevExpress.XtraTreeList.StyleFormatConditions;

using MoreLinq;

using Z.Expressions;

using NorvoFen.CommonInterfaces;
using NorvoFen.CommonInterfaces.Panels;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomDateEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomDropDownButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox;
using NorvoFen.ExtendedControls.Core.Skinning.CustomScrollable;
using NorvoFen.ExtendedControls.Core.Skinning.CustomToolTip;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Articles.Common.CombinedInformation;
using NorvoFen.Main.PageContent.Articles.Common.Creation;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.Main.PageContent.Articles.Common.Layouting;
using NorvoFen.Main.PageContent.Articles.NonVisuals;
using NorvoFen.Main.PageContent.Articles.StandardImplementations.Authors;
using NorvoFen.Main.PageContent.Articles.StandardImplementations.Books;
using NorvoFen.Main.PageContent.Articles.StandardImplementations.Categories;
using NorvoFen.Main.PageContent.Articles.StandardImplementations.Links;
using NorvoFen.Main.PageContent.Articles.StandardImplementations.News;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBase.VirtualFiles;
using NorvoFen.RuntimeBusinessLogic;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeGui.MiscControls;

using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Contracts;
using Zeta.VoyagerLibrary.Core.WinForms.Winforms.EditForms.PreviewerControls.MediaControls;

namespace NorvoFen.Main.PageContent.Articles.Common.Main
{
    public partial class ArticleSurfaceEditorUserControl :
        DevExpressXtraUserControlBase,
        Layouting.IPseudoLayoutEngineHost,
        IControlsCreationHost,
        IDataExchangeHost,
        IModifyAware,
        IFieldLayoutSimpleExpressionEvaluator
    {
        /// <summary>
        /// Read once per process from the application settings. Together with design mode, it
        /// decides whether OnPaint draws the dashed frame.
        /// </summary>
        private static readonly bool paintDesignFrames =
            ConvertHelper.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["wantPaintDesignFrames"]);

        /// <summary>
        /// Created only outside design mode, so it stays null in the designer. Connect passes it to
        /// every field's combined information.
        /// </summary>
        private readonly MyToolTipController _toolTipController;

        /// <summary>
        /// False until the first data exchange finishes. Each exchange context captures the value
        /// before its exchange runs, so the first exchange sees false and later ones see true.
        /// </summary>
        private bool _controlsInitialized;

        /// <summary>
        /// Guards applyDesignModeColor against re-entry, because setting BackColor raises
        /// OnBackColorChanged, which calls it again.
        /// </summary>
        private bool _insideApplyDesignModeColor;

        /// <summary>
        /// Set once doCreateControls has run. IntelligentGetFieldValue passes it to each field so
        /// the field knows whether its control exists.
        /// </summary>
        private bool _isCreated;

        /// <summary>
        /// Built in the Load handler, so calls made before Load find it null and skip layout work.
        /// </summary>
        private LayoutPseudoEngine _layoutEngine;

        private IDynamicDialogPartOwner _owner;

        /// <summary>
        /// When set, its child definitions replace the article style's field list in
        /// getFieldDefinitions.
        /// </summary>
        private WebStyleFieldDefinitionStyleGroup _parentGroup;

        /// <summary>
        /// If present when Load runs, holds an exchange that is carried out once the layout engine
        /// exists.
        /// </summary>
        private PostponedDataExchangeInfo _postPonedDataExchange;

        private IDynamicDialogPartProvider _provider;

        private IArticleStyleLike _style;
        /// <summary>
        /// DPI-scaled sizes, assigned only outside design mode.
        /// </summary>
        private readonly BasicDimensions _basicDimensions;

        /// <summary>
        /// One entry per field definition, linking the created control, its layout item and its
        /// exchange data. Creation, exchange, modification tracking and expression evaluation all
        /// share this list.
        /// </summary>
        private List<FieldCreationAndExchangeCombinedInformation> _combinedInformations;

        public ArticleSurfaceEditorUserControl()
        {
            InitializeComponent();

            // At runtime this forces a transparent background, overriding the designer's value.
            if (!DesignModeHelper.IsDesignMode)
            {
                applyDesignModeColor();
            }

            if (!DesignModeHelper.IsDesignMode)
            {
                AutoScaleMode = AutoScaleMode.Font;
                // The scaled dimensions feed the tooltip width below and the scrollbar gap in
                // SetMinHeightOfHostControl.
                _basicDimensions = BasicDimensionsAccessor.ScaleForDpi(this);

                _toolTipController = new MyToolTipController();

                _toolTipController.NormalToolTipMaxWidth = _basicDimensions.InfoTextMaxWidthInPixel;
            }
        }

        void IControlsCreationHost.RememberNonVisualArticle(NonVisualArticleBase item)
        {
            // Nichts tun
        }

        /// <summary>
        /// Text that looks like a web address is opened by the shell instead of being shown.
        /// Anything else, including null, appears in an information message box.
        /// </summary>
        public void ShowInfoText(string infoText)
        {
            if (infoText != null && (infoText.StartsWith("http://") ||
                infoText.StartsWith("https://")))
            {
                MainHost.Instance.ShellExecute(infoText);
                return;
            }
            if (infoText != null && infoText.StartsWith("www."))
            {
                // A bare www address gets an http scheme so the shell treats it as a web address
                // rather than as a file name.
                MainHost.Instance.ShellExecute("http://" + infoText);
                return;
            }
            // Prefers the owning form's owner control as the message box owner and falls back to
            // the owning control. Without an owner, both are null.
            Control owningControl = _owner?.OwningForm == null ? _owner?.OwningControl : _owner.OwningForm.OwnerControl;
            MainHost.Instance.MessageBoxShow(owningControl, makeDotEnd(infoText),
                RuntimeBaseConfiguration.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        WebProject IDataExchangeHost.Project => _owner.WebProject;

        bool umFontsChanged;
        public bool FontsChanged
        {
            get { return umFontsChanged; }
            // Setting true also flags the owning form. Setting false leaves the form's flag alone.
            set
            {
                umFontsChanged = value;
                if (_owner != null && value)
                {
                    _owner.OwningForm.FontsChanged = true;
                }
            }
        }

        StringObjectDictionary IDataExchangeHost.ElementValues => _provider?.Values;

        bool? umIsEditMode;

        /// <summary>
        /// Runs the expression with Z.Expressions, giving it a global variable z that wraps this
        /// control and every field's creation information. An empty or null expression returns null
        /// without evaluation.
        /// </summary>
        object IFieldLayoutSimpleExpressionEvaluator.Evaluate(string expression)
        {
            if (string.IsNullOrEmpty(expression))
                return null;

            var c = new EvalContext();
            c.RegisterGlobalVariable("z", new ExpressionEvaluatorDataHelper(this,
                _combinedInformations.Select(x => x.FieldCreationInformation).ToList()), false);
            var ex = c.Execute(expression);
            return ex;
        }

        WebPage IDataExchangeHost.Page => _provider?.Article?.Page;

        WebArticle IDataExchangeHost.Article => _provider?.Article;

        IArticleStyleLike IDataExchangeHost.ArticleStyle => _provider?.ArticleStyle;

        /// <summary>
        /// False when there is no provider.
        /// </summary>
        bool IDataExchangeHost.IsNew => (_provider?.IsNew).GetValueOrDefault();

        string IDataExchangeHost.HeadlineText => _owner?.OwningForm?.HeadlineText;

        /// <summary>
        /// An explicit true from the setter overrides the children. Otherwise the control counts as
        /// modified if any child control implementing IModifyAware reports a change. Without field
        /// information it counts as unmodified.
        /// </summary>
        public bool IsModified
        {
            get
            {
                if (umIsEditMode.GetValueOrDefault())
                    return true;

                if (_combinedInformations != null)
                {
                    var any =
                        _combinedInformations
                            .Select(ci => ci.FieldCreationInformation?.Control as IModifyAware)
                            .Any(modifyAware => modifyAware != null && modifyAware.IsModified);

                    return any;
                }

                return false;
            }
            set
            {
                // The getter checks this stored value first, so setting true makes IsModified true
                // regardless of the fields.
                umIsEditMode = value;

                // Only a false value is pushed down to the fields, clearing each
                // modification-aware child.
                if (!(umIsEditMode ?? false) && _combinedInformations != null)
                {
                    foreach (var combinedInformation in _combinedInformations)
                    {
                        if (combinedInformation.FieldCreationInformation?.Control is IModifyAware modifyAware)
                        {
                            modifyAware.IsModified = value;
                        }
                    }
                }

                // Marking the control as modified asks the owning form to refresh its preview.
                if (value)
                {
                    _owner?.OwningForm?.NotifyNeedUpdatePreview();
                }
            }
        }

        MyDropDownButton IControlsCreationHost.DropDownButton => _owner?.DropDownButton;

        /// <summary>
        /// The width is stored on the owner, so the getter reads 0 without an owner and the setter
        /// drops writes.
        /// </summary>
        int Layouting.IPseudoLayoutEngineHost.WidestLabelWidth
        {
            get => _owner?.WidestLabelWidth??0;
            set
            {
                if (_owner != null) _owner.WidestLabelWidth = value;
            }
        }

        private string debugName;
        /// <summary>
        /// Cached after the first non-null lookup of the owning control's name. A null result is
        /// not cached, so it is looked up again next time.
        /// </summary>
        string Layouting.IPseudoLayoutEngineHost.DebugName => debugName ?? (debugName = _owner?.OwningControl?.Name);

        public event EventHandler<MinHeightOfHostControlSetEventArgs> MinHeightOfHostControlSet;
        /// <summary>
        /// A top-level surface (no parent group) whose owner allows it grows the owning form's host
        /// control when the layout needs more height. Nested surfaces, and top-level ones whose
        /// owner does not allow this, instead fit themselves inside a scrollable parent.
        /// </summary>
        void Layouting.IPseudoLayoutEngineHost.SetMinHeightOfHostControl(int value)
        {
            if (_parentGroup == null)
            {
                if (_owner?.AllowChangeHeightOfHostControl ?? false)
                {
                    bool branchResult = false;
                    // Only growth is handled. A value at or below the current height leaves all
                    // sizes unchanged, and the event reports false.
                    if (Height < value)
                    {
                        var owningForm = _owner?.OwningForm;
                        if (owningForm?.CanAdjustControlHeight ?? false)
                        {
                            var wantAdjustHeightTop = Anchor.HasFlag(AnchorStyles.Top);
                            var wantAdjustHeightBottom = Anchor.HasFlag(AnchorStyles.Bottom);
                            if (!wantAdjustHeightTop && !wantAdjustHeightBottom)
                            {
                                // The height adjustment requires an anchor to the top or bottom.
                                // Any other anchoring stops with an exception.
                                throw new ZpMainException("Docking must be at least top or bottom.");
                            }

                            // Example: Height 200, value 260 and AdditionalHeightDeltaAdd 10 give
                            // a delta of 70. A host control 500 high then gets height and minimum
                            // height 570.
                            var realHeightDelta = value - Height + _owner.AdditionalHeightDeltaAdd;
                            var targetHeight = owningForm.OwnerControl.Height + realHeightDelta;
                            owningForm.OwnerControl.MinimumSize = new Size(
                                owningForm.OwnerControl.MinimumSize.Width, targetHeight);
                            // Lifts the maximum size so the new height is not clamped.
                            owningForm.OwnerControl.MaximumSize = new Size(4096, 4096);
                            owningForm.OwnerControl.Height = targetHeight;
                            branchResult = true;
                        }
                    }

                    // Raised whether or not the host was resized, with a flag saying which. The
                    // return that follows skips the scrollable-parent path below.
                    MinHeightOfHostControlSet?.Invoke(this, new MinHeightOfHostControlSetEventArgs(branchResult, value));
                    return;
                }
            }

            if (Parent is MyScrollableControl parentControl)
            {
                // Fits the height to the lowest child bottom. With no children, DefaultIfEmpty
                // supplies null, which gives 0.
                Height = Controls.Cast<Control>()
                    .DefaultIfEmpty()
                    .Max(y => y?.Bottom ?? 0);
                // When the parent shows a vertical scrollbar, narrows this control so it ends a
                // scaled distance left of the scrollbar.
                if (parentControl.VerticalScroll.Visible)
                {
                    Width = parentControl.Width -
                            SystemInformation.VerticalScrollBarWidth -
                            _basicDimensions.DistanceBetweenControlsAndVerticalScrollbar;
                }
            }
        }

        ScrollableControl Layouting.IPseudoLayoutEngineHost.OwningControl => this;

        public bool NoLabels => _owner?.NoLabels ?? false;

        void Layouting.IPseudoLayoutEngineHost.NotifyNeedLayout()
        {
            // Ignored until Load has created the engine.
            _layoutEngine?.PerformLayout();
        }

        /// <summary>
        /// At runtime, any background change is reverted to transparent.
        /// </summary>
        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            if (!DesignModeHelper.IsDesignMode)
            {
                applyDesignModeColor();
            }
        }

        /// <summary>
        /// Passes focus to the first child in Controls order that is a tab stop, so focusing the
        /// surface lands in a field.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (!DesignModeHelper.IsDesignMode)
            {
                foreach (Control control in Controls)
                {
                    if (control.TabStop)
                    {
                        control.Select();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the background to transparent. The flag makes the nested OnBackColorChanged call
        /// return at once instead of recursing.
        /// </summary>
        private void applyDesignModeColor()
        {
            if (_insideApplyDesignModeColor)
                return;

            _insideApplyDesignModeColor = true;
            try
            {
                BackColor = Color.Transparent;
            }
            finally
            {
                _insideApplyDesignModeColor = false;
            }
        }

        /// <summary>
        /// Swaps only the provider. The field information, controls, owner and style from Connect
        /// stay as they are.
        /// </summary>
        public void Reconnect(IDynamicDialogPartProvider provider)
        {
            _provider = provider;
        }

        /// <summary>
        /// Must run before exchanges have anything to work on, because it builds the field
        /// information and controls. The style comes from the provider. If Load has not run yet,
        /// the engine is null and Load passes the layout items to the engine it creates.
        /// </summary>
        public void Connect(IDynamicDialogPartOwner owner, IDynamicDialogPartProvider provider,
            WebStyleFieldDefinitionStyleGroup parentGroup = null)
        {
            _owner = owner;
            _provider = provider;
            _parentGroup = parentGroup;
            _style = provider?.ArticleStyle;

            _combinedInformations = FieldCreationAndExchangeCombinedInformationHelper.CreateAll(getFieldDefinitions(),
                this, _toolTipController, this, this);
            doCreateControls(true);
            HasEverConnected = true;

            // On a connect after Load, the existing engine receives the new layout items, and null
            // items are filtered out.
            _layoutEngine?.CheckAddItems(_combinedInformations.Where(c => c.LayoutItem != null)
                .Select(c => c.LayoutItem)
                .ToList());
        }

        public bool ReadControlData(string key,
            out string value,
            bool onlyArticleStyle,
            bool wantValidate,
            AdditionalExchangeOptions options)
        {
            return doReadControlData(key, out value, onlyArticleStyle, wantValidate, options);
        }

        /// <summary>
        /// Both directions go through doExchangeControlsData. SetItemTemplateNew and
        /// GetItemTemplateNew are fixed forms of it that use only the article style and the owner's
        /// live storage.
        /// </summary>
        public Task ExchangeControlsData(
            DataExchangeDirection exchangeDirection, bool onlyArticleStyle = false,
            bool wantValidate = true, ISimpleLiveNameValueStorage liveOtherValues = null, AdditionalExchangeOptions options = null)
        {
            return doExchangeControlsData(exchangeDirection, onlyArticleStyle, wantValidate, liveOtherValues, options);
        }

        public Task SetItemTemplateNew(bool wantValidate)
        {
            return doExchangeControlsData(DataExchangeDirection.ToControlFromItem, true, wantValidate, _owner?.LiveStorage,
                null);
        }

        public Task GetItemTemplateNew(bool wantValidate)
        {
            return doExchangeControlsData(DataExchangeDirection.FromControlToItem, true, wantValidate, _owner?.LiveStorage, null);
        }

        /// <summary>
        /// If Connect has not built the field information yet, this does nothing except set the
        /// initialized flag.
        /// </summary>
        private async Task doExchangeControlsData(
            DataExchangeDirection exchangeDirection,
            bool onlyArticleStyle, bool wantValidate, ISimpleLiveNameValueStorage liveOtherValues, AdditionalExchangeOptions options)
        {
            var context = new ExchangeContext
            {
                ControlsInitialized = _controlsInitialized,
                Host = this
            };
            if (_combinedInformations != null)
            {
                await DataExchangeController.ExchangeData(
                    _combinedInformations, 
                    exchangeDirection,
                    onlyArticleStyle,
                    context, 
                    wantValidate,
                    liveOtherValues,
                    options);
            }

            _controlsInitialized = true;
        }

        private bool doReadControlData(string key,
            out string value,
            bool onlyArticleStyle,
            bool wantValidate,
            AdditionalExchangeOptions options)
        {
            var context = new ExchangeContext
            {
                ControlsInitialized = _controlsInitialized,
                Host = this
            };

            // Reads one field by key through the live-read controller, using the same host context
            // as a full exchange but without marking the controls initialized.
            return DataLiveReadController.ReadOneField(key, out value,
                _combinedInformations, onlyArticleStyle,
                context, wantValidate, options);
        }

        /// <summary>
        /// Counts the field definitions of the style or group from the last Connect, not the
        /// created controls. Before any Connect it is 0.
        /// </summary>
        public int FieldCount => getFieldDefinitions().Length;

        public bool HasFields => FieldCount > 0;

        /// <summary>
        /// A parent group, when set, takes precedence over the article style. With neither, or with
        /// a style that has no field definitions, the result is empty.
        /// </summary>
        private WebStyleFieldDefinitionBase[] getFieldDefinitions()
        {
            if (_style == null && _parentGroup == null)
            {
                return Array.Empty<WebStyleFieldDefinitionBase>();
            }

            if (_parentGroup != null)
            {
                return _parentGroup.GetChildren().ToArray();
            }

            return _style == null 
                ? Array.Empty<WebStyleFieldDefinitionBase>() 
                :
                _style.FieldDefinitions?.ToArray() ?? Array.Empty<WebStyleFieldDefinitionBase>();
        }

        /// <summary>
        /// Replaces all child controls. The old ones are detached, hidden and disposed, then
        /// FieldCreationController builds new ones from the combined information.
        /// </summary>
        private void doCreateControls(bool create)
        {
            // Copied to a list first because Clear empties the collection that would otherwise be
            // enumerated.
            var oldControls = Controls.Cast<Control>().ToList();
            base.Controls.Clear();

            oldControls.ForEach(c =>
            {
                c.Hide();
                c.Dispose();
            });

            var context = new AllControlsCreationContext
            {
                MainControl = this,
                WebProject = _owner?.WebProject,
                Page = _owner?.Page,
                Article = _owner?.ArticleToEdit,
                FindControl = id =>
                {
                    // Lets one field find another field's control by style field ID. Returns null
                    // when no entry matches or the list does not exist yet.
                    var combinedInformation = _combinedInformations?.Find(
                        m =>
                        {
                            var fieldCreationInformation = m.FieldCreationInformation;
                            return fieldCreationInformation != null &&
                                   fieldCreationInformation.StyleFieldID == id;
                        });
                    
                    return combinedInformation?.FieldCreationInformation?.Control;
                },
                Owner = _owner,
                Provider = _provider,
                LayoutEngineHost = this,
                InfoTextColorMode = InfoTextColorMode ?? MySimpleSvgPictureColorMode.SkinTextColor,
                CombinedInformations = _combinedInformations ?? new List<FieldCreationAndExchangeCombinedInformation>(),
            };

            // The controller may fill context.CombinedInformations, so the result is reconciled
            // with the field below.
            FieldCreationController.CreateFields(create, context, this);

            _combinedInformations ??= new List<FieldCreationAndExchangeCombinedInformation>();

            // If the context holds a different list, its entries are copied into the list this
            // control already holds rather than replacing the reference.
            if (!ReferenceEquals(_combinedInformations, context.CombinedInformations))
            {
                _combinedInformations.Clear();
                _combinedInformations.AddRange(context.CombinedInformations);
            }

            _isCreated = true;
        }

        /// <summary>
        /// Declared async void because it is an event handler. Exceptions, including those from the
        /// awaited exchange, are reported to the host instead of escaping.
        /// </summary>
        private async void ArticleSurfaceEditorUserControl_Load(object sender, EventArgs args)
        {
            try
            {
                if (!DesignModeHelper.IsDesignMode)
                {
                    // Takes the layout items of the field information built so far, or none if
                    // Connect has not run.
                    _layoutEngine = new LayoutPseudoEngine(this, _combinedInformations?.Select(c => c.LayoutItem).ToArray() ?? Array.Empty<LayoutItem>(),
                        _owner);
                    if (_postPonedDataExchange != null)
                    {
                        // Cleared before the await so the same exchange is not started a second
                        // time.
                        var task = _postPonedDataExchange;
                        _postPonedDataExchange = null;
                        await doExchangeControlsData(task.ExchangeDirection, task.OnlyArticleStyle, task.WantValidate,
                            _owner?.LiveStorage, null);
                    }
                }
            }
            catch (Exception e)
            {
                MainHost.Instance.NotifyAboutException(e);
            }
        }

        /// <summary>
        /// Examples: "Saved" and "Saved " both become "Saved.". "Done. " is returned untrimmed
        /// because its trimmed form already ends in a period. Null becomes an empty string.
        /// </summary>
        private static string makeDotEnd(string infoText)
        {
            if (string.IsNullOrEmpty(infoText) || infoText.Trim().EndsWith("."))
                return infoText ?? string.Empty;
            return infoText.Trim() + ".";
        }

        /// <summary>
        /// Asks each field in order. The first one that recognizes the name supplies the value,
        /// with null mapped to an empty string. An unknown name also gives an empty string.
        /// </summary>
        public string IntelligentGetFieldValue(string name)
        {
            if (_combinedInformations != null)
            {
                foreach (var combinedInformation in _combinedInformations)
                {
                    if (combinedInformation.FieldCreationInformation.IntelligentGetFieldValue(name, _isCreated, out var value, _provider))
                    {
                        return value ?? string.Empty;
                    }
                }
            }

            // Nicht gefunden
            return string.Empty;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (wantPaintFrame)
            {
                using (var hb = new System.Drawing.Drawing2D.HatchBrush(
                           System.Drawing.Drawing2D.HatchStyle.DashedVertical, SystemColors.ControlDark))
                using (var pen = new Pen(hb))
                {
                    // Draws inside the padding and one pixel further inward. For example, a 100 by
                    // 50 client area with 5 px padding on every side gives an 88 by 38 rectangle
                    // at (6, 6).
                    var rc = new Rectangle(
                        ClientRectangle.Left + Padding.Left,
                        ClientRectangle.Top + Padding.Top,
                        ClientRectangle.Width - Padding.Horizontal,
                        ClientRectangle.Height - Padding.Vertical);
                    rc.Inflate(-1, -1);
                    e.Graphics.DrawRectangle(pen, rc);
                }
            }
        }

        private static bool wantPaintFrame => DesignModeHelper.IsDesignMode || paintDesignFrames;

        /// <summary>
        /// Lets callers force a layout pass. It has no effect before Load.
        /// </summary>
        public void EnforceLayout()
        {
            _layoutEngine?.PerformLayout();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Logs each visibility change to the trace output.
            Trace.WriteLine($"OnVisibleChanged: {Visible}.");
        }
    }
}
