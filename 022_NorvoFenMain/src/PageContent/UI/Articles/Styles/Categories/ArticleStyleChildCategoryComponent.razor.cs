/*
 * Backs a modal dialog that edits one child style category. It loads the incoming Category into
 * local fields and never writes to that object. Save closes the modal with a newly built category.
 * Cancel, closing the popup and disposal all end in a single cancel, guarded by didOkOrCancel.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Categories;

namespace NorvoFen.Main.PageContent.UI.Articles.Styles.Categories;

public sealed partial class ArticleStyleChildCategoryComponent : RalvenorComponentBase, IAsyncDisposable
{
	private string? uiName;
	private string? internalName;
	private int orderPosition;
	private bool isDefaultChildCategory;
	/// <summary>
	/// Set once the modal has been closed with OK or Cancel, so the close and dispose paths do not
	/// cancel a second time.
	/// </summary>
	private bool didOkOrCancel;
	private bool initialized;
	private const string formId = "ArticleStyleChildCategoryBlazorForm";

	[CascadingParameter]
	private BlazoredModalInstance BlazoredModal { get; set; } = default!;

	/// <summary>
	/// Both names must contain non-whitespace text before SaveAsync does anything.
	/// </summary>
	private bool CanSave => !string.IsNullOrWhiteSpace(uiName) && !string.IsNullOrWhiteSpace(internalName);

	[Parameter]
	public WebStyleChildCategory Category { get; set; } = new();

	protected override void OnParametersSet()
	{
		base.OnParametersSet();
		// The fields are loaded only on the first parameter set, so a later re-render by the
		// parent cannot overwrite the user's unsaved edits.
		if (initialized)
		{
			return;
		}

		initialized = true;
		// The values are read through a clone, which keeps the form state apart from the caller's
		// Category.
		WebStyleChildCategory source = ArticleStyleCategoryCloneHelper.CloneChild(Category);
		uiName = source.UIName;
		internalName = source.InternalName;
		orderPosition = source.OrderPosition;
		isDefaultChildCategory = source.IsDefaultChildCategory;
	}

	private async Task SaveAsync()
	{
		if (!CanSave)
		{
			return;
		}

		didOkOrCancel = true;
		// The result holds a new category with trimmed names, for example "  Main " becomes
		// "Main". The category passed in is left unchanged.
		await BlazoredModal.CloseAsync(ModalResult.Ok(new ArticleStyleChildCategoryComponentResult()
		{
			Category = new WebStyleChildCategory()
			{
				UIName = uiName?.Trim(),
				InternalName = internalName?.Trim(),
				OrderPosition = orderPosition,
				IsDefaultChildCategory = isDefaultChildCategory
			}
		}));
	}

	private async Task CancelAsync()
	{
		didOkOrCancel = true;
		await BlazoredModal.SafeCancelAsync();
	}

	private async Task OnPopupClosed()
	{
		if (!didOkOrCancel)
		{
			await CancelAsync();
		}
	}

	/// <summary>
	/// If the component is disposed while the modal is still open, it is cancelled so the caller's
	/// awaited result still completes.
	/// </summary>
	public async ValueTask DisposeAsync()
	{
		if (!didOkOrCancel)
		{
			await CancelAsync();
		}
	}
}
