/*
 * Shows a modal dialog for a shop article-details placeholder and moves data between a WebArticle
 * and its controls. The base class drives the data flow: InitiallyFillLists sets up the lists,
 * FillItemToControls loads values and FillControlsToItem writes them back. In both directions the
 * item template name travels between itemTemplateControl and Article.ItemTemplateName, and
 * globalTempControl exchanges the remaining fields. The advanced-settings holder methods collapse
 * and expand rows 3 to 7 of mainTablePanel. They change the form Height by a stored amount, and
 * the first expand trims that amount by the gap that GetGap measures.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils.Layout;
using DevExpress.XtraEditors;
using MoreLinq;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.FooterCheck;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomDropDownButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.ItemTemplateSelect;
using NorvoFen.Main.PageContent.Articles.Common;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.Main.PageContent.Articles.Common.LiveChanging;
using NorvoFen.Main.PageContent.Articles.Common.Main;
using NorvoFen.Main.PageContent.Articles.Core;
using NorvoFen.Main.PageContent.Articles.Helper;
using NorvoFen.Main.PageContent.Symlink;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeGui;
using NorvoFen.RuntimeGui.WinForms;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.Shop.ArticleDetails
{
	public class ShopArticleDetailsWidgetEditForm : ShopArticleEditFormBase
		, IAdvancedArticleSettingsHolder
		, IDynamicDialogPartOwner
		, IDynamicDialogPartOwnerForm
  , ISimpleLiveNameValueStorage
  {
		/// <summary>
		/// Created only outside design mode, so it stays null in the designer; the Load handler
		/// therefore uses a null-conditional call.
		/// </summary>
		private readonly InlineAdvancedArticleSettingsController _advancedArticleSettingsController;
		/// <summary>
		/// mainTablePanel rows hidden when collapsed: the two separators around the 2px line row,
		/// the globalTempControl row and the advanced settings row. These indices must match the
		/// SetRow calls in InitializeComponent.
		/// </summary>
		private readonly int[] _moreControlsRowIndices = { 3, 4, 5, 6, 7 };

		private System.ComponentModel.IContainer components;
		private AdvancedArticleSettingsUserControl advancedArticleSettingsControl;
		private FormBottomPanel formBottomPanel1;
		private MyFormFooterCheckButton buttonOptions;
		private MySimpleButton buttonCancel;
		private MySimpleButton buttonOK;
		private MyLabelControl myLabelControl3;
		private ItemTemplateSelectUserControl itemTemplateControl;
		private MyLabelControl myLabelControl1;
		private FormTopHorizontalLine formTopHorizontalLine;
		private SymlinkInfoControl symlinkInfoControl1;
		private LineUserControl separatorLine;
		private ArticleSurfaceEditorUserControl globalTempControl;
		private MyFooterTablePanel tablePanel2;
		private MyFormMainContentTablePanel mainTablePanel;

		#region Lifecycle

		/// <summary>
		/// Re-entry guard shared by Expand and Collapse; a call made while either one is running
		/// returns without touching rows or Height.
		/// </summary>
		private bool _isDuringExpandOrCollapse;
		/// <summary>
		/// Pixels removed from Height on collapse and added back on expand. InitiallyCollapse sets
		/// it, and the first Expand lowers it by the measured gap.
		/// </summary>
		private int _collapsedItemsHeight;
		/// <summary>
		/// Ensures the gap correction in Expand happens once, so later collapse/expand cycles reuse
		/// the already corrected _collapsedItemsHeight.
		/// </summary>
		private bool _didEverUseGap;

		public ShopArticleDetailsWidgetEditForm()
		{
			InitializeComponent();

			if (!DesignModeHelper.IsDesignMode)
			{
				globalTempControl.BackColor = System.Drawing.Color.Transparent;
				_advancedArticleSettingsController = new InlineAdvancedArticleSettingsController();
			}
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);

			// This is a bit hacky. For some reason TablePanel doesn't adjust the row height automatically when we add
			// an item so it looks weird. Setting the number here is basically a guess for what it should look like.
			int globalTempControlRowIndex = mainTablePanel.GetRow(globalTempControl);
			int h = globalTempControl.Height;
			int margin = globalTempControl.Margin.Vertical;
			mainTablePanel.Rows[ globalTempControlRowIndex ].Style = TablePanelEntityStyle.Absolute;
			mainTablePanel.Rows[globalTempControlRowIndex].Height = ((h + margin) / this.DpiScaleFactor() * 1.1f);
		}

		protected override bool CanChangeDialogSizeByCode => false;
		protected internal override bool CanSaveRestoreWindowInformation => false;

		#endregion

		#region Properties

		[Browsable(false)]	[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]	[EditorBrowsable( EditorBrowsableState.Never )]
		public override WebArticle Article
		{
			protected get => base.Article;
			// Outside design mode the article is stored and the editor is connected, but only on
			// the first assignment, because HasEverConnected blocks a second Connect. The RSS
			// check edit is hidden when the project's RSS generation option is None. In design
			// mode the value is ignored entirely.
			set
			{
				if (!DesignModeHelper.IsDesignMode)
				{
					base.Article = value;

					if (!globalTempControl.HasEverConnected)
					{
						globalTempControl.Connect(this, Article);
					}

					var rssOptionsSet = MainHost.Instance.Project.SettingsGeneral.RssGenerationOption != RuntimeBusinessLogic.Rendering.Rss.ProjectRssGenerationOption.None;
					if (!rssOptionsSet)
					{
						advancedArticleSettingsControl.HideRssCheckEdit();
					}
				}
			}
		}
    #endregion

    #region IAdvancedArticleSettingsHolder
    /// <summary>
    /// Returns a new default configuration instance on every access.
    /// </summary>
    DynamicDialogPartConfigurationInformation IDynamicDialogPartOwner.AdditionalConfigurationInformation => new DynamicDialogPartConfigurationInformation();
		WebArticle IAdvancedArticleSettingsHolder.Article => Article;
		MyFormFooterCheckButton IAdvancedArticleSettingsHolder.ButtonShowHideMore => buttonOptions;
		ArticleEditFormBase IAdvancedArticleSettingsHolder.Form => this;

		NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Files.PageTemplateAreaInfo IAdvancedArticleSettingsHolder.AreaInfo
		{
			get => AreaInfo;
		}

		MyCheckEdit IAdvancedArticleSettingsHolder.RssCheckEdit => advancedArticleSettingsControl.RssCheckEdit;
		MyHyperLinkEdit IAdvancedArticleSettingsHolder.MoreLinkEdit => advancedArticleSettingsControl.MoreLinkEdit;
		
		private void hideMoreControls()
		{
			_moreControlsRowIndices.ForEach(i =>
			{
				mainTablePanel.Rows[i].Visible = false;
			});
		}
		
		private void showMoreControls()
		{
			_moreControlsRowIndices.ForEach(i =>
			{
				mainTablePanel.Rows[i].Visible = true;
			});
		}
		
		/// <summary>
		/// Row heights are summed while the rows are still visible, so this must run before
		/// hideMoreControls. The symlink info height is added only once: DidAdjustHeight is set on
		/// first use and blocks a second addition on a later call.
		/// </summary>
		void  IAdvancedArticleSettingsHolder.InitiallyCollapse(bool hasRssCheckEdit)
		{
			_collapsedItemsHeight = _moreControlsRowIndices.Sum(i => mainTablePanel.GetTablePanelApproxRealRowHeight(i));
			
			if (symlinkInfoControl1.IsInitialized && symlinkInfoControl1.WantHide && !symlinkInfoControl1.DidAdjustHeight)
			{
				symlinkInfoControl1.DidAdjustHeight = true;
				_collapsedItemsHeight += symlinkInfoControl1.Height;
			}

			if (!hasRssCheckEdit)
			{
				advancedArticleSettingsControl.HideRssCheckEdit();
			}

			hideMoreControls();
			Height -= _collapsedItemsHeight;
		}

		/// <summary>
		/// Example: with _collapsedItemsHeight = 120 and a first gap of 15, Height grows by 120 and
		/// then shrinks by 15. The stored value becomes 105, which is what the next Collapse
		/// removes and the next Expand adds back.
		/// </summary>
		void  IAdvancedArticleSettingsHolder.Expand()
		{
			if (_isDuringExpandOrCollapse)
			{
				return;
			}

			_isDuringExpandOrCollapse = true;
			
			showMoreControls();

			Height += _collapsedItemsHeight;

			if (!_didEverUseGap)
			{
				int gap = GetGap();
				Height -= gap;
				_collapsedItemsHeight -= gap;

				_didEverUseGap = true;
			}

			_isDuringExpandOrCollapse = false;
		}

		/// <summary>
		/// Removes the same amount that Expand added, so paired calls leave Height where it
		/// started.
		/// </summary>
		void  IAdvancedArticleSettingsHolder.Collapse()
		{
			if (_isDuringExpandOrCollapse)
			{
				return;
			}

			_isDuringExpandOrCollapse = true;

			hideMoreControls();

			Height -= _collapsedItemsHeight;

			_isDuringExpandOrCollapse = false;
		}

		/// <summary>
		/// The selector's current value is written into the article first, so the advanced dialog
		/// sees a choice that has not yet been saved. On OK the selector is reloaded from the
		/// article, because the dialog works on that article. The returned task is already
		/// completed; the method runs synchronously.
		/// </summary>
		Task<DialogResult> IAdvancedArticleSettingsHolder.ShowMoreDialog()
		{
			if (Article != null)
			{
				Article.ItemTemplateName = (string) itemTemplateControl.ControlValue;
			}

			using (var form = new ArticleEditFormAdvanced())
			{
				form.Initialize(Article);
				if (form.ShowDialog(this) == DialogResult.OK)
				{
					globalTempControl.SetItemTemplateNew( true );
					PerformUpdateUI(null);
          itemTemplateControl.ControlValue = Article?.ItemTemplateName;
					return Task.FromResult( DialogResult.OK );
				}

				return Task.FromResult( DialogResult.Cancel );
			}
		}
		#endregion

		#region IArticleEditForm

		/// <summary>
		/// The caption comes from the article style's UI name and is empty when the article or
		/// style is null.
		/// </summary>
		protected override async Task InitiallyFillLists()
		{
			await base.InitiallyFillLists();
			Text = Article?.GetStyle()?.UINameIntelligent ?? string.Empty;
			itemTemplateControl.Initialize(Article);
		}

		/// <summary>
		/// Runs the base fill first, then the template value, then the editor's exchange into the
		/// controls.
		/// </summary>
		protected override async Task FillItemToControls()
		{
			await base.FillItemToControls();
			itemTemplateControl.ControlValue = Article?.ItemTemplateName;
			
			await coreFillItemToControls();
		}

		private Task coreFillItemToControls()
		{
			return globalTempControl.ExchangeControlsData(DataExchangeDirection.ToControlFromItem, false, true, this);
		}
		
		/// <summary>
		/// Mirrors FillItemToControls in the other direction: base first, then the template name,
		/// then the editor fields.
		/// </summary>
		protected override async Task FillControlsToItem()
		{
			await base.FillControlsToItem();

			if (Article != null)
			{
				Article.ItemTemplateName = (string) itemTemplateControl.ControlValue;
			}

			await globalTempControl.ExchangeControlsData(DataExchangeDirection.FromControlToItem, false, true, this);
		}

		/// <summary>
		/// WinForms has already set the form's DialogResult from the button before Click is raised.
		/// It is saved and then reset to None so the form stays open while the async handling runs.
		/// Any exception is reported here, because an async void handler has no caller to pass it
		/// to.
		/// </summary>
		private async void buttonOK_Click(object sender, EventArgs e)
		{
			try
			{
				var initialDialogResult = DialogResult;

				DialogResult = DialogResult.None;

				await DoHandleButtonOKClick(initialDialogResult);
			}
			catch (Exception ex)
			{
				MainHost.Instance.NotifyAboutException(ex);
			}
		}

		/// <summary>
		/// The controller is connected before the first UI update; in design mode it is null and
		/// the call is skipped.
		/// </summary>
		private void ShopArticleDetailsWidgetEditForm_Load(object sender, EventArgs e)
		{
			_advancedArticleSettingsController?.Connect(this);
			PerformUpdateUI(null);
		}

		#endregion
		
		#region Methods

		/// <summary>
		/// Both bottoms are measured in screen coordinates. Example at 100%: a panel bottom of 500
		/// minus 16 padding gives 484; a control bottom of 460 plus 2 gives 462; the gap is 22. The
		/// result is negative when the content reaches past the padded bottom.
		/// </summary>
		public int GetGap()
		{
			// Figure out the current gap.
			int bottomOfTablePanelY = mainTablePanel
				.RectangleToScreen(mainTablePanel.ClientRectangle)
				.Bottom;
			bottomOfTablePanelY -= this.CalculateDpiAwareSize(mainTablePanel.Padding.Bottom);
			
			Control bottommostControl = mainTablePanel.GetBottommostControl();
			if (bottommostControl == null)
			{
				// This shouldn't happen. As this method is also used for preview, let's return a zero default.
				return 0;
			}
			
			int bottommostControlY = bottommostControl
				.RectangleToScreen(bottommostControl.ClientRectangle)
				.Bottom;
			bottommostControlY += this.CalculateDpiAwareSize(2);
			
			int gap = bottomOfTablePanelY - bottommostControlY;

			return gap;
		}
		#endregion

		/// <summary>
		/// Only traces the new height; it has no effect on layout.
		/// </summary>
		private void globalTempControl_SizeChanged(object sender, EventArgs e)
		{
			Trace.TraceInformation($"globalTempControl.Height = {globalTempControl.Height}.");
		}

		#region Interface Implementations

		bool IDynamicDialogPartOwner.AllowChangeHeightOfHostControl => true;
		[Browsable(false)]	[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]	[EditorBrowsable( EditorBrowsableState.Never )]
		Control IDynamicDialogPartOwner.OwningControl => this;
		[Browsable(false)]	[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]	[EditorBrowsable( EditorBrowsableState.Never )]
		MyDropDownButton IDynamicDialogPartOwner.DropDownButton => null;
		[Browsable(false)]	[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]	[EditorBrowsable( EditorBrowsableState.Never )]
		IDynamicDialogPartOwnerForm IDynamicDialogPartOwner.OwningForm => this;

		void IDynamicDialogPartOwnerForm.NotifyNeedUpdatePreview()
		{
		}

		[Browsable(false)]	[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]	[EditorBrowsable( EditorBrowsableState.Never )]
		string IDynamicDialogPartOwnerForm.HeadlineText => null;
		
		[Browsable(false)]	[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]	[EditorBrowsable( EditorBrowsableState.Never )]
		int IDynamicDialogPartOwner.AdditionalHeightDeltaAdd => 0;

		[Browsable(false)]	[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]	[EditorBrowsable( EditorBrowsableState.Never )]
		int IDynamicDialogPartOwner.WidestLabelWidth
		{
			get => 0;
			set
			{
			}
		}

		/// <summary>
		/// A new controller is created for each change. The context ID is the article ID, or 0 when
		/// no article is set.
		/// </summary>
		void IDynamicDialogPartOwner.NotifyControlValueChanged( NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base.WebStyleFieldDefinitionBase fieldDefinition, object control
			, object newControlValue, bool isLive )
		{
			new ControlValueLiveChangingController().HandleControlValueChanged( new LiveChangingContext
			{
				ContextID = Article?.ID ?? 0
				, ContextType = LiveChangingContextType.Article
			}, fieldDefinition, newControlValue );
		}

		[Browsable(false)]	[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]	[EditorBrowsable( EditorBrowsableState.Never )]
		bool IDynamicDialogPartOwner.WantSetFocus => false;

    [Browsable(false)]	[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]	[EditorBrowsable( EditorBrowsableState.Never )]
    WebArticle IDynamicDialogPartOwner.ArticleToEdit => Article;

		[Browsable(false)]	[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]	[EditorBrowsable( EditorBrowsableState.Never )]
		bool IDynamicDialogPartOwner.NoLabels => false;

		[Browsable(false)]	[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]	[EditorBrowsable( EditorBrowsableState.Never )]
		WebProject IDynamicDialogPartOwner.WebProject => Article?.WebProject;

		[Browsable(false)]	[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]	[EditorBrowsable( EditorBrowsableState.Never )]
		WebPage IDynamicDialogPartOwner.Page
		{
			get
			{
				WebArticle a = ((IDynamicDialogPartOwner)this).ArticleToEdit;
				return a?.Page;
			}
		}

		ISimpleLiveNameValueStorage IDynamicDialogPartOwner.LiveStorage => this;

    Control IDynamicDialogPartOwnerForm.OwnerControl => this;
		/// <summary>
		/// True when there is no style or when the style does not ask for the dialog height.
		/// </summary>
		bool IDynamicDialogPartOwnerForm.CanAdjustControlHeight => !( Style?.UseDialogHeight ?? false );
    #endregion

    #region ISimpleLiveNameValueStorage


    /// <summary>
    /// Reads the value for the key from globalTempControl; the returned string comes only from that
    /// read.
    /// </summary>
    string ISimpleLiveNameValueStorage.GetValueForKey( string key, string fallBack )
    {
	    globalTempControl.ReadControlData(key, out string value, false, false, new AdditionalExchangeOptions());
	    return value;
    }
    ISimpleLiveNameValueStorage ISimpleLiveNameValueStorage.Parent => null;
    ISimpleLiveNameValueStorage[] ISimpleLiveNameValueStorage.Children => null;
    #endregion

		#region Windows Form Designer generated code

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			var resources = new ComponentResourceManager(typeof(ShopArticleDetailsWidgetEditForm));
			separatorLine = new LineUserControl();
			globalTempControl = new ArticleSurfaceEditorUserControl();
			itemTemplateControl = new ItemTemplateSelectUserControl();
			myLabelControl1 = new MyLabelControl();
			myLabelControl3 = new MyLabelControl();
			advancedArticleSettingsControl = new AdvancedArticleSettingsUserControl();
			formBottomPanel1 = new FormBottomPanel();
			tablePanel2 = new MyFooterTablePanel();
			buttonOptions = new MyFormFooterCheckButton();
			buttonCancel = new MySimpleButton();
			buttonOK = new MySimpleButton();
			formTopHorizontalLine = new FormTopHorizontalLine();
			symlinkInfoControl1 = new SymlinkInfoControl();
			mainTablePanel = new MyFormMainContentTablePanel();
			formBottomPanel1.SuspendLayout();
			((ISupportInitialize)tablePanel2).BeginInit();
			tablePanel2.SuspendLayout();
			((ISupportInitialize)mainTablePanel).BeginInit();
			mainTablePanel.SuspendLayout();
			SuspendLayout();
			// 
			// separatorLine
			// 
			mainTablePanel.SetColumn(separatorLine, 0);
			separatorLine.Dock = DockStyle.Top;
			separatorLine.Location = new System.Drawing.Point(16, 130);
			separatorLine.Margin = new Padding(0);
			separatorLine.Name = "separatorLine";
			mainTablePanel.SetRow(separatorLine, 4);
			separatorLine.Size = new System.Drawing.Size(466, 1);
			separatorLine.TabIndex = 3;
			// 
			// globalTempControl
			// 
			globalTempControl.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
			globalTempControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			globalTempControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
			globalTempControl.Appearance.Options.UseBackColor = true;
			globalTempControl.Appearance.Options.UseFont = true;
			globalTempControl.Appearance.Options.UseForeColor = true;
			globalTempControl.AutoScrollPositionX = 0;
			globalTempControl.AutoScrollPositionY = 0;
			mainTablePanel.SetColumn(globalTempControl, 0);
			globalTempControl.Dock = DockStyle.Fill;
			globalTempControl.FontsChanged = false;
			globalTempControl.Location = new System.Drawing.Point(16, 152);
			globalTempControl.Margin = new Padding(0, 0, 0, 7);
			globalTempControl.MinimumSize = new System.Drawing.Size(0, 62);
			globalTempControl.Name = "globalTempControl";
			mainTablePanel.SetRow(globalTempControl, 6);
			globalTempControl.Size = new System.Drawing.Size(466, 62);
			globalTempControl.TabIndex = 4;
			globalTempControl.SizeChanged += globalTempControl_SizeChanged;
			// 
			// itemTemplateControl
			// 
			itemTemplateControl.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
			itemTemplateControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			itemTemplateControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
			itemTemplateControl.Appearance.Options.UseBackColor = true;
			itemTemplateControl.Appearance.Options.UseFont = true;
			itemTemplateControl.Appearance.Options.UseForeColor = true;
			itemTemplateControl.AutoScrollPositionX = 0;
			itemTemplateControl.AutoScrollPositionY = 0;
			itemTemplateControl.AutoSize = true;
			itemTemplateControl.AutoSizeMode = AutoSizeMode.GrowOnly;
			mainTablePanel.SetColumn(itemTemplateControl, 0);
			itemTemplateControl.ControlValue = null;
			itemTemplateControl.Dock = DockStyle.Top;
			itemTemplateControl.IsModified = false;
			itemTemplateControl.Location = new System.Drawing.Point(16, 80);
			itemTemplateControl.Margin = new Padding(0);
			itemTemplateControl.Name = "itemTemplateControl";
			mainTablePanel.SetRow(itemTemplateControl, 2);
			itemTemplateControl.Size = new System.Drawing.Size(466, 30);
			itemTemplateControl.TabIndex = 2;
			// 
			// myLabelControl1
			// 
			myLabelControl1.AllowHtmlString = true;
			myLabelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			myLabelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
			myLabelControl1.Appearance.Options.UseFont = true;
			myLabelControl1.Appearance.Options.UseForeColor = true;
			myLabelControl1.Appearance.Options.UseTextOptions = true;
			myLabelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			myLabelControl1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			myLabelControl1.AutoSizeMode = LabelAutoSizeMode.Vertical;
			mainTablePanel.SetColumn(myLabelControl1, 0);
			myLabelControl1.Dock = DockStyle.Top;
			myLabelControl1.IsGrayed = false;
			myLabelControl1.Location = new System.Drawing.Point(16, 16);
			myLabelControl1.Margin = new Padding(0, 0, 0, 14);
			myLabelControl1.Name = "myLabelControl1";
			mainTablePanel.SetRow(myLabelControl1, 0);
			myLabelControl1.Size = new System.Drawing.Size(466, 30);
			myLabelControl1.TabIndex = 0;
			myLabelControl1.Text = "<size=-1>Konfigurieren Sie hier den Platzhalter, an dessen Stelle später Details der einzelnen Artikel angezeigt werden.</size>";
			// 
			// myLabelControl3
			// 
			myLabelControl3.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			myLabelControl3.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
			myLabelControl3.Appearance.Options.UseFont = true;
			myLabelControl3.Appearance.Options.UseForeColor = true;
			mainTablePanel.SetColumn(myLabelControl3, 0);
			myLabelControl3.IsGrayed = false;
			myLabelControl3.Location = new System.Drawing.Point(16, 60);
			myLabelControl3.Margin = new Padding(0, 0, 8, 3);
			myLabelControl3.Name = "myLabelControl3";
			mainTablePanel.SetRow(myLabelControl3, 1);
			myLabelControl3.Size = new System.Drawing.Size(69, 17);
			myLabelControl3.TabIndex = 1;
			myLabelControl3.Text = "Darstellung:";
			// 
			// advancedArticleSettingsControl
			// 
			advancedArticleSettingsControl.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
			advancedArticleSettingsControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			advancedArticleSettingsControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
			advancedArticleSettingsControl.Appearance.Options.UseBackColor = true;
			advancedArticleSettingsControl.Appearance.Options.UseFont = true;
			advancedArticleSettingsControl.Appearance.Options.UseForeColor = true;
			advancedArticleSettingsControl.AutoScrollPositionX = 0;
			advancedArticleSettingsControl.AutoScrollPositionY = 0;
			mainTablePanel.SetColumn(advancedArticleSettingsControl, 0);
			advancedArticleSettingsControl.Dock = DockStyle.Fill;
			advancedArticleSettingsControl.Location = new System.Drawing.Point(16, 221);
			advancedArticleSettingsControl.Name = "advancedArticleSettingsControl";
			mainTablePanel.SetRow(advancedArticleSettingsControl, 7);
			advancedArticleSettingsControl.Size = new System.Drawing.Size(466, 22);
			advancedArticleSettingsControl.TabIndex = 5;
			// 
			// formBottomPanel1
			// 
			formBottomPanel1.Controls.Add(tablePanel2);
			formBottomPanel1.Dock = DockStyle.Bottom;
			formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 10F);
			formBottomPanel1.Location = new System.Drawing.Point(0, 297);
			formBottomPanel1.Name = "formBottomPanel1";
			formBottomPanel1.Size = new System.Drawing.Size(498, 44);
			formBottomPanel1.TabIndex = 1;
			// 
			// tablePanel2
			// 
			tablePanel2.Appearance.BackColor = System.Drawing.Color.Transparent;
			tablePanel2.Appearance.Options.UseBackColor = true;
			tablePanel2.AutoSize = false;
			tablePanel2.Columns.AddRange(new TablePanelColumn[]
			{
				new TablePanelColumn(TablePanelEntityStyle.Absolute, 31F),
				new TablePanelColumn(TablePanelEntityStyle.Relative, 100F),
				new TablePanelColumn(TablePanelEntityStyle.Absolute, 98F),
				new TablePanelColumn(TablePanelEntityStyle.Absolute, 93F)
			});
			tablePanel2.Controls.Add(buttonOptions);
			tablePanel2.Controls.Add(buttonCancel);
			tablePanel2.Controls.Add(buttonOK);
			tablePanel2.Dock = DockStyle.Fill;
			tablePanel2.Location = new System.Drawing.Point(15, 9);
			tablePanel2.Name = "tablePanel2";
			tablePanel2.Rows.AddRange(new TablePanelRow[]
			{
				new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
				new TablePanelRow(TablePanelEntityStyle.Relative, 100F)
			});
			tablePanel2.Size = new System.Drawing.Size(468, 26);
			tablePanel2.TabIndex = 0;
			// 
			// buttonOptions
			// 
			buttonOptions.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
			buttonOptions.Appearance.Options.UseFont = true;
			tablePanel2.SetColumn(buttonOptions, 0);
			buttonOptions.Dock = DockStyle.Fill;
			buttonOptions.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			buttonOptions.ImageOptions.Location = ImageLocation.MiddleCenter;
			buttonOptions.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("buttonOptions.ImageOptions.SvgImage");
			buttonOptions.InternalCaptionOffset = new System.Drawing.Point(0, 0);
			buttonOptions.InternalImageOffset = new System.Drawing.Point(0, 0);
			buttonOptions.Location = new System.Drawing.Point(0, 0);
			buttonOptions.Margin = new Padding(0, 0, 5, 0);
			buttonOptions.Name = "buttonOptions";
			tablePanel2.SetRow(buttonOptions, 0);
			buttonOptions.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
			buttonOptions.Size = new System.Drawing.Size(26, 26);
			buttonOptions.TabIndex = 2;
			buttonOptions.TabStop = false;
			// 
			// buttonCancel
			// 
			buttonCancel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
			buttonCancel.Appearance.Options.UseFont = true;
			buttonCancel.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
			buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
			tablePanel2.SetColumn(buttonCancel, 3);
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.Dock = DockStyle.Fill;
			buttonCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			buttonCancel.InternalCaptionOffset = new System.Drawing.Point(0, 0);
			buttonCancel.InternalImageOffset = new System.Drawing.Point(0, 0);
			buttonCancel.Location = new System.Drawing.Point(375, 0);
			buttonCancel.Margin = new Padding(0);
			buttonCancel.Name = "buttonCancel";
			tablePanel2.SetRow(buttonCancel, 0);
			buttonCancel.Size = new System.Drawing.Size(93, 26);
			buttonCancel.TabIndex = 1;
			buttonCancel.Text = "ABBRECHEN";
			buttonCancel.WantDrawFocusRectangle = true;
			// 
			// buttonOK
			// 
			buttonOK.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
			buttonOK.Appearance.Options.UseFont = true;
			buttonOK.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
			buttonOK.AppearanceDisabled.Options.UseForeColor = true;
			tablePanel2.SetColumn(buttonOK, 2);
			buttonOK.DialogResult = DialogResult.OK;
			buttonOK.Dock = DockStyle.Fill;
			buttonOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			buttonOK.InternalCaptionOffset = new System.Drawing.Point(0, 0);
			buttonOK.InternalImageOffset = new System.Drawing.Point(0, 0);
			buttonOK.Location = new System.Drawing.Point(277, 0);
			buttonOK.Margin = new Padding(0, 0, 5, 0);
			buttonOK.Name = "buttonOK";
			tablePanel2.SetRow(buttonOK, 0);
			buttonOK.Size = new System.Drawing.Size(93, 26);
			buttonOK.TabIndex = 0;
			buttonOK.Text = "OK";
			buttonOK.WantDrawFocusRectangle = true;
			buttonOK.Click += buttonOK_Click;
			// 
			// formTopHorizontalLine
			// 
			formTopHorizontalLine.Dock = DockStyle.Top;
			formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F);
			formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
			formTopHorizontalLine.Name = "formTopHorizontalLine";
			formTopHorizontalLine.Size = new System.Drawing.Size(498, 1);
			formTopHorizontalLine.TabIndex = 3;
			// 
			// symlinkInfoControl1
			// 
			symlinkInfoControl1.BackColor = System.Drawing.Color.White;
			symlinkInfoControl1.DidAdjustHeight = false;
			symlinkInfoControl1.Dock = DockStyle.Top;
			symlinkInfoControl1.Location = new System.Drawing.Point(0, 1);
			symlinkInfoControl1.Name = "symlinkInfoControl1";
			symlinkInfoControl1.Size = new System.Drawing.Size(498, 33);
			symlinkInfoControl1.TabIndex = 2;
			symlinkInfoControl1.TabStop = false;
			// 
			// mainTablePanel
			// 
			mainTablePanel.AutoSize = false;
			mainTablePanel.AutoSizeMode = AutoSizeMode.GrowOnly;
			mainTablePanel.Columns.AddRange(new TablePanelColumn[]
			{
				new TablePanelColumn(TablePanelEntityStyle.Relative, 100F)
			});
			mainTablePanel.Controls.Add(itemTemplateControl);
			mainTablePanel.Controls.Add(advancedArticleSettingsControl);
			mainTablePanel.Controls.Add(myLabelControl3);
			mainTablePanel.Controls.Add(myLabelControl1);
			mainTablePanel.Controls.Add(globalTempControl);
			mainTablePanel.Controls.Add(separatorLine);
			mainTablePanel.Dock = DockStyle.Fill;
			mainTablePanel.Location = new System.Drawing.Point(0, 34);
			mainTablePanel.Name = "mainTablePanel";
			mainTablePanel.Rows.AddRange(new TablePanelRow[]
			{
				new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
				new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
				new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
				new TablePanelRow(TablePanelEntityStyle.Separator, 26F),
				new TablePanelRow(TablePanelEntityStyle.Absolute, 2F),
				new TablePanelRow(TablePanelEntityStyle.Separator, 26F),
				new TablePanelRow(TablePanelEntityStyle.AutoSize, 100F),
				new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
				new TablePanelRow(TablePanelEntityStyle.Relative, 100F)
			});
			mainTablePanel.Size = new System.Drawing.Size(498, 263);
			mainTablePanel.TabIndex = 0;
			// 
			// ShopArticleDetailsWidgetEditForm
			// 
			AcceptButton = buttonOK;
			Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
			Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
			Appearance.Options.UseBackColor = true;
			Appearance.Options.UseFont = true;
			Appearance.Options.UseForeColor = true;
			AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = buttonCancel;
			ClientSize = new System.Drawing.Size(498, 341);
			Controls.Add(mainTablePanel);
			Controls.Add(formBottomPanel1);
			Controls.Add(symlinkInfoControl1);
			Controls.Add(formTopHorizontalLine);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "ShopArticleDetailsWidgetEditForm";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Shop-Artikel";
			Load += ShopArticleDetailsWidgetEditForm_Load;
			formBottomPanel1.ResumeLayout(false);
			formBottomPanel1.PerformLayout();
			((ISupportInitialize)tablePanel2).EndInit();
			tablePanel2.ResumeLayout(false);
			((ISupportInitialize)mainTablePanel).EndInit();
			mainTablePanel.ResumeLayout(false);
			mainTablePanel.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}

		#endregion
	}
}
