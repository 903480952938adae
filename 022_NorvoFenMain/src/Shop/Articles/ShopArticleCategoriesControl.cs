/*
 * Shows an article's categories as a checkable category list and writes the checked set back to
 * the article. Initialize must run before InitiallyFillLists, which reads the model with a
 * non-null assertion. InitiallyFillLists merges the article's stored categories with an optional
 * preselected one, and gives a new article the first root category when nothing else applies.
 * FillControlsToItem stores the checked categories through the article controller and then
 * validates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shop.Categories;
using NorvoFen.Main.Shop.Helper;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;

namespace NorvoFen.Main.Shop.Articles;

public partial class ShopArticleCategoriesControl : DevExpressXtraUserControlBase
{
    private ShopArticleModel? _model = default!;
    private ShopCategoryModel? _categoryToSelect;
    private MainShopCategoriesReadOnlySelectControl mainShopCategoriesReadOnlySelectControl1;

    public ShopArticleCategoriesControl()
    {
        InitializeComponent();
    }

    /// <summary>
    /// True only when the inner control reports at least one checked category.
    /// </summary>
    public bool CanStore => this.mainShopCategoriesReadOnlySelectControl1.HasCheckedItems;

    public void Initialize(ShopArticleModel model, ShopCategoryModel? categoryToSelect = default)
    {
        ShopCategoryController controllerCategory = new(MainHost.Instance.ShopContext);
        controllerCategory.EnsureAtLeastOneCategory();

        this._model = model;
        this._categoryToSelect = categoryToSelect;
    }

    public override void InitiallyFillLists()
    {
        base.InitiallyFillLists();

        ShopArticleController controllerShopArticel = new(MainHost.Instance.ShopContext);
        var cats = controllerShopArticel.GetCategoriesForArticle(this._model!.Id ?? 0);
        var cats2 = cats?.Select(i => i.Id ?? 0) ?? [];
        // Null ids become 0 and are filtered out next, and Union drops duplicates: stored {3, 5}
        // with preselected 5 gives {3, 5}, and with no preselection {3, 5, 0} becomes {3, 5}.
        var cats3 = cats2.Union(new[] { this._categoryToSelect?.Id ?? 0 });
        List<int> idCatsToCheck = cats3.Where(c => c > 0).ToList();

        if (idCatsToCheck.None())
        {
            // Only an unsaved article (id null or at most 0) gets a default, so a saved article
            // without categories stays with nothing checked.
            if ((this._model.Id ?? 0) <= 0)
            {
                ShopCategoryController controllerCategory = new(MainHost.Instance.ShopContext);
                var category = controllerCategory.GetRootCategories().FirstOrDefault();
                if (category is null)
                {
                    controllerCategory.EnsureAtLeastOneCategory();
                    category = controllerCategory.GetRootCategories().FirstOrDefault();
                }
                if (category is not null)
                {
                    idCatsToCheck.Add(category.Id ?? 0);
                }
            }
        }

        // Filtered again because the fallback category's id may be null, which maps to 0.
        this. mainShopCategoriesReadOnlySelectControl1.Initialize(false, idCatsToCheck.Where(c => c > 0).ToArray());
        this. mainShopCategoriesReadOnlySelectControl1.InitiallyFillLists();
    }

    public override void FillControlsToItem()
    {
        base.FillControlsToItem();

        var cats = new ShopCategoryController(MainHost.Instance.ShopContext)
            .GetCategories(this.mainShopCategoriesReadOnlySelectControl1.GetCheckedGroupIDs());

        ShopArticleController controllerArticle = new(MainHost.Instance.ShopContext);
        // The category update runs inside the ProtectStore callback, and validation runs only
        // after that call returns.
        ShopStoreHelper.ProtectStore(() =>
        {
            controllerArticle.SetCategoriesForArticle(this._model!,
                cats);
        });

        this.ValidateItem();
    }

    private void notifyNeedUpdateUI()
    {
        this.NotifyNeedUpdateUI();
        this.PerformUpdateUI(default);
    }

    /// <summary>
    /// Changes in the inner control are forwarded so the hosting UI can refresh.
    /// </summary>
    private void mainShopCategoriesReadOnlySelectControl1_NeedUpdateUI(object? sender, EventArgs e)
    {
        this.notifyNeedUpdateUI();
    }
}
