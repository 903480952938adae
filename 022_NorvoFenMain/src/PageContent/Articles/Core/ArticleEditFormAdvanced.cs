/*
 * Edits one WebArticle's advanced settings in a modal dialog: view template, CSS class and inline
 * CSS, visibility (shown, hidden or within a begin/end window), object ID and AlwaysBuild. The
 * caller hands the article over through Initialize; on Load the form first builds the template
 * list and shrinks its own height, then copies the article into the controls, and OK copies the
 * controls back and validates. Two expand buttons reveal groups of main-panel rows, 3-6 and 7-12,
 * and the form's Height grows or shrinks by those rows' measured heights each time a group is
 * shown or hidden. Each expand button's Tag holds its state.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using MoreLinq;
using ZetaShortPaths;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Reading;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using static NorvoFen.ExtendedControls.Core.General.HighDpiHelper.HighDpiFormCalculationHelper;

namespace NorvoFen.Main.PageContent.Articles.Core;

public partial class ArticleEditFormAdvanced : DevExpressXtraFormBase
{
	/// <summary>
	/// Tag values of the two expand buttons; isExpanded1 and isExpanded2 compare against these, so
	/// any other Tag counts as collapsed.
	/// </summary>
	private const string _expanded = "expanded";
	private const string _collapsed = "collapsed";
	/// <summary>
	/// Pixel heights of the two row groups, measured once in InitiallyFillLists and then added to
	/// or subtracted from Height by the toggles.
	/// </summary>
	private int                   _collapsedItems1Height;
	private int                   _collapsedItems2Height;
	private WebArticle            _article;

	/// <summary>
	/// Main-panel rows opened by the first expand button; the second button's rows follow and are
	/// always hidden together with these.
	/// </summary>
	private readonly int[] _moreControls1RowIndices = [ 3, 4, 5, 6, ];
	private readonly int[] _moreControls2RowIndices = [ 7, 8, 9, 10, 11, 12, ];

	public ArticleEditFormAdvanced()
	{
		InitializeComponent();

		if ( DesignModeHelper.IsDesignMode )
			return;

		mainTablePanel.ShowGrid  = FieldCreationImplTablePanel.ConfigShowGridTyped();
		childTablePanel.ShowGrid = FieldCreationImplTablePanel.ConfigShowGridTyped();

		buttonExpandCollapse1.ImageOptions.SvgImage          = ProducerSkinManager.Instance.CurrentSkin.ExternalResources.MainResourcesHolder.MiniPlus;
		// The designer sets the Tags to expanded, but at runtime both buttons start collapsed with
		// the plus image, matching the rows InitiallyFillLists hides.
		buttonExpandCollapse1.Tag                            = _collapsed;
		buttonExpandCollapse2.ImageOptions.SvgImage          = ProducerSkinManager.Instance.CurrentSkin.ExternalResources.MainResourcesHolder.MiniPlus;
		buttonExpandCollapse2.Tag                            = _collapsed;
	}

	private bool isExpanded1 => buttonExpandCollapse1.Tag as string == _expanded;
	private bool isExpanded2 => buttonExpandCollapse2.Tag as string == _expanded;

	/// <summary>
	/// Collapsing the first group also collapses the second, since rows 7-12 sit below row 6 and
	/// cannot stay open without it.
	/// </summary>
	private void hideMoreControls1()
	{
		_moreControls1RowIndices.ForEach(i => mainTablePanel.Rows[ i ].Visible = false);
		hideMoreControls2();
	}

	private void showMoreControls1() { _moreControls1RowIndices.ForEach(i => mainTablePanel.Rows[ i ].Visible = true); }

	private void hideMoreControls2() { _moreControls2RowIndices.ForEach(i => mainTablePanel.Rows[ i ].Visible = false); }

	private void showMoreControls2() { _moreControls2RowIndices.ForEach(i => mainTablePanel.Rows[ i ].Visible = true); }

	/// <summary>
	/// Set only by the restore button, and only when the OK path has ended with DialogResult.OK, so
	/// the caller can tell a restore from a plain OK.
	/// </summary>
	public  bool WantRestore { get; private set; }

	/// <summary>
	/// Must run before the form loads, because FillItemToControls and InitiallyFillLists read
	/// _article. The restore button and its tooltip appear only when canRestore is non-null and
	/// CanRestore is true; a missing SaveDate shows as default(DateTime).
	/// </summary>
	public void Initialize(WebArticle article, string nameRaw = null, WebArticleAutoSaveController.RestoreInformation canRestore = null)
	{
		buttonRestoreAutoSavedVersion.Visible = canRestore is { CanRestore: true, };
		if ( canRestore is { CanRestore: true, } )
		{
			DateTime dt = canRestore.SaveDate ?? default;
			buttonRestoreAutoSavedVersion.ToolTip = $"Version vom {dt:g} ({FormattingHelperLanguageAware.FormatAgo(dt, true)}) wiederherstellen";
		}

		_article = article;
		string objectID       = string.IsNullOrEmpty(nameRaw) ? string.Empty : nameRaw.Trim().MakeValidObjectID("_");
		// The combo's text is kept across Clear and written back, so only the item list changes;
		// the single item offered is nameRaw made into a valid object ID.
		var    objectIDComboBoxText = objectIDComboBox.Text;
		objectIDComboBox.Properties.Items.Clear();
		if ( !string.IsNullOrEmpty(nameRaw) )
			objectIDComboBox.Properties.Items.Add(objectID);
		objectIDComboBox.Text = objectIDComboBoxText;
	}

	/// <summary>
	/// Null-coalescing defaults treat a missing IsActive as visible. The schedule checks come after
	/// the two radio assignments, so a valid begin or end date checks publishScheduled last and it
	/// wins in radio group 1.
	/// </summary>
	protected override async Task FillItemToControls()
	{
		await base.FillItemToControls().ConfigureAwait(true);

		selectItemTemplate(_article?.ItemTemplateName);
		cssClassTextBox.Text        = _article?.CssClass    ??                 string.Empty;
		inlineCssTextBox.Text       = _article?.InlineCss   ??                 string.Empty;
		publishRadio.Checked        = _article?.IsActive    ??                 true;
		doNotPublishRadio.Checked   = _article?.IsActive    == false;
		objectIDComboBox.Text       = _article?.ObjectID    ??                 string.Empty;
		idLabel.Text                = _article?.ID.ToString(CultureInfo.InvariantCulture) ?? string.Empty;

		if ( DateTimeHelper.IsDateValid(_article.ActiveBegin) )
		{
			publishScheduled.Checked           = true;
			activeBeginDateTimePicker.DateTime = _article.ActiveBegin;
		}
		else
			activeBeginDateTimePicker.EditValue = null;

		if ( DateTimeHelper.IsDateValid(_article.ActiveEnd) )
		{
			publishScheduled.Checked         = true;
			activeEndDateTimePicker.DateTime = _article.ActiveEnd;
		}
		else
			activeEndDateTimePicker.EditValue = null;

		alwaysBuildCheckBox.Checked = _article.AlwaysBuild;
	}

	/// <summary>
	/// Matches by InternalName ignoring case; an empty value or no match leaves no selection (index
	/// -1), which FillControlsToItem saves as a null template name.
	/// </summary>
	private void selectItemTemplate(string value)
	{
		if ( !string.IsNullOrEmpty(value) )
			foreach ( var item in viewComboBox.Properties.Items )
				if ( ((ItemTemplateName)item).InternalName.EqualsNoCase(value) )
				{
					viewComboBox.SelectedItem = item;
					return;
				}

		viewComboBox.SelectedIndex = -1;
	}

	protected override async Task FillControlsToItem()
	{
		await base.FillControlsToItem();

		var selectedTemplate = viewComboBox.SelectedItem as ItemTemplateName;
		_article.ItemTemplateName = selectedTemplate?.InternalName;

		// A scheduled article counts as active; its begin and end dates then restrict when it is
		// visible.
		_article.IsActive = publishRadio.Checked || publishScheduled.Checked;

		_article.ObjectID    = objectIDComboBox.Text.Trim();
		_article.CssClass    = cssClassTextBox.Text.Trim();
		_article.InlineCss   = inlineCssTextBox.Text.Trim();
		// Dates are kept only in scheduled mode with a filled picker. Example: publishRadio
		// checked while the picker still shows a date stores MinValue for both ends.
		_article.ActiveBegin = activeBeginDateTimePicker.EditValue == null || publishRadio.Checked || doNotPublishRadio.Checked ? DateTime.MinValue : activeBeginDateTimePicker.DateTime;
		_article.ActiveEnd   = activeEndDateTimePicker.EditValue   == null || publishRadio.Checked || doNotPublishRadio.Checked ? DateTime.MinValue : activeEndDateTimePicker.DateTime;
		_article.AlwaysBuild = alwaysBuildCheckBox.Checked;
	}

	/// <summary>
	/// Sizes the form to its content and hides optional rows; it must run before
	/// FillItemToControls, which needs the view items in place to select one.
	/// </summary>
	protected override async Task InitiallyFillLists()
	{
		await base.InitiallyFillLists();

		// Shrinks the form so the panel's bottom, less its bottom padding run through
		// CalculateDpiAwareSize, lines up with the AlwaysBuild checkbox. Example: if that bottom
		// lies 26 pixels below the checkbox, Height drops by 26.
		int formBottomY = mainTablePanel.RectangleToScreen(mainTablePanel.ClientRectangle).Bottom;
		formBottomY -= this.CalculateDpiAwareSize(mainTablePanel.Padding.Bottom);
		int checkBoxBottomY = alwaysBuildCheckBox.RectangleToScreen(alwaysBuildCheckBox.ClientRectangle).Bottom;
		int containerDiff   = formBottomY - checkBoxBottomY;
		Height -= containerDiff;

		// Both groups are measured before they are hidden, while their rows are still visible, so
		// the stored heights are the amounts later toggles restore.
		_collapsedItems1Height = _moreControls1RowIndices.Sum(i => mainTablePanel.GetTablePanelApproxRealRowHeight(i));
		_collapsedItems2Height = _moreControls2RowIndices.Sum(i => mainTablePanel.GetTablePanelApproxRealRowHeight(i));
		hideMoreControls1();
		hideMoreControls2();
		Height -= _collapsedItems1Height;
		Height -= _collapsedItems2Height;

		var itemTemplateNames = new ItemTemplateManager(MainHost.Instance.ScopedTemplateContentReadController)
			.GetItemTemplateNames(_article?.StyleName, false);
		itemTemplateNames.ForEach(name => viewComboBox.Properties.Items.Add(name));
		int removeTableCount = 0;
		// With zero or one template there is nothing to choose, so row 0 (the view label and
		// combo) is hidden and counted.
		if ( viewComboBox.Properties.Items.Count <= 1 )
		{
			int viewRowHeight = mainTablePanel.GetTablePanelApproxRealRowHeight(0);
			mainTablePanel.Rows[ 0 ].Visible = false;
			Height                           -= viewRowHeight;
			++removeTableCount;
		}

		var targetStyle = _article?.GetStyle();
		// Hides rows 1 and 2, the CSS fields and the first expand button in row 2, when the
		// article's style turns them off; with no style they stay.
		if ( targetStyle is not null && !targetStyle.ShowCssInputFields )
		{
			int viewRowHeight = mainTablePanel.GetTablePanelApproxRealRowHeight(1) + mainTablePanel.GetTablePanelApproxRealRowHeight(2);
			mainTablePanel.Rows[ 1 ].Visible = false;
			mainTablePanel.Rows[ 2 ].Visible = false;
			Height                           -= viewRowHeight;
			++removeTableCount;
			// With the view row still shown, the first expand button moves up beside the view
			// combo and the combo loses its bottom margin, now sitting last before the separators.
			if ( removeTableCount < 2 )
			{
				mainTablePanel.SetRow(buttonExpandCollapse1, 0);
				viewComboBox.Margin = new Padding(
					viewComboBox.Margin.Left,
					viewComboBox.Margin.Top,
					viewComboBox.Margin.Right,
					0);
			}
		}

		// Once the view row and both CSS rows are hidden, the first expand button is gone with
		// them: the separator rows 3-5 are dropped as well and row 6 is shown directly; rows 7-12
		// stay behind the second expand button in row 6.
		if ( removeTableCount >= 2 )
		{
			showMoreControls1();
			Height += _collapsedItems1Height;

			int viewRowHeight = mainTablePanel.GetTablePanelApproxRealRowHeight(3) + mainTablePanel.GetTablePanelApproxRealRowHeight(4) + mainTablePanel.GetTablePanelApproxRealRowHeight(5);
			mainTablePanel.Rows[ 3 ].Visible = false;
			mainTablePanel.Rows[ 4 ].Visible = false;
			mainTablePanel.Rows[ 5 ].Visible = false;
			Height                           -= viewRowHeight;
		}
	}

	/// <summary>
	/// Runs when CanDoUpdateUI allows it; the date pickers are editable only in scheduled mode.
	/// Each of the three radio handlers and Load call PerformUpdateUI to refresh this.
	/// </summary>
	public override void DoUpdateUI(UpdateUIInformation information)
	{
		if ( !information.CanDoUpdateUI(UuiController) )
			return;

		base.DoUpdateUI(information);
		activeBeginDateTimePicker.Enabled = activeEndDateTimePicker.Enabled = publishScheduled.Checked;
	}

	/// <summary>
	/// Collapsing subtracts the second group's height only if it was open, because only then was it
	/// counted in Height. Example: groups of 120 and 200 pixels, both open: Height drops by 320.
	/// Expanding opens only the first group; the second keeps its plus image until clicked.
	/// </summary>
	private void toggleExpand1()
	{
		if ( isExpanded1 )
		{
			hideMoreControls1();
			hideMoreControls2();
			Height -= _collapsedItems1Height;
			if ( isExpanded2 )
				Height -= _collapsedItems2Height;

			buttonExpandCollapse1.ImageOptions.SvgImage = ProducerSkinManager.Instance.CurrentSkin.ExternalResources.MainResourcesHolder.MiniPlus;
			buttonExpandCollapse1.Tag                   = _collapsed;
			buttonExpandCollapse2.ImageOptions.SvgImage = ProducerSkinManager.Instance.CurrentSkin.ExternalResources.MainResourcesHolder.MiniPlus;
			buttonExpandCollapse2.Tag                   = _collapsed;
		}
		else
		{
			showMoreControls1();
			Height += _collapsedItems1Height;

			buttonExpandCollapse1.ImageOptions.SvgImage = ProducerSkinManager.Instance.CurrentSkin.ExternalResources.MainResourcesHolder.MiniMinus;
			buttonExpandCollapse1.Tag                   = _expanded;
		}
	}

	private void toggleExpand2()
	{
		if ( isExpanded2 )
		{
			hideMoreControls2();
			Height -= _collapsedItems2Height;

			buttonExpandCollapse2.ImageOptions.SvgImage = ProducerSkinManager.Instance.CurrentSkin.ExternalResources.MainResourcesHolder.MiniPlus;
			buttonExpandCollapse2.Tag                   = _collapsed;
		}
		else
		{
			showMoreControls2();
			Height += _collapsedItems2Height;

			buttonExpandCollapse2.ImageOptions.SvgImage = ProducerSkinManager.Instance.CurrentSkin.ExternalResources.MainResourcesHolder.MiniMinus;
			buttonExpandCollapse2.Tag                   = _expanded;
		}
	}

	/// <summary>
	/// Exceptions are caught here because an async void handler has no caller to pass them to.
	/// </summary>
	private async void ArticleEditForm_Load(object sender, EventArgs e)
	{
		try
		{
			await InitiallyFillLists().ConfigureAwait(true);
			await FillItemToControls().ConfigureAwait(true);

			// Centering comes after InitiallyFillLists has changed Height, so the final size is
			// centered.
			CenterToParent();

			PerformUpdateUI();
		}
		catch ( Exception ex )
		{
			MainHost.Instance.NotifyAboutException(ex);
		}
	}

	private void ArticleEditForm_FormClosing(object sender, FormClosingEventArgs e) { }

	/// <summary>
	/// The OK button's DialogResult is already on the form when Click runs; it is saved and reset
	/// to None so the dialog stays open while the controls are written and the article validated,
	/// and put back only on success. On any failure it remains None, the dialog stays open, and the
	/// error is reported.
	/// </summary>
	private async void buttonOK_Click(object sender, EventArgs e)
	{
		try
		{
			var dialogResult = DialogResult;
			{
				DialogResult = DialogResult.None;
				try
				{
					await FillControlsToItem().ConfigureAwait(true);
					_article?.Validate(true);

					DialogResult = dialogResult;
				}
				catch ( ValidationException )
				{
					DialogResult = DialogResult.None;
					throw;
				}
			}
		}
		catch ( Exception ex )
		{
			MainHost.Instance.NotifyAboutException(ex);
		}
	}

	private void buttonExpandCollapse2_Click(object sender, EventArgs e)
	{
		toggleExpand2();
	}

	private void publishRadio_CheckedChanged(object sender, EventArgs e)
	{
		PerformUpdateUI();
	}

	private void doNotPublishRadio_CheckedChanged(object sender, EventArgs e)
	{
		PerformUpdateUI();
	}

	private void publishScheduled_CheckedChanged(object sender, EventArgs e)
	{
		PerformUpdateUI();
	}

	/// <summary>
	/// Goes through the full OK path first; WantRestore is set only if DialogResult is OK once
	/// PerformClick returns.
	/// </summary>
	private void buttonRestoreAutoSavedVersion_Click(object sender, EventArgs e)
	{
		buttonOK.PerformClick();
		if ( DialogResult == DialogResult.OK )
			WantRestore = true;
	}

	private void buttonExpandCollapse1_Click(object sender, EventArgs e)
	{
		toggleExpand1();
	}
}
