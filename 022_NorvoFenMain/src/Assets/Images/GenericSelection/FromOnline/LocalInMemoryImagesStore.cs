/*
 * Holds the selected category, the fetched category list and the fetched image definitions for the
 * online image library, all nullable until assigned.
 */
using NorvoFen.Main.Assets.Images.GenericSelection.FromOnline;

namespace NorvoFen.Main.Assets.Images.GenericSelection.FromOnline;

internal sealed class LocalInMemoryImagesStore
{
    public ServiceReferenceOnlineImageLibrary.OnlineImageLibraryCategory? CurrentlySelectedCategory { get; set; }
    public ServiceReferenceOnlineImageLibrary.OnlineImageLibraryCategoriesResult? CurrentCategoriesInfo { get; set; }
    public ServiceReferenceOnlineImageLibrary.OnlineImageLibraryImageDefinitionsResult? CurrentImageDefinitions { get; set; }
}
