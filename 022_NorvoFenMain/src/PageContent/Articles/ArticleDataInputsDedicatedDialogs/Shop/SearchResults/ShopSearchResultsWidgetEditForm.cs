/*
 * Edits a shop search-results article. The headline and item template are loaded from the article
 * into the controls, and written back from the controls into the article. Load connects an
 * advanced-settings controller, which then works through the IAdvancedArticleSettingsHolder
 * members: it collapses or expands an extra settings row, resizes the form to match, and opens the
 * advanced dialog. The amount the form shrinks and grows, _collapsedItemsHeight, is measured on
 * the initial collapse and reduced once by the layout gap on the first expand.
 */
using System.Windows.Forms;
using System.ComponentModel;
using MoreLinq;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;
using NorvoFen.Main.PageContent.Articles.Core;
using NorvoFen.Main.PageContent.Articles.Helper;
using NorvoFen.Main.PageContent.Symlink;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.Shop.SearchResults;

public partial class ShopSearchResultsWidgetEditForm : ShopArticleEditFormBase, IAdvancedArticleSettingsHolder
{
    /// <summary>
    /// Created only at runtime, so it stays null in design mode; Load therefore connects it with a
    /// null-conditional call.
    /// </summary>
    readonly InlineAdvancedArticleSettingsController _advancedArticleSettingsController;
    /// <summary>
    /// Rows of mainTablePanel that are hidden while collapsed; row 3 holds
    /// advancedArticleSettingsControl.
    /// </summary>
    private readonly int[] _moreControlsRowIndices = [3];
    /// <summary>
    /// Makes a nested Expand or Collapse call return at once while one is already running.
    /// </summary>
    private bool _isDuringExpandOrCollapse;
    /// <summary>
    /// Pixels taken off Height on collapse and added back on expand; both use this same value so
    /// repeated toggling keeps the size balanced.
    /// </summary>
    private int _collapsedItemsHeight;
    /// <summary>
    /// Limits the gap correction in Expand to the first expand only.
    /// </summary>
    private bool _didEverUseGap;

    public ShopSearchResultsWidgetEditForm()
    {
        InitializeComponent();

        // In the designer, the grid setting and the settings controller are skipped.
        if (!DesignModeHelper.IsDesignMode)
        {
            mainTablePanel.ShowGrid = FieldCreationImplTablePanel.ConfigShowGridTyped();
            _advancedArticleSettingsController = new();
        }
    }

    protected override bool CanChangeDialogSizeByCode => false;

    protected internal override bool CanSaveRestoreWindowInformation => false;

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override WebArticle Article
    {
        protected get => base.Article;

        // Ignored in design mode, so the designer never assigns an article.
        set
        {
            if (!DesignModeHelper.IsDesignMode)
            {
                base.Article = value;
            }
        }
    }

    WebArticle IAdvancedArticleSettingsHolder.Article => Article;
    ExtendedControls.Core.Skinning.CustomButton.FooterCheck.MyFormFooterCheckButton IAdvancedArticleSettingsHolder.ButtonShowHideMore => this.buttonOptions;
    ArticleEditFormBase IAdvancedArticleSettingsHolder.Form => this;
    RuntimeBusinessLogic.Layouts.Templates.Files.PageTemplateAreaInfo IAdvancedArticleSettingsHolder.AreaInfo => AreaInfo;
    ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit IAdvancedArticleSettingsHolder.RssCheckEdit => this.advancedArticleSettingsControl.RssCheckEdit;
    ExtendedControls.Core.Skinning.CustomHyperLinkEdit.MyHyperLinkEdit IAdvancedArticleSettingsHolder.MoreLinkEdit => this.advancedArticleSettingsControl.MoreLinkEdit;

    private void hideMoreControls()
    {
        this._moreControlsRowIndices.ForEach(i => this.mainTablePanel.Rows[i].Visible = false);
    }

    private void showMoreControls()
    {
        this._moreControlsRowIndices.ForEach(i => this.mainTablePanel.Rows[i].Visible = true);
    }

    void IAdvancedArticleSettingsHolder.InitiallyCollapse(bool hasRssCheckEdit)
    {
        // Measured while the rows are still visible, then removed from Height in one step.
        // Example: a 29 px row plus a 33 px symlink box shrinks the form by 62.
        _collapsedItemsHeight = _moreControlsRowIndices
            .Sum(i => mainTablePanel.GetTablePanelApproxRealRowHeight(i));

        // DidAdjustHeight makes sure the symlink box height is added only once.
        if (this.symlinkInfoControl1.IsInitialized && this.symlinkInfoControl1.WantHide && !this.symlinkInfoControl1.DidAdjustHeight)
        {
            this.symlinkInfoControl1.DidAdjustHeight = true;
            _collapsedItemsHeight += this.symlinkInfoControl1.Height;
        }

        if (!hasRssCheckEdit)
        {
            this.advancedArticleSettingsControl.HideRssCheckEdit();
        }
        this.hideMoreControls();
        this.Height -= _collapsedItemsHeight;
    }

