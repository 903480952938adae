/*
 * Builds the display view model for one recycler entry. It copies the model's fields and adds two
 * strings: a relative age formatted from CreatedAt and a readable type name taken from the enum
 * value's description.
 */
using Zeta.VoyagerLibrary.Core.Tools.Text;
using NorvoFen.Main.Recycler.ViewModels;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Models;

namespace NorvoFen.Main.Recycler.ViewControllers;

public static class RecyclerViewModelHelper
{
    public static RecyclerDeletedItemViewModel GetViewModel(
        RecyclerDeletedItemModel model)
    {
        // The model itself is stored too, so the full entry stays reachable from the view model
        // after it is built.
        var ret = new RecyclerDeletedItemViewModel
        {
            Model = model,
            ID = model.ID,
            ChildElementCount = model.ChildElementCount,
            CreatedAt = model.CreatedAt,
            CreatedAgo = FormattingHelperLanguageAware.FormatAgo(model.CreatedAt, true),
            Type = model.Type,
            ReadableType = StringHelper.GetEnumDescription(model.Type, true),
            UserReadableName = model.UserReadableName,
            Context = model.Context,
            Hierarchy = model.Hierarchy
        };

        return ret;
    }
}
