/*
 * Shows a bold drop-down button whose popup holds an ArticleSurfaceEditorUserControl, and acts as
 * the IDynamicDialogPartOwner that editor reports to. Initialize must run first: it stores the
 * real owner, field definition and layout host, connects the editor and sets the caption.
 * checkInitializePopup sizes the popup once from the stored definition, and SurfaceControl,
 * UpdateTitle, Expand and Collapse all call it. The caption is the definition's collapsed name
 * with {field} placeholders filled from the editor. Value changes go to a live-changing controller
 * for the edited article, and closing the form with any result but OK asks that controller to
 * reset.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;
using DevExpress.Utils;
using DevExpress.Utils.Layout;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Skinning.CustomBar;
using NorvoFen.ExtendedControls.Core.Skinning.CustomDropDownButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPopupContainer;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Headline;
using NorvoFen.Main.PageContent.Articles.Common.CombinedInformation;
using NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;
using NorvoFen.Main.PageContent.Articles.Common.Layouting;
using NorvoFen.Main.PageContent.Articles.Common.LiveChanging;
using NorvoFen.Main.PageContent.ColumnView.Implementation;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.PageContent.Articles.Common.Main;

public class SurfaceEditorGroupPopupControl : DevExpressXtraUserControlBase, IDynamicDialogPartOwner, NorvoFen.RuntimeGui.MiscControls.IModifyAware,
  ISurfaceEditorGroupControl
{
  private WebStyleFieldDefinitionStyleGroup _fieldDefinition;
  /// <summary>
  /// Set by the first checkInitializePopup call, so popup sizing and notifier wiring happen once
  /// per instance.
  /// </summary>
  private bool _initialized;
  private IPseudoLayoutEngineHost _layoutEngineHost;
  private IDynamicDialogPartOwner _owner;
  private UIOptimizedFieldDefinition _uiFieldDefinition;
  /// <summary>
  /// Created only outside design mode; in the designer both this and the editor stay null.
  /// </summary>
  private readonly MyPopupControlContainer popupDropDownContainer;
  private readonly ArticleSurfaceEditorUserControl dynamicDialogPartControl;
  private IContainer components;
  private MyBarManager barManager;
  private BarDockControl barDockControlTop;
  private BarDockControl barDockControlBottom;
  private BarDockControl barDockControlLeft;
  private BarDockControl barDockControlRight;
  private BarButtonItem buttonDelete2;
  private BarSubItem buttonView;
  private BarCheckItem thumbnails100BarItem;
  private BarCheckItem thumbnails200BarItem;
  private BarCheckItem thumbnails100DetailsBarItem;
  private BarCheckItem viewDetailsBarItem;
  private BarButtonItem buttonProperties;
  private MyDropDownButton popupDropDown;
  private MyNormalTablePanel mainTablePanel;

  /// <summary>
  /// The popup is built here rather than in InitializeComponent, so it exists only at run time. The
  /// editor fills the container, and the container becomes the button's drop-down.
  /// </summary>
  public SurfaceEditorGroupPopupControl()
  {
    InitializeComponent();
    if (!DesignModeHelper.IsDesignMode)
    {
      mainTablePanel.ShowGrid = FieldCreationImplTablePanel.ConfigShowGridTyped();
      popupDropDownContainer = new MyPopupControlContainer();
      dynamicDialogPartControl = new ArticleSurfaceEditorUserControl();
      popupDropDownContainer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      popupDropDownContainer.Controls.Add(dynamicDialogPartControl);
      popupDropDownContainer.Manager = barManager;
      popupDropDownContainer.Padding = new Padding(12, 12, 12, 12);
      // Only a starting size; checkInitializePopup replaces it with the field's DPI-scaled popup
      // size.
      popupDropDownContainer.Size = new Size(26, 22);
      popupDropDownContainer.TabIndex = 0;
      popupDropDownContainer.Visible = false;
      popupDropDownContainer.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      popupDropDownContainer.AutoSize = true;
      dynamicDialogPartControl.AutoScaleMode = AutoScaleMode.Font;
      dynamicDialogPartControl.Anchor = ((AnchorStyles) ((AnchorStyles.Top
                                                          | AnchorStyles.Left)
                                                         | AnchorStyles.Right));
      dynamicDialogPartControl.Appearance.BackColor = Color.Transparent;
      dynamicDialogPartControl.AutoScrollPositionX = 0;
      dynamicDialogPartControl.AutoScrollPositionY = 0;
      dynamicDialogPartControl.FontsChanged = false;
      dynamicDialogPartControl.Margin = new Padding(0);
      dynamicDialogPartControl.Size = new Size(0, 1);
      dynamicDialogPartControl.TabIndex = 0;
      dynamicDialogPartControl.Dock = DockStyle.Fill;
      dynamicDialogPartControl.AutoSize = true;
      popupDropDown.DropDownControl = popupDropDownContainer;
      Controls.Add(popupDropDownContainer);
    }
  }

  /// <summary>
  /// The getter returns false. Setting true therefore runs Expand's notifications on every call,
  /// while setting false makes Collapse return right after the initialization check.
  /// </summary>
  public bool IsExpanded
  {
    get => false;

    set
    {
      if (value)
        Expand();
      else
        Collapse();
    }
  }

  [Browsable(false)]
  [EditorBrowsable(EditorBrowsableState.Never)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  Control IDynamicDialogPartOwner.OwningControl => this;

  MyDropDownButton IDynamicDialogPartOwner.DropDownButton => popupDropDown;

  bool IDynamicDialogPartOwner.AllowChangeHeightOfHostControl => true;

  [Browsable(false)]
  [EditorBrowsable(EditorBrowsableState.Never)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  int IDynamicDialogPartOwner.AdditionalHeightDeltaAdd => 0;

  IDynamicDialogPartOwnerForm IDynamicDialogPartOwner.OwningForm => null;

  /// <summary>
  /// Reports 0 and discards any assigned value.
  /// </summary>
  int IDynamicDialogPartOwner.WidestLabelWidth
  {
    get => 0;

    set { }
  }

  /// <summary>
  /// Each change is handed to a new ControlValueLiveChangingController for the edited article, with
  /// ID 0 when there is no owner or article. The control and isLive arguments are not passed on.
  /// </summary>
  void IDynamicDialogPartOwner.NotifyControlValueChanged(
    RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base.WebStyleFieldDefinitionBase
      fieldDefinition, object control, object newControlValue, bool isLive) =>
    new ControlValueLiveChangingController().HandleControlValueChanged(new LiveChangingContext
    {
      ContextID = _owner?.ArticleToEdit?.ID?? 0,
      ContextType = LiveChangingContextType.Article
    }, fieldDefinition, newControlValue, null);

  /// <summary>
  /// This and the following owner members forward to _owner without a null check, so reading them
  /// before Initialize throws a NullReferenceException.
  /// </summary>
  DynamicDialogPartConfigurationInformation IDynamicDialogPartOwner.AdditionalConfigurationInformation =>
    _owner.AdditionalConfigurationInformation;

  bool IDynamicDialogPartOwner.WantSetFocus => _owner.WantSetFocus;

  WebArticle IDynamicDialogPartOwner.ArticleToEdit => _owner.ArticleToEdit;

  WebPage IDynamicDialogPartOwner.Page => _owner.Page;

  WebProject IDynamicDialogPartOwner.WebProject => _owner.WebProject;

  bool IDynamicDialogPartOwner.NoLabels => _owner.NoLabels;

  ISimpleLiveNameValueStorage IDynamicDialogPartOwner.LiveStorage => _owner.LiveStorage;

  bool RuntimeGui.MiscControls.IModifyAware.IsModified
  {
    // Reports false when the editor is null, as it is in design mode.
    get => dynamicDialogPartControl?.IsModified?? false;
    set => dynamicDialogPartControl.IsModified = value;
  }

  /// <summary>
  /// Runs the one-time popup setup before handing out the editor, so callers get it inside a popup
  /// that already has its final size.
  /// </summary>
  public ArticleSurfaceEditorUserControl SurfaceControl
  {
    get
    {
      checkInitializePopup();
      return dynamicDialogPartControl;
    }
  }

  /// <summary>
  /// Connects the editor only if it has never been connected, so later calls only refresh the
  /// stored references, the caption and the form hook.
  /// </summary>
  void ISurfaceEditorGroupControl.Initialize(IDynamicDialogPartOwner owner, IDynamicDialogPartProvider provider,
    IPseudoLayoutEngineHost layoutEngineHost, FieldCreationAndExchangeCombinedInformation combinedInformation)
  {
    _owner = owner;
    _layoutEngineHost = layoutEngineHost;
    // These casts throw InvalidCastException if combinedInformation carries another definition
    // type; a null passes through as null.
    _fieldDefinition = (WebStyleFieldDefinitionStyleGroup) combinedInformation.FieldDefinition;
    _uiFieldDefinition = (UIOptimizedFieldDefinition) combinedInformation.UIOptimizedFieldDefinition;
    if (!dynamicDialogPartControl.HasEverConnected)
      dynamicDialogPartControl.Connect(this, provider, _fieldDefinition);

    // Must come after the assignments above, because it runs checkInitializePopup, which reads
    // _fieldDefinition.
    updateExpandedCollapsedUI();
    // FindForm returns null while the owner is not yet on a form, and then no closing handler is
    // attached.
    var form = _owner.OwningControl.FindForm();
    if (form != null)
    {
      form.FormClosing += (_, _) =>
      {
        // Any result other than OK, such as Cancel or None, resets the live-changing state for the
        // same article context that value changes used.
        if (form.DialogResult != DialogResult.OK)
        {
          new ControlValueLiveChangingController().HandleWantReset(new LiveChangingContext
          {
            ContextID = _owner?.ArticleToEdit?.ID?? 0,
            ContextType = LiveChangingContextType.Article
          });
        }
      };
    }
  }

  public void UpdateTitle()
  {
    checkInitializePopup();
    doUpdateTitle();
  }

  /// <summary>
  /// Sizes the popup from the definition's pixel width and height, scaled for this control's DPI,
  /// plus the container's padding and margin. For example, if scaling returns 400, the width is 400
  /// + 24 from the 12-pixel left and right padding, plus the horizontal margin.
  /// </summary>
  private void checkInitializePopup()
  {
    if (_initialized)
      return;
    // Set before the sizing work, so if the code below throws (for example on a null
    // _fieldDefinition), later calls do not retry it.
    _initialized = true;
    var fieldDef = _fieldDefinition;
    popupDropDownContainer.Size =
      new Size(HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, fieldDef.PopupWidthInPixel, 0f)
               + popupDropDownContainer.Padding.Horizontal +
               popupDropDownContainer.Margin.Horizontal,
        HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, fieldDef.PopupHeightInPixel, 0f)
        + popupDropDownContainer.Padding.Vertical + popupDropDownContainer.Margin.Vertical);
    // For any nested control that can open an extra dialog, the drop-down is hidden before that
    // dialog opens and shown again after it closes.
    popupDropDownContainer.IterateControls(obj =>
    {
      if (obj is IParentPopupButtonAdditionalDialogNotifer notifier)
      {
        notifier.BeforeShowAdditionalDialog += (_, _) => { popupDropDown.HideDropDown(); };
        notifier.AfterShowAdditionalDialog += (_, _) => { popupDropDown.ShowDropDown(); };
      }
    });
  }

  /// <summary>
  /// Expand and Collapse run the same sequence (before-event, caption refresh, layout request,
  /// after-event); only their guard differs.
  /// </summary>
  public void Expand()
  {
    checkInitializePopup();
    if (IsExpanded)
      return;
    notifyBeforeExpandOrCollapse();
    updateExpandedCollapsedUI();
    notifyAfterExpandedOrCollapsed();
  }

  public void Collapse()
  {
    checkInitializePopup();
    if (!IsExpanded)
      return;
    notifyBeforeExpandOrCollapse();
    updateExpandedCollapsedUI();
    notifyAfterExpandedOrCollapsed();
  }

  private void updateExpandedCollapsedUI()
  {
    checkInitializePopup();
    doUpdateTitle();
  }

  public MyDropDownButton PopupButton => popupDropDown;

  /// <summary>
  /// The caption comes from CollapsedNameIntelligent after placeholder substitution; with no
  /// definition the current text stays.
  /// </summary>
  private void doUpdateTitle()
  {
    if (_fieldDefinition != null)
      SetTitle(_fieldDefinition.CollapsedNameIntelligent);
  }

  public void SetTitle(string title)
  {
    popupDropDown.Text = checkReplacePlaceholders(title);
  }

  /// <summary>
  /// Replaces each {name} with the editor's value for that field. For example, "{Title}, {Size}."
  /// with Title "Box" and no Size value becomes "Box, ." and then trims to "Box".
  /// </summary>
  private string checkReplacePlaceholders(string text)
  {
    if (string.IsNullOrEmpty(text))
      return text;

    var pos = text.IndexOf('{');
    if (pos < 0)
      return text;
    var pos2 = text.IndexOf('}');
    // Only the first '}' is compared with the first '{', so "}{a}" is returned unchanged.
    if (pos2 <= pos)
      return text;

    // The name runs up to the next '}' and must not be empty, so "{}" stays as it is, and "{a{b}"
    // captures "a{b".
    var matches = System.Text.RegularExpressions.Regex.Matches(text, @"\{([^}]+)\}");

    if (matches.Count > 0)
    {
      foreach (System.Text.RegularExpressions.Match match in matches)
      {
        var fieldName = match.Groups[1].Value;
        var fieldValue = dynamicDialogPartControl.IntelligentGetFieldValue(fieldName) ?? string.Empty;
        // Replace changes every occurrence at once, so when a placeholder repeats, later matches
        // find nothing left to replace. Missing values become empty text.
        text = text.Replace("{" + fieldName + "}", fieldValue);
      }

      // Trimming happens only when at least one placeholder was substituted, so a caption without
      // placeholders keeps its edge punctuation.
      return trimClever(text);
    }

    return text;
  }

  /// <summary>
  /// Strips spaces, dots and commas from both ends only; separators between words stay.
  /// </summary>
  private static string trimClever(string text) =>
    !string.IsNullOrEmpty(text) ? text.Trim(' ', '.', ',') : text;

  public event EventHandler BeforeExpandOrCollapse;

  public event EventHandler AfterExpandedOrCollapsed;

  private void notifyBeforeExpandOrCollapse() => BeforeExpandOrCollapse?.Invoke(this, EventArgs.Empty);

  /// <summary>
  /// Asks the layout host, if one was given, for a new layout before listeners are told the change
  /// is done.
  /// </summary>
  private void notifyAfterExpandedOrCollapsed()
  {
    _layoutEngineHost?.NotifyNeedLayout();
    AfterExpandedOrCollapsed?.Invoke(this, EventArgs.Empty);
  }

  private void popupDropDown_TextChanged(object sender, EventArgs e)
  {
  }

  /// <summary>
  /// Writes each new button size to trace output.
  /// </summary>
  private void popupDropDown_SizeChanged(object sender, EventArgs e)
  {
    Trace.TraceInformation("popupDropDown_SizeChanged: Size = " + popupDropDown.Size + ".");
  }

  /// <summary>
  /// components owns barManager; the popup container and its editor are child controls, so base
  /// disposal covers them.
  /// </summary>
  protected override void Dispose(bool disposing)
  {
    if (disposing && components != null)
      components.Dispose();
    base.Dispose(disposing);
  }

  /// <summary>
  /// Builds a one-column table whose 26-pixel first row holds the bold drop-down button, with a
  /// relative second row that stays empty. The bar manager gets Delete, View (with four view
  /// options) and Properties items, but no bar is created here.
  /// </summary>
  private void InitializeComponent()
  {
    components = new Container();
    barManager = new MyBarManager(components);
    barDockControlTop = new BarDockControl();
    barDockControlBottom = new BarDockControl();
    barDockControlLeft = new BarDockControl();
    barDockControlRight = new BarDockControl();
    buttonDelete2 = new BarButtonItem();
    buttonView = new BarSubItem();
    thumbnails100BarItem = new BarCheckItem();
    thumbnails200BarItem = new BarCheckItem();
    thumbnails100DetailsBarItem = new BarCheckItem();
    viewDetailsBarItem = new BarCheckItem();
    buttonProperties = new BarButtonItem();
    popupDropDown = new MyDropDownButton();
    mainTablePanel = new MyNormalTablePanel();
    ((ISupportInitialize) barManager).BeginInit();
    ((ISupportInitialize) mainTablePanel).BeginInit();
    mainTablePanel.SuspendLayout();
    SuspendLayout();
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
      buttonDelete2, buttonView, thumbnails100BarItem, thumbnails200BarItem, thumbnails100DetailsBarItem,
      viewDetailsBarItem, buttonProperties
    });
    barManager.MaxItemId = 12;
    // 
    // barDockControlTop
    // 
    barDockControlTop.CausesValidation = false;
    barDockControlTop.Dock = DockStyle.Top;
    barDockControlTop.Location = new Point(0, 0);
    barDockControlTop.Manager = barManager;
    barDockControlTop.Margin = new Padding(2, 2, 2, 2);
    barDockControlTop.Size = new Size(113, 0);
    // 
    // barDockControlBottom
    // 
    barDockControlBottom.CausesValidation = false;
    barDockControlBottom.Dock = DockStyle.Bottom;
    barDockControlBottom.Location = new Point(0, 26);
    barDockControlBottom.Manager = barManager;
    barDockControlBottom.Margin = new Padding(2, 2, 2, 2);
    barDockControlBottom.Size = new Size(113, 0);
    // 
    // barDockControlLeft
    // 
    barDockControlLeft.CausesValidation = false;
    barDockControlLeft.Dock = DockStyle.Left;
    barDockControlLeft.Location = new Point(0, 0);
    barDockControlLeft.Manager = barManager;
    barDockControlLeft.Size = new Size(0, 26);
    // 
    // barDockControlRight
    // 
    barDockControlRight.CausesValidation = false;
    barDockControlRight.Dock = DockStyle.Right;
    barDockControlRight.Location = new Point(113, 0);
    barDockControlRight.Manager = barManager;
    barDockControlRight.Size = new Size(0, 26);
    // 
    // buttonDelete2
    // 
    buttonDelete2.Caption = "Delete";
    buttonDelete2.Id = 1;
    buttonDelete2.Name = "buttonDelete2";
    // 
    // buttonView
    // 
    buttonView.Caption = "View";
    buttonView.Id = 4;
    buttonView.LinksPersistInfo.AddRange(new LinkPersistInfo[]
    {
      new LinkPersistInfo(thumbnails100BarItem),
      new LinkPersistInfo(thumbnails200BarItem),
      new LinkPersistInfo(thumbnails100DetailsBarItem, true),
      new LinkPersistInfo(viewDetailsBarItem)
    });
    buttonView.Name = "buttonView";
    // 
    // thumbnails100BarItem
    // 
    thumbnails100BarItem.Caption = "Thumbnails small";
    thumbnails100BarItem.Id = 7;
    thumbnails100BarItem.Name = "thumbnails100BarItem";
    // 
    // thumbnails200BarItem
    // 
    thumbnails200BarItem.Caption = "Thumbnails large";
    thumbnails200BarItem.Id = 8;
    thumbnails200BarItem.Name = "thumbnails200BarItem";
    // 
    // thumbnails100DetailsBarItem
    // 
    thumbnails100DetailsBarItem.Caption = "Thumbnails with details";
    thumbnails100DetailsBarItem.Id = 9;
    thumbnails100DetailsBarItem.Name = "thumbnails100DetailsBarItem";
    // 
    // viewDetailsBarItem
    // 
    viewDetailsBarItem.Caption = "List with details";
    viewDetailsBarItem.Id = 10;
    viewDetailsBarItem.Name = "viewDetailsBarItem";
    // 
    // buttonProperties
    // 
    buttonProperties.Caption = "Properties";
    buttonProperties.Id = 11;
    buttonProperties.Name = "buttonProperties";
    // 
    // popupDropDown
    // 
    popupDropDown.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
    popupDropDown.Appearance.Options.UseFont = true;
    mainTablePanel.SetColumn(popupDropDown, 0);
    popupDropDown.Dock = DockStyle.Fill;
    popupDropDown.DropDownArrowStyle = DropDownArrowStyle.Hide;
    popupDropDown.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
    popupDropDown.Location = new Point(0, 0);
    popupDropDown.Margin = new Padding(0);
    popupDropDown.MinimumSize = new Size(93, 26);
    popupDropDown.Name = "popupDropDown";
    mainTablePanel.SetRow(popupDropDown, 0);
    popupDropDown.ShowFocusRectangle = DefaultBoolean.False;
    popupDropDown.Size = new Size(113, 26);
    popupDropDown.TabIndex = 0;
    popupDropDown.Text = "{LABEL}";
    popupDropDown.SizeChanged += popupDropDown_SizeChanged;
    popupDropDown.TextChanged += popupDropDown_TextChanged;
    // 
    // mainTablePanel
    // 
    mainTablePanel.Columns.AddRange(new TablePanelColumn[]
    {
      new TablePanelColumn(TablePanelEntityStyle.Relative, 100F)
    });
    mainTablePanel.Controls.Add(popupDropDown);
    mainTablePanel.Dock = DockStyle.Fill;
    mainTablePanel.Location = new Point(0, 0);
    mainTablePanel.Name = "mainTablePanel";
    mainTablePanel.Rows.AddRange(new TablePanelRow[]
    {
      new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
      new TablePanelRow(TablePanelEntityStyle.Relative, 100F)
    });
    mainTablePanel.Size = new Size(113, 26);
    mainTablePanel.TabIndex = 0;
    // 
    // SurfaceEditorGroupPopupControl
    // 
    Appearance.BackColor = Color.Transparent;
    Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
    Appearance.ForeColor = Color.FromArgb(54, 59, 67);
    Appearance.Options.UseBackColor = true;
    Appearance.Options.UseFont = true;
    Appearance.Options.UseForeColor = true;
    AutoScaleDimensions = new SizeF(7F, 17F);
    AutoScaleMode = AutoScaleMode.Font;
    Controls.Add(mainTablePanel);
    Controls.Add(barDockControlLeft);
    Controls.Add(barDockControlRight);
    Controls.Add(barDockControlBottom);
    Controls.Add(barDockControlTop);
    Margin = new Padding(0);
    Name = "SurfaceEditorGroupPopupControl";
    Size = new Size(113, 26);
    ((ISupportInitialize) barManager).EndInit();
    ((ISupportInitialize) mainTablePanel).EndInit();
    mainTablePanel.ResumeLayout(false);
    ResumeLayout(false);
    PerformLayout();
  }
}