    void IAdvancedArticleSettingsHolder.Expand()
    {
        if (this._isDuringExpandOrCollapse)
        {
            return;
        }
        this._isDuringExpandOrCollapse = true;

        this.showMoreControls();
        this.Height += _collapsedItemsHeight;

        // GetGap measures the spare space left below the last control after the first expand.
        // Taking it off Height and off _collapsedItemsHeight keeps later cycles symmetric.
        // Example: 29 collapsed and a gap of 5 leave a 24 px step.
        if (!_didEverUseGap)
        {
            int gap = GetGap();
            Height -= gap;
            _collapsedItemsHeight -= gap;

            _didEverUseGap = true;
        }

        this._isDuringExpandOrCollapse = false;
    }

    void IAdvancedArticleSettingsHolder.Collapse()
    {
        if (this._isDuringExpandOrCollapse)
        {
            return;
        }
        this._isDuringExpandOrCollapse = true;

        this.hideMoreControls();
        this.Height -= _collapsedItemsHeight;

        this._isDuringExpandOrCollapse = false;
    }

    Task<DialogResult> IAdvancedArticleSettingsHolder.ShowMoreDialog()
    {
        // Copies the current template choice into the article first, so the advanced dialog starts
        // from it; after OK the value is read back in case it changed there.
        if (this.Article != null)
        {
            this.Article.ItemTemplateName = (string)this.itemTemplateControl.ControlValue;
        }
        using (var editForm = new ArticleEditFormAdvanced())
        {
            editForm.Initialize(this.Article);

            if (editForm.ShowDialog(this) == DialogResult.OK)
            {
                base.PerformUpdateUI();

                this.itemTemplateControl.ControlValue = this.Article?.ItemTemplateName;

                // ShowDialog is modal and synchronous, so the result is wrapped in a completed
                // task.
                return Task.FromResult(DialogResult.OK);
            }

            return Task.FromResult(DialogResult.Cancel);
        }
    }

    protected override async Task FillItemToControls()
    {
        await base.FillItemToControls();

        this.headlineControl.SetInformation(this.Article?.HeadlineInformation);
        this.itemTemplateControl.ControlValue = this.Article?.ItemTemplateName;

    }

    protected override async Task FillControlsToItem()
    {
        await base.FillControlsToItem();

        if (this.Article != null)
        {
            this.Article.HeadlineInformation = this.headlineControl.GetInformation();
        }

        if (this.Article != null)
        {
            this.Article.ItemTemplateName = (string)this.itemTemplateControl.ControlValue;
        }
    }

    protected override async Task InitiallyFillLists()
    {
        await base.InitiallyFillLists();

        // Uses the style's UI name as the title, or empty when there is no article or style.
        this.Text = this.Article?.GetStyle()?.UINameIntelligent ?? string.Empty;

        this.itemTemplateControl.Initialize(this.Article);
    }

    private async void buttonOK_Click(object sender, EventArgs e)
    {
        try
        {
            // Keeps the result the OK button set, then resets it to None so the form stays open
            // while the async handling runs; the saved value is handed on.
            var res = DialogResult;
            DialogResult = DialogResult.None;

            await DoHandleButtonOKClick(res);
        }
        catch (Exception ex)
        {
            // In an async void handler an escaping exception would not reach the caller, so it is
            // reported here.
            MainHost.Instance.NotifyAboutException(ex);
        }
    }

    private void ShopSearchResultsWidgetEditForm_Load(object sender, EventArgs e)
    {
        _advancedArticleSettingsController?.Connect(this);

        base.PerformUpdateUI();

        if (this.headlineControl.Visible)
        {
            this.headlineControl.Focus();
            // Puts the caret after any existing headline text.
            this.headlineControl.Select(this.headlineControl.Text.Length, 0);
        }
    }

    /// <summary>
    /// Returns, in screen pixels, the space between the panel's inner bottom (DPI-scaled bottom
    /// padding removed) and the bottom of the lowest control plus 2 scaled pixels, or 0 if there is
    /// no control. Example: bottom 400, padding 10, content bottom 380 gives 390 − 382 = 8.
    /// </summary>
    public int GetGap()
    {
        int tablePanelBottom = this.mainTablePanel.RectangleToScreen(this.mainTablePanel.ClientRectangle).Bottom;
        tablePanelBottom -= HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, this.mainTablePanel.Padding.Bottom);

        var bottommostControl = this.mainTablePanel.GetBottommostControl();
        if (bottommostControl == null)
        {
            return 0;
        }

        int latestContentBottom = bottommostControl.RectangleToScreen(bottommostControl.ClientRectangle).Bottom;
        latestContentBottom += HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, 2);

        int gap = tablePanelBottom - latestContentBottom;

        return gap;
    }
}
