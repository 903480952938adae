/*
 * Modal editor for one root style category. It loads the incoming Category into local fields and a
 * list of child copies, and lets the user add, edit or remove children through the child-category
 * modal. On save it closes with a new copy that carries the edits. Edits act on values from
 * ArticleStyleCategoryCloneHelper rather than on Category's own fields. didOkOrCancel marks a
 * close by Save or Cancel, so that closing the popup or disposing the component cancels only when
 * neither has happened.
 */
namespace NorvoFen.Main.PageContent.UI.Articles.Styles.Categories;

using Blazored.Modal;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;

using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Categories;

public sealed partial class ArticleStyleRootCategoryComponent : RalvenorComponentBase, IAsyncDisposable
{
	private readonly List<WebStyleChildCategory> childCategories = [];

	private WebStyleChildCategory? selectedChildCategory;

	private string? uiName;
	private string? internalName;
	private int orderPosition;
	private bool isDefaultCategory;
	private bool isSelectable;

	private const string formId = "ArticleStyleRootCategoryBlazorForm";
	[CascadingParameter] private BlazoredModalInstance BlazoredModal { get; set; } = null!;

	[Parameter] public WebStyleRootCategory Category { get; set; } = new();

	private bool didOkOrCancel;
	/// <summary>
	/// OnParametersSet can run again when the parent re-renders; this flag loads state once so that
	/// a re-render does not wipe edits in progress.
	/// </summary>
	private bool initialized;

	/// <summary>
	/// Both names must hold a non-whitespace character; "  " fails and disables saving.
	/// </summary>
	private bool CanSave => !string.IsNullOrWhiteSpace(uiName) && !string.IsNullOrWhiteSpace(internalName);

	protected override void OnParametersSet()
	{
		base.OnParametersSet();

		if (this.initialized)
			return;

		this.initialized = true;

		var clone = ArticleStyleCategoryCloneHelper.CloneRoot(this.Category);

		this.uiName = clone.UIName;
		this.internalName = clone.InternalName;
		this.orderPosition = clone.OrderPosition;
		this.isDefaultCategory = clone.IsDefaultCategory;
		this.isSelectable = clone.IsSelectable;

		this.childCategories.Clear();
		this.childCategories.AddRange(clone.ChildCategories.Select(ArticleStyleCategoryCloneHelper.CloneChild));

		this.sortChildCategories();
	}

	private async Task NewChildCategoryAsync()
	{
		// The dialog starts from an empty child; a null result or a null Category means the user
		// cancelled.
		var rc = await ArticleStyleChildCategoryComponentHelper.ShowArticleStyleChildCategoryComponent(this.Modal, new WebStyleChildCategory());

		if (rc?.Category == null)
			return;

		var newCategory = ArticleStyleCategoryCloneHelper.CloneChild(rc.Category);

		this.childCategories.Add(newCategory);
		this.selectedChildCategory = newCategory;
		this.sortChildCategories();
	}

	private async Task EditChildCategoryAsync()
	{
		await this.EditChildCategoryAsync(this.selectedChildCategory);
	}

	private async Task EditChildCategoryAsync(WebStyleChildCategory? category)
	{
		if (category == null)
			return;

		var rc = await ArticleStyleChildCategoryComponentHelper.ShowArticleStyleChildCategoryComponent(this.Modal, category);

		if (rc?.Category == null)
			return;

		// The returned values are copied into the existing list entry, so the same object stays in
		// the list and stays selected.
		ArticleStyleCategoryCloneHelper.CopyChild(rc.Category, category);

		this.selectedChildCategory = category;
		this.sortChildCategories();
	}

	private void DeleteChildCategory()
	{
		if (this.selectedChildCategory == null)
			return;

		this.childCategories.Remove(this.selectedChildCategory);
		this.selectedChildCategory = null;
	}

	private async Task SaveAsync()
	{
		if (!this.CanSave)
			return;

		// Starting from a copy of Category keeps any fields this form does not edit; names are
		// trimmed, so " Main " is saved as "Main".
		var rc = ArticleStyleCategoryCloneHelper.CloneRoot(this.Category);

		rc.UIName = this.uiName?.Trim();
		rc.InternalName = this.internalName?.Trim();
		rc.OrderPosition = this.orderPosition;
		rc.IsDefaultCategory = this.isDefaultCategory;
		rc.IsSelectable = this.isSelectable;

		// The children are rebuilt in sorted order, each as a fresh copy detached from the
		// editor's list.
		rc.ChildCategories.Clear();
		this.sortChildCategories();

		foreach (var childCategory in this.childCategories)
			rc.ChildCategories.Add(ArticleStyleCategoryCloneHelper.CloneChild(childCategory));

		// This is set before closing so that OnPopupClosed and DisposeAsync, which may run as the
		// modal closes, do not cancel a second time.
		this.didOkOrCancel = true;

		await this.BlazoredModal.CloseAsync(Blazored.Modal.Services.ModalResult.Ok(new ArticleStyleRootCategoryComponentResult
		{
			Category = rc
		}));
	}

	private void sortChildCategories()
	{
		// List.Sort without a comparer uses WebStyleChildCategory's default comparison, so that
		// type defines the order shown.
		this.childCategories.Sort();
	}

	private string GetChildCategoryButtonCssClass(WebStyleChildCategory childCategory)
	{
		return childCategory == this.selectedChildCategory
			? "list-group-item list-group-item-action active d-flex justify-content-between align-items-center"
			: "list-group-item list-group-item-action d-flex justify-content-between align-items-center";
	}

	private static string GetChildCategoryText(WebStyleChildCategory childCategory)
	{
		var text = childCategory.UIName ?? string.Empty;

		// A default child is marked with a trailing " +", so "Header" shows as "Header +".
		if (childCategory.IsDefaultChildCategory)
			return text + " +";

		return text;
	}

	private async Task CancelAsync()
	{
		this.didOkOrCancel = true;
		await this.BlazoredModal.SafeCancelAsync();
	}

	/// <summary>
	/// Handles a close that went through neither Save nor Cancel by cancelling once.
	/// </summary>
	private async Task OnPopupClosed()
	{
		if (!this.didOkOrCancel)
			await this.CancelAsync();
	}

	public async ValueTask DisposeAsync()
	{
		if (!this.didOkOrCancel)
			await this.CancelAsync();
	}
}
