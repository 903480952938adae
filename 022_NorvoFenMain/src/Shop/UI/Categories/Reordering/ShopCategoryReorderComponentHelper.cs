/*
 * Opens the category reorder dialog as a Blazored modal with a custom layout for one category id,
 * and reduces its outcome to a single boolean. The private method passes the id as a component
 * parameter and runs the show-and-await inside ModalRefCountGuard.GuardCallAsync. The public
 * method returns true only when the dialog was confirmed and its result data reports a
 * modification.
 */
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;
using Blazored.Modal;
using Blazored.Modal.Services;

namespace NorvoFen.Main.Shop.UI.Categories.Reordering;

public static class ShopCategoryReorderComponentHelper
{
    public static async Task<bool> ShowShopCategoryReorderComponentIntelli(this IModalService modal, int selectedCategoryId)
    {
	    var modalResult = await modal.ShowShopCategoryReorderComponent(selectedCategoryId );
	    var confirmed = modalResult.Confirmed;

	    var result = modalResult.GetData<ShopCategoryReorderComponentResult>();
	    
	    // Missing result data counts as unmodified, so a confirmed dialog that changed nothing
	    // still yields false.
	    return confirmed && (result?.WasModified ?? false);
    }
    
    private static async Task<ModalResult> ShowShopCategoryReorderComponent(this IModalService modal, int selectedCategoryId)
    {
	    var modalResult = await ModalRefCountGuard.GuardCallAsync(async () =>
	    {
		    var options = new ModalOptions
		    {
			    UseCustomLayout = true
		    };

		    ModalParameters parameters = new ModalParameters
		    {
		    };

		    // Using nameof ties the parameter key to the component's SelectedCategoryId property,
		    // so renaming the property keeps the binding intact.
		    parameters.Add(nameof(ShopCategoryReorderComponent.SelectedCategoryId), selectedCategoryId);
		    
		    var result = modal.Show<ShopCategoryReorderComponent>(string.Empty, parameters, options);

		    var modalResult = await result.Result;
		    return modalResult;
	    });
	    return modalResult;
    }
}
