/*
 * Names the progress steps of online image selection; most come in pairs of an ongoing step and
 * its finished counterpart.
 */
namespace NorvoFen.Main.Assets.Images.GenericSelection.FromOnlineStateMachine {

	public enum ProgressState {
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

}
