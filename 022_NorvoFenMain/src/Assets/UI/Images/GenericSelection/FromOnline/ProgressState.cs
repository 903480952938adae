/*
 * Steps of fetching online image categories, searching and downloading images, each with an
 * in-progress and a finished value, plus Error and Idle.
 */
namespace NorvoFen.Main.Assets.UI.Images.GenericSelection.FromOnline;

public enum ProgressState
{
	Initial,
	FetchingCategories,
	CategoriesFetched,
	GettingImageInfosOfCategory,
	ImageInfosOfCategoryGot,
	GettingImagesOfCategory,
	ImagesOfCategoryGot,
	GettingImagesOfSearch,
	ImagesOfSearchGot,
	Searching,
	Searched,
	DownloadingFullImage,
	FullImageDownloaded,
	Error,
	Idle
}
