/*
 * Edits one image-album article in a resizable popup, with the album's images shown as tiles. On
 * the first parameter pass it copies the article's values and its style's option lists into
 * private fields, and it finds the album the article refers to. From then on every edit works on
 * those fields. The gallery actions reorder, import, delete and edit image assets straight away,
 * and each reloads the photo list afterwards. The fields are written back into the article both
 * when validation runs and on OK, and then the article is stored. Cancelling or closing the dialog
 * deletes an album that was created here for a new article.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Data.Caching;
using NorvoFen.Main.Assets.UI.Images.Edit;
using NorvoFen.Main.Assets.UI.Images.GenericSelection.Models;
using NorvoFen.Main.Assets.UI.Images.Main;
using NorvoFen.Main.Assets.UI.Images.Main.BusinessLogic;
using NorvoFen.Main.Assets.UI.Images.Main.Models;
using NorvoFen.Main.Assets.UI.Images.Other;
using NorvoFen.Main.Assets.UI.Images.TileGallery;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.Headline;
using NorvoFen.Main.PageContent.UI.Articles.Core;
using NorvoFen.Main.PageContent.UI.Articles.Core.AdvancedArticleSettingsEditing;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputsDedicatedDialogs.Base;
using NorvoFen.Main.PageContent.UI.Symlink;
using NorvoFen.Main.Properties;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Modals;
using NorvoFen.Main.UI.Shared;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Reading;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using CurrieTechnologies.Razor.SweetAlert2;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputsDedicatedDialogs.ImageAlbum;

public sealed class ArticleEditImageAlbumComponent : ArticleEditComponentBase<ArticleEditImageAlbumComponentModel, ArticleEditImageAlbumComponentResult>
{
	private const string DefaultTitle = "Bilderalbum";
	/// <summary>
	/// Key under which the Details toggle is saved with PersistanceHelper; initializeFromArticle
	/// reads it back, so the choice carries over to the next time the dialog opens.
	/// </summary>
	private const string ShowDetailsPersistenceKey = "imageAlbum.ShowDetails";
	private const string formId = "ArticleEditImageAlbumForm";

	/// <summary>
	/// Guards the one-time copy of article values into fields, so later parameter passes do not
	/// overwrite edits the user has made.
	/// </summary>
	private bool didInitializeLocalState;
	/// <summary>
	/// True while the selected album was created in this dialog for an article that is still new.
	/// Cancel or close then deletes the album; a successful OK clears the flag so the album is
	/// kept.
	/// </summary>
	private bool createdAlbumForNewArticle;
	/// <summary>
	/// Set for the whole album-creation dialog. It feeds isBusy and stops EnsureAlbumAsync from
	/// running twice at once.
	/// </summary>
	private bool isEnsuringAlbum;
	private ShellInlineProgressState inlineProgress = null!;

	/// <summary>
	/// The lists are readonly and are cleared and refilled in place, so the instances handed to the
	/// gallery and the combo boxes stay the same across reloads.
	/// </summary>
	private readonly List<TileItem> photos = new();
	private readonly List<OptionItem> previewTitlePositionOptions = new();
	private readonly List<OptionItem> previewMouseOverOptions = new();
	private readonly List<OptionItem> largeImageTitlePositionOptions = new();
	private readonly List<OptionItem> zoomOptions = new();
	private readonly List<OptionItem> transitionOptions = new();
	private readonly List<OptionItem> slideShowTemplateOptions = new();

	/// <summary>
	/// Always replaced by a new set rather than changed in place. reloadPhotos and
	/// OnSelectedIdsChanged each build a fresh instance.
	/// </summary>
	private HashSet<int> selectedImageIds = new();
	private ItemTemplateName[] itemTemplateNames = Array.Empty<ItemTemplateName>();
	private HeadlineInformation headlineInformation = new();

	private bool showOptions;
	private bool showDetails;
	private bool isPreviewSettingsDropDownOpen;
	private bool isLargeImagesDropDownOpen;
	/// <summary>
	/// Sanitized prefix and thumbnail size as they were at load time. HidePopupOK compares against
	/// these to decide whether to rename images and whether to drop cached thumbnails.
	/// </summary>
	private string? initialPrefix;
	private int initialThumbWidth;
	private int initialThumbHeight;
	private string? titleBase;
	/// <summary>
	/// Filled by the reference capture in BuildRenderTree. It stays null until the first render.
	/// </summary>
	private DxContextMenu? contextMenuImageAlbum;

	/// <summary>
	/// Local copies of the article's album settings. The controls bind to them, and
	/// applyLocalStateToArticle writes each one back under the key it was read from.
	/// </summary>
	private WebAssetCategory? selectedAlbum;
	private string? prefix;
	private bool enableSlideShow;
	private string? itemTemplateName;
	private string? previewThumbTitlePosition;
	private string? previewMouseOver;
	private int thumbWidth;
	private int thumbHeight;
	private int thumbMargin;
	private int imagesPerPage;
	private string? largeImageTitlePosition;
	private string? zoom;
	private string? transition;
	private string? slideShowTemplate;
	private int slideShowInterval;

	private string title => getTitle();

	internal const string PreviewSettingsButtonId = "ArticleEditImageAlbumPreviewSettingsButton";
	internal const string LargeImagesButtonId = "ArticleEditImageAlbumLargeImagesButton";
	private string PreviewSettingsButtonText => enableSlideShow ? "Slideshow" : "Vorschaubilder";
	private string LargeImagesButtonText => "Große Bilder";
	private string PreviewSettingsTargetSelector => "#ArticleEditImageAlbumPreviewSettingsButton";
	private string LargeImagesTargetSelector => "#ArticleEditImageAlbumLargeImagesButton";

	/// <summary>
	/// Busy while an album is being created or an inline progress action runs. The footer buttons,
	/// the popup close button and the OK and Cancel handlers all check this flag.
	/// </summary>
	private bool isBusy => isEnsuringAlbum || inlineProgress?.IsRunning == true;
	private bool CanDeleteImages => !isBusy && selectedImageIds.Count > 0;
	/// <summary>
	/// Editing properties and opening image management both need exactly one selected tile, while
	/// deleting works on one or more.
	/// </summary>
	private bool CanEditProperties => !isBusy && selectedImageIds.Count == 1;
	private bool CanOpenImageManagement => !isBusy && selectedImageIds.Count == 1;

	/// <summary>
	/// Read only once, during the first parameter pass, into createdAlbumForNewArticle. After that
	/// the component keeps its own copy of the flag.
	/// </summary>
	[Parameter] public bool CreatedAlbumForNewArticle { get; set; }

	[Inject] private MainFormContext Context { get; set; } = null!;

	protected override ArticleEditImageAlbumComponentModel Model { get; } = new();
	protected override ArticleEditImageAlbumComponentResult Results { get; } = new();

	/// <summary>
	/// The progress state re-renders through InvokeAsync, so its updates reach the renderer's
	/// dispatcher even when they come from outside a UI event.
	/// </summary>
	protected override void OnInitialized()
	{
		base.OnInitialized();

		inlineProgress = new ShellInlineProgressState(() => InvokeAsync(StateHasChanged));
	}

	/// <summary>
	/// Model.Article and Model.ContextInformation are refreshed on every pass, but the local state
	/// and the EditContext are built only on the first one.
	/// </summary>
	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();

		Model.Article = Article;
		Model.ContextInformation = ContextInformation;

		if (!didInitializeLocalState)
		{
			didInitializeLocalState = true;
			createdAlbumForNewArticle = CreatedAlbumForNewArticle;
			initializeFromArticle();
		}

		// The EditContext is created once over Model. Validation requests go to
		// HandleValidationRequested, which fills MessageStore and also copies the local fields
		// into the article.
		if (EditContext == null)
		{
			EditContext = new EditContext(Model);
			EditContext.OnValidationRequested += HandleValidationRequested;
			MessageStore = new ValidationMessageStore(EditContext);
			AttachValidationStateTracking(EditContext);
		}
	}

	/// <summary>
	/// Reads every setting the dialog edits from the article's value dictionary, passing the style
	/// along for the style-backed keys. If the article or its style is missing, it returns early,
	/// so all fields keep their defaults and the gallery stays empty.
	/// </summary>
	private void initializeFromArticle()
	{
		WebArticle? article = Model.Article;
		WebArticleStyle? style = getStyle();

		if (article == null || style == null)
		{
			return;
		}

		// Title fallback chain: the style's UINameIntelligent, then its WidgetName, then
		// DefaultTitle. Blank or whitespace-only names are skipped.
		titleBase = !string.IsNullOrWhiteSpace(style.UINameIntelligent)
			? style.UINameIntelligent
			: !string.IsNullOrWhiteSpace(style.WidgetName)
				? style.WidgetName
				: DefaultTitle;

		// Loaded before the values below so that every combo box has its option list ready by the
		// time the dialog shows the stored selections.
		loadOptions(style);

		headlineInformation = new HeadlineInformation
		{
			Text = article.Name,
			Align = article.Values.GetValueOrDefault("headline_align", style),
			Level = article.Values.GetValueOrDefault("headline_level", style),
			Color = article.Values.GetValueOrDefault("headline_color", style),
		};

		// The prefix is read without the style and becomes an empty string when absent. Slideshow
		// is read the same way and converted to a bool.
		prefix = article.Values.GetValueOrDefault("prefix") ?? string.Empty;
		enableSlideShow = ConvertHelper.ToBoolean(article.Values.GetValueOrDefault("slideshow"));
		itemTemplateName = article.ItemTemplateName;
		previewThumbTitlePosition = article.Values.GetValueOrDefault("thumbtitleposition", style);
		previewMouseOver = article.Values.GetValueOrDefault("effect", style);
		thumbWidth = ConvertHelper.ToInt32(article.Values.GetValueOrDefault("width", style));
		thumbHeight = ConvertHelper.ToInt32(article.Values.GetValueOrDefault("height", style));
		thumbMargin = ConvertHelper.ToInt32(article.Values.GetValueOrDefault("margin", style));
		imagesPerPage = ConvertHelper.ToInt32(article.Values.GetValueOrDefault("imagesPerPage", style));
		largeImageTitlePosition = article.Values.GetValueOrDefault("titleposition", style);
		zoom = article.Values.GetValueOrDefault("zoom", style);
		transition = article.Values.GetValueOrDefault("transition", style);
		slideShowTemplate = article.Values.GetValueOrDefault("slideshowtemplate", style);
		slideShowInterval = ConvertHelper.ToInt32(article.Values.GetValueOrDefault("slideshowinterval", style));

		// The sanitized form is kept as the baseline so that HidePopupOK compares like with like.
		// For example, a stored "foo" and a typed "foo " both sanitize to "foo", so no rename
		// happens.
		initialPrefix = sanitizePrefix(prefix);
		initialThumbWidth = thumbWidth;
		initialThumbHeight = thumbHeight;
		showOptions = false;
		showDetails = ConvertHelper.ToBoolean(PersistanceHelper.RestoreValue(ShowDetailsPersistenceKey));

		// The stored album reference is looked up by ID or object ID in the article's project. A
		// blank value or a failed lookup leaves selectedAlbum null, and validation then asks the
		// user to pick an album.
		string? albumID = ConvertHelper.ToString(article.Values.GetValue("album", null));
		selectedAlbum = String.IsNullOrWhiteSpace(albumID) ? null : article.WebProject?.AssetManager.GetAssetCategoryByIDOrObjectID(albumID);

		// The first load passes no preferred id, so reloadPhotos selects the first image if the
		// album has any.
		reloadPhotos();
	}

	/// <summary>
	/// Fills the item-template names for the article's style, then the six option lists from the
	/// style's default lists.
	/// </summary>
	private void loadOptions(WebArticleStyle style)
	{
		itemTemplateNames = new ItemTemplateManager(MainHost.Instance.ScopedTemplateContentReadController).GetItemTemplateNames(style.Name, false);

		fillOptionList(previewTitlePositionOptions, style.GetDefaultList("_thumbtitleposition_values"));
		fillOptionList(previewMouseOverOptions, style.GetDefaultList("_effect_values"));
		fillOptionList(largeImageTitlePositionOptions, style.GetDefaultList("_titleposition_values"));
		fillOptionList(zoomOptions, style.GetDefaultList("_zoom_values"));
		fillOptionList(transitionOptions, style.GetDefaultList("_transition_values"));
		fillOptionList(slideShowTemplateOptions, style.GetDefaultList("_slideshowtemplate_values"));
	}

	/// <summary>
	/// Copies each (name, value) tuple into an OptionItem. A null name becomes an empty string
	/// because Name is required and non-nullable, while a null value is kept as it is.
	/// </summary>
	private static void fillOptionList(List<OptionItem> target, IEnumerable<Tuple<string, string>> values)
	{
		target.Clear();

		foreach (Tuple<string, string> tuple in values)
		{
			target.Add(new OptionItem
			{
				Name = tuple.Item1 ?? string.Empty,
				Value = tuple.Item2,
			});
		}
	}

	/// <summary>
	/// Casts the article's style to WebArticleStyle. With no article the result is null, and
	/// initializeFromArticle then does nothing.
	/// </summary>
	private WebArticleStyle? getStyle() => (WebArticleStyle?)Model.Article?.ArticleStyle;

	/// <summary>
	/// Counts as new only when an article exists and reports IsEmpty. With no article it is false.
	/// </summary>
	private bool isNewArticle() => Model.Article?.IsEmpty ?? false;

	/// <summary>
	/// Runs the quick album import once, but only when no album is selected yet. A null result
	/// means nothing was created, and the method leaves all state unchanged apart from clearing the
	/// busy flag.
	/// </summary>
	private async Task EnsureAlbumAsync()
	{
		if (isEnsuringAlbum || selectedAlbum != null)
		{
			return;
		}

		// The flag is set and a render is requested before the await, so the buttons are disabled
		// while the import dialog is open.
		isEnsuringAlbum = true;
		await InvokeAsync(StateHasChanged);

		try
		{
			WebAssetCategory? album = await AssetManagementImagesComponentUiHelper.QuickImportAlbum(Modal, false, RunLocalProgressAsync);

			if (album == null)
			{
				return;
			}

			selectedAlbum = album;
			// Only an album created for a new article is marked for cleanup. On an existing
			// article the new album is kept even if the edit is cancelled.
			createdAlbumForNewArticle = isNewArticle();

			// The album's name becomes the headline only when the headline is still blank, so text
			// the user already typed is kept.
			if (string.IsNullOrWhiteSpace(headlineInformation.Text))
			{
				headlineInformation = headlineInformation.CloneSetText(album.UINameIntelligent);
			}

			reloadPhotos();
		}
		finally
		{
			// Runs even when the import returns null or throws, so the dialog never stays stuck in
			// the busy state.
			isEnsuringAlbum = false;
			await InvokeAsync(StateHasChanged);
		}
	}

	/// <summary>
	/// Rebuilds the tiles from the album's image assets, sorted by OrderPosition and then by name
	/// without case. It then repairs the selection. A preferred id wins if present; otherwise
	/// surviving previous ids are kept; otherwise the first tile is chosen. Example with tiles 5, 7
	/// and 9: preferred 9 gives {9}, previous {7, 11} gives {7}, and previous {11} gives {5}.
	/// </summary>
	private void reloadPhotos(int? selectedImageId = null)
	{
		photos.Clear();

		// With no album or no images the selection is emptied too, so CanDelete, CanEditProperties
		// and CanOpenImageManagement all turn false.
		if (selectedAlbum == null)
		{
			selectedImageIds = new HashSet<int>();
			return;
		}

		List<WebImageAsset> images = MainHost.Instance.Project.AssetManager.GetImageAssetsByCategoryID(selectedAlbum.ID)
			.OrderBy(static a => a.OrderPosition)
			.ThenBy(static a => a.Name, StringComparer.CurrentCultureIgnoreCase)
			.ToList();

		// Each asset is turned into a tile through two Transform steps. The resulting tile Ids are
		// compared with asset IDs throughout this class.
		photos.AddRange(images.Select(static a => a.Transform(true).Transform()));

		if (photos.Count <= 0)
		{
			selectedImageIds = new HashSet<int>();
			return;
		}

		if (selectedImageId != null && photos.Any(p => p.Id == selectedImageId.Value))
		{
			selectedImageIds = new HashSet<int> { selectedImageId.Value };
			return;
		}

		if (selectedImageIds.Count > 0)
		{
			selectedImageIds = new HashSet<int>(photos.Where(p => selectedImageIds.Contains(p.Id)).Select(p => p.Id));

			if (selectedImageIds.Count <= 0)
			{
				selectedImageIds = new HashSet<int> { photos[0].Id };
			}
		}
		else
		{
			selectedImageIds = new HashSet<int> { photos[0].Id };
		}
	}

	/// <summary>
	/// Keeps a private copy, so the component's selection does not share an instance with the
	/// gallery's set.
	/// </summary>
	private async Task OnSelectedIdsChanged(HashSet<int> ids)
	{
		selectedImageIds = new HashSet<int>(ids);
		await InvokeAsync(StateHasChanged);
	}

	/// <summary>
	/// A single click needs no action here, because selection arrives separately through
	/// SelectedIdsChanged.
	/// </summary>
	private Task OnTileGalleryItemClick(TileItem a) => Task.CompletedTask;

	private async Task OnTileGalleryItemDoubleClick(TileItem a)
	{
		await OpenPropertiesAsync();
	}

	/// <summary>
	/// Opens the context menu where the mouse is. Before the first render the menu reference is
	/// null and the event is ignored.
	/// </summary>
	private async Task OnTileGalleryItemContextMenu(ContextMenuEventArgs e)
	{
		if (contextMenuImageAlbum != null)
		{
			await contextMenuImageAlbum.ShowAsync(e.MouseEvent);
		}
	}

	/// <summary>
	/// Moves the dragged image to the target's position and stores new OrderPosition values for
	/// every image in the album. Example with A, B, C, D and D dropped on B (targetIndex 1): A=0,
	/// B=2, C=3, D=1, which reads A, D, B, C. With A dropped on C (targetIndex 2): B=1, C=3, D=4,
	/// A=2, which reads B, A, C, D. Gaps in the numbering are allowed.
	/// </summary>
	private async Task OnTileGalleryItemDropped(TileDropEventArgs args)
	{
		if (selectedAlbum == null)
		{
			return;
		}

		// Both tiles must exist in the current list. A drop that refers to a stale or unknown id
		// is ignored.
		TileItem? source = photos.FirstOrDefault(p => p.Id == args.SourceId);
		TileItem? target = photos.FirstOrDefault(p => p.Id == args.TargetId);

		if (source == null || target == null)
		{
			return;
		}

		WebProject project = MainHost.Instance.Project;
		// The source asset is fetched with ForceReload so that its OrderPosition is read fresh and
		// not taken from the cache.
		WebImageAsset? sourceAsset = project.AssetManager.GetImageAssetByID(source.Id, DataCacheUsage.ForceReload);

		if (sourceAsset == null)
		{
			return;
		}

		List<WebImageAsset> assets = project.AssetManager.GetImageAssetsByCategoryID(selectedAlbum.ID)
			.OrderBy(static a => a.OrderPosition)
			.ToList();

		// The index is taken in the OrderPosition order just loaded, which can differ from the
		// tile order when positions are tied.
		int targetIndex = assets.FindIndex(a => a.ID == target.Id);

		if (targetIndex < 0)
		{
			return;
		}

		for (int i = 0; i < assets.Count; i++)
		{
			WebImageAsset asset = assets[i];

			if (asset.ID == sourceAsset.ID)
			{
				continue;
			}

			// Every position from the target onwards moves up by one, which frees targetIndex for
			// the source. The source itself is skipped here and written last.
			asset.OrderPosition = i >= targetIndex ? i + 1 : i;
			asset.Store();
		}

		sourceAsset.OrderPosition = targetIndex;
		sourceAsset.Store();
		// Reloads the tiles and keeps the moved image selected.
		reloadPhotos(sourceAsset.ID);
		await InvokeAsync(StateHasChanged);
	}

	/// <summary>
	/// Makes sure an album exists, creating one if needed, and then opens the image import for it.
	/// Cancelling the album creation stops the whole action.
	/// </summary>
	private async Task AddImagesAsync()
	{
		if (selectedAlbum == null)
		{
			await EnsureAlbumAsync();

			if (selectedAlbum == null)
			{
				return;
			}
		}

		// The selection dialog opens on the Computer tab, with Computer and Imported as the tabs
		// it offers. Progress is shown inline through RunLocalProgressAsync.
		WebImageAsset[] imported = await AssetManagementImagesComponentUiHelper.QuickImportImagesIntoAlbum(Modal,
			selectedAlbum,
			GenericImageSelectionTab.Computer,
			GenericImageSelectionTab.Computer | GenericImageSelectionTab.Imported,
			false,
			RunLocalProgressAsync);

		if (imported.Length == 0)
		{
			return;
		}

		// When images were imported, the first one is selected. An empty import returns earlier
		// without reloading the tiles.
		reloadPhotos(imported[0].ID);
		await InvokeAsync(StateHasChanged);
	}

	/// <summary>
	/// Edits the properties of the single selected image. Only a dialog result that reports a
	/// change leads to a reload and re-render.
	/// </summary>
	private async Task OpenPropertiesAsync()
	{
		if (selectedImageIds.Count != 1)
		{
			return;
		}

		int imageId = selectedImageIds.First();
		WebImageAsset? asset = MainHost.Instance.Project.AssetManager.GetImageAssetByID(imageId, DataCacheUsage.ForceReload);

		if (asset == null)
		{
			return;
		}

		// The scope returned by the access check stays alive for the whole dialog and is disposed
		// when the block is left, including on the early return.
		using (MainHost.Instance.Project.AccessControlCentral.Check(AccessOperation.Edit, asset))
		{
			EditImagePropertiesComponentResult? result = await EditImagePropertiesComponentHelper.ShowEditImagePropertiesComponentIntelli(Modal, imageId);

			if (result?.DidSomethingChange != true)
			{
				return;
			}
		}

		reloadPhotos(imageId);
		await InvokeAsync(StateHasChanged);
	}

	/// <summary>
	/// Deletes the selected images through ImageAssetDeleteController. The result may ask to jump
	/// to another article, which closes this dialog. It may also report protected images, which are
	/// announced in an info alert.
	/// </summary>
	private async Task DeleteSelectedImagesAsync()
	{
		if (selectedImageIds.Count <= 0)
		{
			return;
		}

		WebProject project = MainHost.Instance.Project;

		// Ids whose asset can no longer be found are dropped before the delete call.
		List<WebImageAsset> webImageAssets = selectedImageIds
			.Select(id => project.AssetManager.GetImageAssetByID(id, DataCacheUsage.ForceReload))
			.Where(static a => a != null)
			.Select(static a => a!)
			.ToList();

		// The current article is passed as the preferred article only once it has been saved and
		// has a positive ID. Otherwise null is passed.
		int[]? preferedArticleIds = Model.Article?.ID > 0 ? new[] { Model.Article.ID } : null;

		var deleteResult = await ImageAssetDeleteController.Delete(this, Context,
			new WebImageAssetCollection(webImageAssets),
			preferedArticleIds,
			null,
			RunLocalProgressAsync);

		// Jumping to another article ends the dialog with OK, carrying the target article id.
		// DidOkOrCancel is set first so that OnPopupClosed does not run the cancel path as well.
		if (deleteResult?.WantGoto == true && deleteResult.ArticleID > 0)
		{
			Results.WantGotoArticleId = deleteResult.ArticleID;
			DidOkOrCancel = true;
			await BlazoredModal.CloseAsync(ModalResult.Ok(Results));
			return;
		}

		// Only a successful delete that actually removed images reloads the tiles. Any selection
		// that survives is kept.
		if (deleteResult?.Result == ImageAssetDeleteController.DeleteResult.Success && deleteResult.DeletedCount > 0)
		{
			reloadPhotos();
		}

		// Message choice: one protected image with others deleted gives the "Ein Bild…" text, one
		// protected image and nothing deleted gives "Das Bild…", and several give the text with
		// the count. The alert is shown inside the element with id ArticleEditImageAlbumComponent,
		// which is the root div that buildForm renders.
		if (deleteResult?.Result == ImageAssetDeleteController.DeleteResult.Success && deleteResult.ProtectedCount > 0)
		{
			await ModalRefCountGuard.GuardCallAsync(async () =>
				await Swal.FireAsync(new SweetAlertOptions
					{
						Title = deleteResult.ProtectedCount == 1
							? deleteResult.DeletedCount > 0
								? "Ein Bild konnte nicht gelöscht werden, weil es geschützt ist."
								: "Das Bild konnte nicht gelöscht werden, weil es geschützt ist."
							: $"{deleteResult.ProtectedCount} Bilder konnten nicht gelöscht werden, weil sie geschützt sind.",
						Icon = SweetAlertIcon.Info,
						CancelButtonText = "OK",
						ShowConfirmButton = false,
						ShowCancelButton = true,
						FocusCancel = true,
						Target = "#ArticleEditImageAlbumComponent",
					}));
		}

		await InvokeAsync(StateHasChanged);
	}

	private async Task OpenImageManagementAsync()
	{
		if (selectedImageIds.Count != 1)
		{
			return;
		}

		await AssetManagementImagesUiDevelopmentHelper.ShowImageAssetManagement(Modal, null, selectedImageIds.First());
		// After image management closes, the tiles are reloaded and the same image stays selected
		// if it still exists.
		reloadPhotos(selectedImageIds.First());
		await InvokeAsync(StateHasChanged);
	}

	/// <summary>
	/// Runs on every validation request. It clears earlier messages, checks that an album is
	/// selected, copies the local fields into the article, and lets the article validate itself.
	/// Any message is attached to the article's Name field.
	/// </summary>
	private void HandleValidationRequested(object? sender, ValidationRequestedEventArgs args)
	{
		try
		{
			MessageStore?.Clear();

			if (selectedAlbum == null)
			{
				MessageStore?.Add(() => Model.Article!.Name, "Bitte zuerst ein Bilderalbum auswählen.");
			}

			// The fields are copied before Validate, so the article is checked with the current
			// edits rather than the values it had when loaded. This also writes those values into
			// the article during validation.
			applyLocalStateToArticle();

			try
			{
				Model.Article?.Validate(true);
			}
			catch (ValidationException ex)
			{
				MessageStore?.Add(() => Model.Article!.Name, ex.Message);
			}
		}
		catch (Exception ex)
		{
			// Any other failure is logged and shown as a validation message rather than escaping
			// the event handler.
			LogAndTraceHelper.LogError(ex);
			MessageStore?.Add(() => Model.Article!.Name, ex.Message);
		}
	}

	/// <summary>
	/// Writes every edited field into the article under the same keys initializeFromArticle read.
	/// The headline is set both as an object and as separate values. The album is stored by
	/// ObjectID, although reading accepts either ID or object ID.
	/// </summary>
	private void applyLocalStateToArticle()
	{
		WebArticle? article = Model.Article;

		if (article == null)
		{
			return;
		}

		// The prefix is saved in its sanitized form, so the same value is compared in HidePopupOK.
		string sanitizedPrefix = sanitizePrefix(prefix);
		HeadlineInformation headline = headlineInformation ?? new HeadlineInformation();
		article.HeadlineInformation = headline;
		article.Values["headline_align"] = headline.Align;
		article.Values["headline_level"] = headline.Level;
		article.Values["headline_color"] = headline.Color;
		article.Values["album"] = selectedAlbum?.ObjectID;
		article.Values["prefix"] = sanitizedPrefix;
		// Slideshow is stored as the string "true" or "false", which ConvertHelper.ToBoolean reads
		// back on load.
		article.Values["slideshow"] = enableSlideShow ? "true" : "false";
		article.Values["thumbtitleposition"] = previewThumbTitlePosition;
		article.Values["effect"] = previewMouseOver;
		article.Values["height"] = thumbHeight;
		article.Values["width"] = thumbWidth;
		article.Values["margin"] = thumbMargin;
		article.Values["imagesPerPage"] = imagesPerPage;
		article.Values["titleposition"] = largeImageTitlePosition;
		article.Values["zoom"] = zoom;
		article.Values["transition"] = transition;
		article.Values["slideshowtemplate"] = slideShowTemplate;
		article.Values["slideshowinterval"] = slideShowInterval;
		article.ItemTemplateName = itemTemplateName;

		// When the editor type defines a format-string field, that field receives an image-count
		// text. For example, 0 images gives Resources.NoImages, 1 gives Resources.OneImage, and 5
		// gives Resources.MultipleImages formatted with 5.
		string? formatStringFieldName = ArticleEditorTypeDetailsAttribute.Get(ArticleEditorType.ImageAlbum).FormatStringFieldName;

		if (!string.IsNullOrWhiteSpace(formatStringFieldName) && selectedAlbum != null)
		{
			int imageCount = selectedAlbum.CountImages();
			article.Values[formatStringFieldName] = imageCount switch
			{
				0 => Resources.NoImages,
				1 => Resources.OneImage,
				_ => string.Format(Resources.MultipleImages, imageCount),
			};
		}
	}

	/// <summary>
	/// OK handler. It applies the fields, renames images if the prefix changed, drops thumbnails if
	/// the size changed, stores the article and closes. Any exception keeps the dialog open and
	/// shows the message instead.
	/// </summary>
	private async Task HidePopupOK()
	{
		if (isBusy)
		{
			return;
		}

		try
		{
			applyLocalStateToArticle();

			string sanitizedPrefix = sanitizePrefix(prefix);

			// For a new article, any non-empty prefix is applied. For an existing article, the
			// prefix is applied only when it differs ordinally from the load-time value. Clearing
			// an existing prefix to empty therefore still counts as a change.
			if (selectedAlbum != null && ((isNewArticle() && !string.IsNullOrWhiteSpace(sanitizedPrefix))
				|| (!isNewArticle() && !String.Equals(initialPrefix, sanitizedPrefix, StringComparison.Ordinal))))
			{
				selectedAlbum.ApplyPrefixToImages(sanitizedPrefix);
			}

			// Only a change in width or height deletes the album's thumbnails; a change in margin
			// does not. The deletion runs under the inline progress spinner.
			if (selectedAlbum != null && wasThumbnailSizeChanged())
			{
				await RunLocalProgressAsync("Lösche alte Vorschaubilder…", () =>
				{
					selectedAlbum.DeleteThumbnails();
					return Task.CompletedTask;
				});
			}

			// The store happens after the album changes above, so an exception in them leaves the
			// article unsaved.
			Model.Article?.Store(StoreInformation.All);
			// Cleared once the article is stored, so a later close does not delete an album the
			// saved article now uses.
			createdAlbumForNewArticle = false;

			Results.ArticleId = Model.Article?.ID ?? 0;
		}
		catch (Exception ex)
		{
			// The error is logged and then shown through the validation summary, and the dialog
			// stays open.
			LogAndTraceHelper.LogError(ex);
			MessageStore?.Add(() => Model.Article!.Name, ex.Message);
			EditContext?.NotifyValidationStateChanged();
			await InvokeAsync(StateHasChanged);
			return;
		}

		// DidOkOrCancel stops OnPopupClosed from treating this close as a cancel.
		DidOkOrCancel = true;
		await BlazoredModal.CloseAsync(ModalResult.Ok(Results));
	}

	/// <summary>
	/// Deletes any album created for a new article and then lets the base class cancel the dialog.
	/// While busy it does nothing, so an import or delete in progress cannot be interrupted.
	/// </summary>
	private async Task HidePopupCancel()
	{
		if (isBusy)
		{
			return;
		}

		tryCleanupCreatedAlbum();

		await base.HidePopupCancel();
	}

	/// <summary>
	/// Catches closes that went through neither OK nor Cancel and sends them down the cancel path,
	/// so a created album is still removed.
	/// </summary>
	private async Task OnPopupClosed()
	{
		if (!DidOkOrCancel)
		{
			await HidePopupCancel();
		}
	}

	/// <summary>
	/// Deletes an album created for a new article, together with its contents. A failure is only
	/// logged, so closing the dialog continues.
	/// </summary>
	private void tryCleanupCreatedAlbum()
	{
		if (!createdAlbumForNewArticle || selectedAlbum == null)
		{
			return;
		}

		try
		{
			selectedAlbum.DeleteRecursive(StoreInformation.All);
		}
		catch (Exception ex)
		{
			LogAndTraceHelper.LogError(ex);
		}
		finally
		{
			// Reset in finally so that no second deletion is tried, even after an error.
			createdAlbumForNewArticle = false;
		}
	}

	/// <summary>
	/// Compares only the current width and height with the values at load time.
	/// </summary>
	private bool wasThumbnailSizeChanged() => thumbWidth != initialThumbWidth || thumbHeight != initialThumbHeight;

	private async Task ToggleOptionsAsync()
	{
		showOptions = !showOptions;

		// Hiding the options row also closes both settings dropdowns, which are positioned on
		// buttons inside that row.
		if (!showOptions)
		{
			closeSettingsDropDowns();
		}

		await InvokeAsync(StateHasChanged);
	}

	/// <summary>
	/// Has no effect while the options row is hidden. Opening this dropdown closes the large-image
	/// dropdown, so at most one of the two is open at a time.
	/// </summary>
	private async Task TogglePreviewSettingsAsync()
	{
		if (!showOptions)
		{
			return;
		}

		isPreviewSettingsDropDownOpen = !isPreviewSettingsDropDownOpen;

		if (isPreviewSettingsDropDownOpen)
		{
			isLargeImagesDropDownOpen = false;
		}

		await InvokeAsync(StateHasChanged);
	}

	private async Task ToggleLargeImageSettingsAsync()
	{
		if (!showOptions)
		{
			return;
		}

		isLargeImagesDropDownOpen = !isLargeImagesDropDownOpen;

		if (isLargeImagesDropDownOpen)
		{
			isPreviewSettingsDropDownOpen = false;
		}

		await InvokeAsync(StateHasChanged);
	}

	/// <summary>
	/// The new state is saved right away, not on OK, so cancelling the dialog keeps it.
	/// </summary>
	private async Task ToggleDetailsAsync()
	{
		showDetails = !showDetails;
		PersistanceHelper.SaveValue(ShowDetailsPersistenceKey, showDetails);
		await InvokeAsync(StateHasChanged);
	}

	/// <summary>
	/// Closes both dropdowns, then opens the advanced-settings dialog for the same article. The
	/// current headline text is passed along.
	/// </summary>
	private async Task OpenAdvancedSettingsAsync()
	{
		closeSettingsDropDowns();
		await AdvancedArticleSettingsEditComponentHelper.ShowAdvancedArticleSettingsEditComponent(Modal, Model.Article!, headlineInformation.Text);
		await InvokeAsync(StateHasChanged);
	}

	private void closeSettingsDropDowns()
	{
		isPreviewSettingsDropDownOpen = false;
		isLargeImagesDropDownOpen = false;
	}

	private string GetOptionsButtonCss() => "btn btn-outline-primary " + (showOptions ? "active" : string.Empty);

	/// <summary>
	/// Appends the tile count in UI test mode. For example, the title "Bilderalbum" with 3 photos
	/// becomes "Bilderalbum [items=3]".
	/// </summary>
	private string getTitle()
	{
		string title = titleBase ?? DefaultTitle;

		if (ProducerCommandLineInfo.Current.WantUiTestMode)
		{
			title += $" [items={photos.Count.ToString()}]";
		}

		return title;
	}

	/// <summary>
	/// Trims the text, then passes it to the file-name helper with AllowEndTrim and ForceLowerCase
	/// switched off. A null input or a null result becomes an empty string.
	/// </summary>
	private static string sanitizePrefix(string? value)
	{
		string? candidate = value?.Trim();
		return ProducerStringHelper.MakeValidFileName(candidate, new ValidFileOrFolderNameParameters
		{
			AllowEndTrim = false,
			ForceLowerCase = false,
		}) ?? string.Empty;
	}

	/// <summary>
	/// Adds the image revision as a query parameter, so the URL changes whenever the revision does
	/// and the browser loads the new file instead of a cached copy. For example, "a.jpg" with
	/// revision 3 becomes "a.jpg?rev=3", and "a.jpg?w=5" becomes "a.jpg?w=5&amp;rev=3".
	/// </summary>
	private static string GetTileImageUrl(TileItem item)
	{
		string? url = item.ImageUrl;

		if (string.IsNullOrWhiteSpace(url))
		{
			return string.Empty;
		}

		char separator = url.Contains('?') ? '&' : '?';
		return $"{url}{separator}rev={item.ImageRevision.ToString()}";
	}

	private static string GetTileDetailsText(TileItem item)
	{
		// Tiles without the compact image view model fall back to their plain subtitle.
		if (item.Tag is not WebImageAssetCompactViewModel model)
		{
			return item.Subtitle;
		}

		List<string> parts = new();

		if (model.PixelDimensions is not null)
		{
			Size size = model.PixelDimensions.Value;
			parts.Add($"{size.Width.ToString()}×{size.Height.ToString()}");
		}

		if (!string.IsNullOrWhiteSpace(model.SizeFormatted))
		{
			parts.Add(model.SizeFormatted);
		}

		if (!string.IsNullOrWhiteSpace(model.ModifiedFormatted))
		{
			parts.Add(model.ModifiedFormatted);
		}

		// Joins the parts that exist, as in "800×600 • 120 KB". The subtitle is used when none of
		// the parts are present.
		return parts.Count > 0
			? string.Join(" • ", parts)
			: item.Subtitle;
	}

	/// <summary>
	/// Shared progress runner handed to the import and delete helpers and used for thumbnail
	/// deletion. While it runs, isBusy is true and the body shows the spinner.
	/// </summary>
	private async Task RunLocalProgressAsync(string text, Func<Task> action)
	{
		await inlineProgress.RunImmediateAsync(action, text);
	}

	/// <summary>
	/// The context menu is rendered next to the popup rather than inside it. Header, body and
	/// footer are each supplied as separate render fragments.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenComponent<DxContextMenu>(0);
		builder.AddComponentParameter(1, "Items", (RenderFragment)buildContextMenuItems);
		// Stores the menu instance so that OnTileGalleryItemContextMenu can open it.
		builder.AddComponentReferenceCapture(2, value => contextMenuImageAlbum = (DxContextMenu)value);
		builder.CloseComponent();

		builder.OpenComponent<RalvenorDxPopup>(3);
		builder.AddComponentParameter(4, "AllowResize", true);
		builder.AddComponentParameter(5, "Visible", true);
		builder.AddComponentParameter(6, "ShowHeader", true);
		builder.AddComponentParameter(7, "ShowFooter", true);
		// The close button is hidden while busy. Clicking outside the popup does not close it
		// either, so stray clicks cannot discard changes.
		builder.AddComponentParameter(8, "ShowCloseButton", !isBusy);
		builder.AddComponentParameter(9, "MinWidth", "min(92vw, 680px)");
		builder.AddComponentParameter(10, "MinHeight", "min(84vh, 620px)");
		builder.AddComponentParameter(11, "MaxWidth", "var(--zp-popup-max-width)");
		builder.AddComponentParameter(12, "MaxHeight", "var(--zp-popup-max-height)");
		builder.AddComponentParameter(13, "Width", "min(96vw, 1360px)");
		builder.AddComponentParameter(14, "Height", "min(92vh, 980px)");
		builder.AddComponentParameter(15, "AllowDrag", true);
		builder.AddComponentParameter(16, "Scrollable", true);
		builder.AddComponentParameter(17, "CloseOnOutsideClick", false);
		builder.AddComponentParameter(18, "BodyCssClass", "zp-popup-body");
		// Every close event passes through OnPopupClosed, which runs the cancel path unless OK or
		// Cancel already ran.
		builder.AddComponentParameter(19, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));
		builder.AddComponentParameter(20, "HeaderContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => headerBuilder => headerBuilder.AddContent(0, title)));
		builder.AddComponentParameter(21, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => buildBody));
		builder.AddComponentParameter(22, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => buildFooter));
		builder.CloseComponent();
	}

	/// <summary>
	/// Each item is enabled by the matching Can* property, so availability follows the current
	/// selection count and the busy state. The Details item shows a check icon while details are
	/// on.
	/// </summary>
	private void buildContextMenuItems(RenderTreeBuilder builder)
	{
		builder.OpenComponent<DxContextMenuItem>(0);
		builder.AddComponentParameter(1, "Enabled", CanEditProperties);
		builder.AddComponentParameter(2, "Text", "Eigenschaften");
		builder.AddComponentParameter(3, "Click", EventCallback.Factory.Create<ContextMenuItemClickEventArgs>(this, _ => OpenPropertiesAsync()));
		builder.CloseComponent();

		builder.OpenComponent<DxContextMenuItem>(4);
		builder.AddComponentParameter(5, "Enabled", CanDeleteImages);
		builder.AddComponentParameter(6, "Text", "Löschen");
		builder.AddComponentParameter(7, "Click", EventCallback.Factory.Create<ContextMenuItemClickEventArgs>(this, _ => DeleteSelectedImagesAsync()));
		builder.CloseComponent();

		builder.OpenComponent<DxContextMenuItem>(8);
		builder.AddComponentParameter(9, "Enabled", CanOpenImageManagement);
		builder.AddComponentParameter(10, "Text", "In Bilderverwaltung anzeigen");
		builder.AddComponentParameter(11, "Click", EventCallback.Factory.Create<ContextMenuItemClickEventArgs>(this, _ => OpenImageManagementAsync()));
		builder.AddComponentParameter(12, "BeginGroup", true);
		builder.CloseComponent();

		builder.OpenComponent<DxContextMenuItem>(13);
		builder.AddComponentParameter(14, "Text", "Details");
		builder.AddComponentParameter(15, "IconCssClass", showDetails ? "bi bi-check2" : null);
		builder.AddComponentParameter(16, "Click", EventCallback.Factory.Create<ContextMenuItemClickEventArgs>(this, _ => ToggleDetailsAsync()));
		builder.AddComponentParameter(17, "BeginGroup", true);
		builder.CloseComponent();
	}

	/// <summary>
	/// While inline progress is visible, the spinner replaces the whole form, so no field can be
	/// edited during an import, a delete or thumbnail deletion.
	/// </summary>
	private void buildBody(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "zp-image-album-shell");

		if (inlineProgress?.IsVisible == true)
		{
			builder.OpenElement(2, "div");
			builder.AddAttribute(3, "class", "h-100 d-flex align-items-center justify-content-center p-4");
			builder.AddAttribute(4, "data-testid", "zp-image-album-loading");
			builder.OpenComponent<LoadingSpinner>(5);
			builder.AddComponentParameter(6, "AlternativeText", inlineProgress.Text);
			builder.CloseComponent();
			builder.CloseElement();
		}
		else
		{
			builder.OpenComponent<EditForm>(7);
			builder.AddComponentParameter(8, "id", formId);
			builder.AddComponentParameter(9, "class", "zp-image-album-form");
			builder.AddComponentParameter(10, "EditContext", EditContext);
			// Submitting the form, for example with Enter, runs through SubmitOkAsync with the
			// same OK handler that the OK button uses.
			builder.AddComponentParameter(11, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, _ => SubmitOkAsync(HidePopupOK)));
			builder.AddComponentParameter(12, "ChildContent", (RenderFragment<EditContext>)(_ => buildForm));
			builder.CloseComponent();
		}

		builder.CloseElement();
	}

	/// <summary>
	/// Renders the validator, the summary when errors exist, the symlink info and the root div with
	/// the headline, the gallery and, optionally, the options row.
	/// </summary>
	private void buildForm(RenderTreeBuilder builder)
	{
		builder.OpenComponent<DataAnnotationsValidator>(0);
		builder.CloseComponent();

		// The summary is rendered only while HasValidationErrors is true.
		if (HasValidationErrors)
		{
			builder.OpenComponent<ValidationSummary>(1);
			builder.CloseComponent();
		}

		builder.OpenComponent<SymlinkInfoComponent>(2);
		builder.AddComponentParameter(3, "AttachedType", SymlinkInfoElementType.Article);
		builder.AddComponentParameter(4, "IsSymlinkOrTargetArticle", IsSymlinkOrTargetArticle);
		builder.CloseComponent();

		// The id of this div is also the target of the protected-image alert in
		// DeleteSelectedImagesAsync.
		builder.OpenElement(5, "div");
		builder.AddAttribute(6, "id", "ArticleEditImageAlbumComponent");
		builder.AddAttribute(7, "class", "zp-image-album-root " + (showOptions ? "is-options-visible" : "is-options-hidden"));

		builder.OpenElement(8, "div");
		builder.AddAttribute(9, "class", "zp-image-album-headline");
		builder.OpenComponent<HeadlineComponent>(10);
		builder.AddComponentParameter(11, "Value", headlineInformation);
		// The headline editor hands back a new HeadlineInformation. It is only kept here and
		// reaches the article in applyLocalStateToArticle.
		builder.AddComponentParameter(12, "ValueChanged", EventCallback.Factory.Create<HeadlineInformation>(this, value => { headlineInformation = value; }));
		builder.CloseComponent();
		builder.CloseElement();

		builder.OpenElement(13, "div");
		builder.AddAttribute(14, "class", "zp-image-album-gallery-frame");
		builder.OpenElement(15, "div");
		builder.AddAttribute(16, "class", "zp-image-album-gallery-scroll zp-scrollbar");
		// The gallery receives the shared photos list and the current selection set. Selection
		// changes, double clicks, context menus and drops are wired to the handlers above.
		builder.OpenComponent<TileGallery>(17);
		builder.AddComponentParameter(18, "Items", photos);
		builder.AddComponentParameter(19, "AllowDragAndDrop", true);
		builder.AddComponentParameter(20, "EmptyPlaceholderText", "Keine Bilder im Album");
		builder.AddComponentParameter(21, "SelectedIds", selectedImageIds);
		builder.AddComponentParameter(22, "SelectedIdsChanged", EventCallback.Factory.Create<HashSet<int>>(this, OnSelectedIdsChanged));
		builder.AddComponentParameter(23, "OnItemClick", EventCallback.Factory.Create<TileItem>(this, OnTileGalleryItemClick));
		builder.AddComponentParameter(24, "OnItemDoubleClick", EventCallback.Factory.Create<TileItem>(this, OnTileGalleryItemDoubleClick));
		builder.AddComponentParameter(25, "OnItemContextMenu", EventCallback.Factory.Create<ContextMenuEventArgs>(this, OnTileGalleryItemContextMenu));
		builder.AddComponentParameter(26, "OnItemDropped", EventCallback.Factory.Create<TileDropEventArgs>(this, OnTileGalleryItemDropped));
		builder.AddComponentParameter(27, "ItemTemplate", (RenderFragment<TileItem>)(item => tileBuilder => buildTile(tileBuilder, item)));
		builder.CloseComponent();
		builder.CloseElement();
		builder.CloseElement();

		// The options row goes into the same builder. buildOptionsRow starts its sequence numbers
		// at 100 so they stay apart from the ones used here.
		if (showOptions)
		{
			buildOptionsRow(builder);
		}

		builder.CloseElement();
	}

	/// <summary>
	/// Draws the thumbnail frame, using the image if there is a URL and otherwise the SVG icon. The
	/// title and details block is added only when details are on.
	/// </summary>
	private void buildTile(RenderTreeBuilder builder, TileItem item)
	{
		string detailsText = GetTileDetailsText(item);

		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "zp-tg-thumb zp-image-album-thumb " + (showDetails ? "is-detailed" : "is-compact"));

		if (!string.IsNullOrWhiteSpace(item.ImageUrl))
		{
			builder.OpenElement(2, "img");
			builder.AddAttribute(3, "src", GetTileImageUrl(item));
			builder.AddAttribute(4, "alt");
			builder.AddAttribute(5, "loading", "lazy");
			builder.AddAttribute(6, "decoding", "async");
			builder.AddAttribute(7, "draggable", "true");
			builder.CloseElement();
		}
		else if (item.IconSvg != null)
		{
			// The icon SVG is inserted as raw markup rather than as escaped text.
			builder.AddContent(8, (MarkupString)item.IconSvg);
		}

		builder.CloseElement();

		if (showDetails)
		{
			builder.OpenElement(9, "div");
			builder.AddAttribute(10, "class", "zp-tg-text zp-image-album-tile-details");

			builder.OpenElement(11, "div");
			builder.AddAttribute(12, "class", "zp-tg-title zp-image-album-tile-title");
			builder.AddAttribute(13, "title", item.Title);
			builder.AddContent(14, item.Title);
			builder.CloseElement();

			if (!string.IsNullOrWhiteSpace(detailsText))
			{
				builder.OpenElement(15, "div");
				builder.AddAttribute(16, "class", "zp-tg-sub zp-image-album-tile-subtitle");
				builder.AddAttribute(17, "title", detailsText);
				builder.AddContent(18, detailsText);
				builder.CloseElement();
			}

			builder.CloseElement();
		}
	}

	/// <summary>
	/// Builds the slideshow switch, the two dropdown buttons, the prefix box and the "Mehr" link.
	/// The two dropdowns are added after the row and positioned on the buttons through their id
	/// selectors.
	/// </summary>
	private void buildOptionsRow(RenderTreeBuilder builder)
	{
		builder.OpenElement(100, "div");
		builder.AddAttribute(101, "class", "zp-image-album-options-row");

		builder.OpenElement(102, "div");
		builder.AddAttribute(103, "class", "form-check form-switch mb-0");
		builder.OpenElement(104, "label");
		builder.AddAttribute(105, "class", "form-check-label d-flex align-items-center");
		builder.AddAttribute(106, "for", "ImageAlbumSlideShowCheckBox");
		builder.OpenComponent<InputCheckbox>(107);
		builder.AddComponentParameter(108, "class", "form-check-input me-2");
		builder.AddComponentParameter(109, "type", "checkbox");
		builder.AddComponentParameter(110, "role", "switch");
		builder.AddComponentParameter(111, "id", "ImageAlbumSlideShowCheckBox");
		builder.AddComponentParameter(112, "Value", enableSlideShow);
		builder.AddComponentParameter(113, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => { enableSlideShow = value; }));
		builder.AddComponentParameter(114, "ValueExpression", (Expression<Func<bool>>)(() => enableSlideShow));
		builder.CloseComponent();
		builder.AddContent(115, "Slideshow");
		builder.CloseElement();
		builder.CloseElement();

		builder.OpenElement(116, "button");
		builder.AddAttribute(117, "type", "button");
		builder.AddAttribute(118, "id", PreviewSettingsButtonId);
		builder.AddAttribute(119, "class", "btn btn-outline-secondary zp-image-album-dropdown-button");
		builder.AddAttribute(120, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, TogglePreviewSettingsAsync));
		builder.OpenElement(121, "span");
		builder.AddContent(122, PreviewSettingsButtonText);
		builder.CloseElement();
		builder.AddMarkupContent(123, "<i class=\"bi bi-chevron-down\"></i>");
		builder.CloseElement();

		builder.OpenElement(124, "button");
		builder.AddAttribute(125, "type", "button");
		builder.AddAttribute(126, "id", LargeImagesButtonId);
		builder.AddAttribute(127, "class", "btn btn-outline-secondary zp-image-album-dropdown-button");
		builder.AddAttribute(128, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ToggleLargeImageSettingsAsync));
		builder.OpenElement(129, "span");
		builder.AddContent(130, LargeImagesButtonText);
		builder.CloseElement();
		builder.AddMarkupContent(131, "<i class=\"bi bi-chevron-down\"></i>");
		builder.CloseElement();

		builder.OpenElement(132, "div");
		builder.AddAttribute(133, "class", "zp-image-album-prefix-group");
		builder.AddMarkupContent(134, "<span class=\"zp-image-album-prefix-label\">Dateinamen-Präfix:</span>");
		builder.OpenComponent<DxTextBox>(135);
		// With delayed-input binding, the prefix is updated after typing pauses rather than on
		// every keystroke.
		builder.AddComponentParameter(136, "BindValueMode", BindValueMode.OnDelayedInput);
		builder.AddComponentParameter(137, "CssClass", "w-100");
		builder.AddComponentParameter(138, "Text", prefix);
		builder.AddComponentParameter(139, "TextChanged", EventCallback.Factory.Create<string?>(this, value => { prefix = value; }));
		builder.AddComponentParameter(140, "TextExpression", (Expression<Func<string?>>)(() => prefix));
		builder.CloseComponent();
		builder.CloseElement();

		builder.AddMarkupContent(141, "<div class=\"zp-image-album-options-spacer\"></div>");

		builder.OpenElement(142, "a");
		builder.AddAttribute(143, "href", "javascript:void(0)");
		builder.AddAttribute(144, "class", "zp-image-album-more-link");
		builder.AddAttribute(145, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OpenAdvancedSettingsAsync));
		builder.AddContent(146, "Mehr");
		builder.CloseElement();

		builder.CloseElement();

		builder.OpenComponent<DxDropDown>(147);
		builder.AddComponentParameter(148, "PositionTarget", PreviewSettingsTargetSelector);
		builder.AddComponentParameter(149, "PositionMode", DropDownPositionMode.Bottom);
		builder.AddComponentParameter(150, "CloseMode", DropDownCloseMode.Close);
		// Clicking the anchor button does not make the dropdown close on its own, so the toggle
		// handlers alone decide its state.
		builder.AddComponentParameter(151, "PreventCloseOnPositionTargetClick", true);
		builder.AddComponentParameter(152, "HeaderVisible", false);
		builder.AddComponentParameter(153, "FooterVisible", false);
		builder.AddComponentParameter(154, "MinWidth", "360px");
		builder.AddComponentParameter(155, "IsOpen", isPreviewSettingsDropDownOpen);
		builder.AddComponentParameter(156, "IsOpenChanged", EventCallback.Factory.Create<bool>(this, value => { isPreviewSettingsDropDownOpen = value; }));
		builder.AddComponentParameter(157, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => buildPreviewSettings));
		builder.CloseComponent();

		builder.OpenComponent<DxDropDown>(158);
		builder.AddComponentParameter(159, "PositionTarget", LargeImagesTargetSelector);
		builder.AddComponentParameter(160, "PositionMode", DropDownPositionMode.Bottom);
		builder.AddComponentParameter(161, "CloseMode", DropDownCloseMode.Close);
		builder.AddComponentParameter(162, "PreventCloseOnPositionTargetClick", true);
		builder.AddComponentParameter(163, "HeaderVisible", false);
		builder.AddComponentParameter(164, "FooterVisible", false);
		builder.AddComponentParameter(165, "MinWidth", "280px");
		builder.AddComponentParameter(166, "IsOpen", isLargeImagesDropDownOpen);
		builder.AddComponentParameter(167, "IsOpenChanged", EventCallback.Factory.Create<bool>(this, value => { isLargeImagesDropDownOpen = value; }));
		builder.AddComponentParameter(168, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => buildLargeImageSettings));
		builder.CloseComponent();
	}

	/// <summary>
	/// The content depends on the slideshow switch. When it is on, the template and the interval
	/// are shown; when it is off, the item template, caption position, thumbnail size, margin, page
	/// size and hover effect are shown.
	/// </summary>
	private void buildPreviewSettings(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "zp-image-album-dropdown-panel");

		// The hidden set of settings keeps its values, and applyLocalStateToArticle writes all of
		// them back whichever set is shown.
		if (enableSlideShow)
		{
			builder.OpenElement(2, "div");
			builder.AddAttribute(3, "class", "zp-image-album-dropdown-grid");

			builder.OpenElement(4, "div");
			builder.AddAttribute(5, "class", "zp-form-control");
			addComboBox(builder, slideShowTemplateOptions, "Name", "Value", slideShowTemplate, value => slideShowTemplate = value, () => slideShowTemplate);
			builder.AddMarkupContent(6, "<label>Darstellung</label>");
			builder.CloseElement();

			builder.OpenElement(7, "div");
			builder.AddAttribute(8, "class", "zp-image-album-dropdown-inline");
			builder.OpenElement(9, "div");
			builder.AddAttribute(10, "class", "zp-form-control zp-image-album-dropdown-inline-editor");
			addSpinEdit(builder, slideShowInterval, value => slideShowInterval = value, () => slideShowInterval);
			builder.AddMarkupContent(11, "<label>Dauer</label>");
			builder.CloseElement();
			builder.AddMarkupContent(12, "<div class=\"zp-image-album-dropdown-inline-note\">Sekunden pro Bild</div>");
			builder.CloseElement();

			builder.CloseElement();
		}
		else
		{
			builder.OpenElement(13, "div");
			builder.AddAttribute(14, "class", "zp-image-album-dropdown-grid");

			builder.OpenElement(15, "div");
			builder.AddAttribute(16, "class", "zp-form-control");
			// Item templates use their own properties, UIName for the label and InternalName for
			// the stored value. All other combos use OptionItem's Name and Value.
			addComboBox(builder, itemTemplateNames, "UIName", "InternalName", itemTemplateName, value => itemTemplateName = value, () => itemTemplateName);
			builder.AddMarkupContent(17, "<label>Darstellung</label>");
			builder.CloseElement();

			builder.OpenElement(18, "div");
			builder.AddAttribute(19, "class", "zp-form-control");
			addComboBox(builder, previewTitlePositionOptions, "Name", "Value", previewThumbTitlePosition, value => previewThumbTitlePosition = value, () => previewThumbTitlePosition);
			builder.AddMarkupContent(20, "<label>Beschreibung</label>");
			builder.CloseElement();

			builder.OpenElement(21, "div");
			builder.AddAttribute(22, "class", "zp-image-album-dropdown-grid zp-image-album-dropdown-grid-2");

			builder.OpenElement(23, "div");
			builder.AddAttribute(24, "class", "zp-form-control");
			addSpinEdit(builder, thumbWidth, value => thumbWidth = value, () => thumbWidth);
			builder.AddMarkupContent(25, "<label>Breite</label>");
			builder.CloseElement();

			builder.OpenElement(26, "div");
			builder.AddAttribute(27, "class", "zp-form-control");
			addSpinEdit(builder, thumbHeight, value => thumbHeight = value, () => thumbHeight);
			builder.AddMarkupContent(28, "<label>Höhe</label>");
			builder.CloseElement();

			builder.OpenElement(29, "div");
			builder.AddAttribute(30, "class", "zp-form-control");
			addSpinEdit(builder, thumbMargin, value => thumbMargin = value, () => thumbMargin);
			builder.AddMarkupContent(31, "<label>Abstand</label>");
			builder.CloseElement();

			builder.OpenElement(32, "div");
			builder.AddAttribute(33, "class", "zp-form-control");
			addSpinEdit(builder, imagesPerPage, value => imagesPerPage = value, () => imagesPerPage);
			builder.AddMarkupContent(34, "<label>Bilder pro Seite</label>");
			builder.CloseElement();

			builder.CloseElement();

			builder.OpenElement(35, "div");
			builder.AddAttribute(36, "class", "zp-form-control");
			addComboBox(builder, previewMouseOverOptions, "Name", "Value", previewMouseOver, value => previewMouseOver = value, () => previewMouseOver);
			builder.AddMarkupContent(37, "<label>Animation</label>");
			builder.CloseElement();

			builder.CloseElement();
		}

		builder.CloseElement();
	}

	/// <summary>
	/// Caption position, zoom and transition for the large images, each bound to its own field.
	/// </summary>
	private void buildLargeImageSettings(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "zp-image-album-dropdown-panel");
		builder.OpenElement(2, "div");
		builder.AddAttribute(3, "class", "zp-image-album-dropdown-grid");

		builder.OpenElement(4, "div");
		builder.AddAttribute(5, "class", "zp-form-control");
		addComboBox(builder, largeImageTitlePositionOptions, "Name", "Value", largeImageTitlePosition, value => largeImageTitlePosition = value, () => largeImageTitlePosition);
		builder.AddMarkupContent(6, "<label>Beschreibung</label>");
		builder.CloseElement();

		builder.OpenElement(7, "div");
		builder.AddAttribute(8, "class", "zp-form-control");
		addComboBox(builder, zoomOptions, "Name", "Value", zoom, value => zoom = value, () => zoom);
		builder.AddMarkupContent(9, "<label>Zoom-Effekt</label>");
		builder.CloseElement();

		builder.OpenElement(10, "div");
		builder.AddAttribute(11, "class", "zp-form-control");
		addComboBox(builder, transitionOptions, "Name", "Value", transition, value => transition = value, () => transition);
		builder.AddMarkupContent(12, "<label>Übergänge</label>");
		builder.CloseElement();

		builder.CloseElement();
		builder.CloseElement();
	}

	/// <summary>
	/// Generic combo box over any item type. The item properties to display and to store are chosen
	/// by name.
	/// </summary>
	private void addComboBox<TItem>(RenderTreeBuilder builder, IEnumerable<TItem> data, string textFieldName, string valueFieldName,
		string? value, Action<string?> setValue, Expression<Func<string?>> valueExpression)
	{
		builder.OpenComponent<DxComboBox<TItem, string>>(0);
		builder.AddComponentParameter(1, "Data", data);
		builder.AddComponentParameter(2, "TextFieldName", textFieldName);
		builder.AddComponentParameter(3, "ValueFieldName", valueFieldName);
		// User input is turned off, so only values from the list can be selected.
		builder.AddComponentParameter(4, "AllowUserInput", false);
		builder.AddComponentParameter(5, "CssClass", "w-100");
		builder.AddComponentParameter(6, "Value", value);
		builder.AddComponentParameter(7, "ValueChanged", EventCallback.Factory.Create<string?>(this, setValue));
		builder.AddComponentParameter(8, "ValueExpression", valueExpression);
		builder.CloseComponent();
	}

	/// <summary>
	/// Whole-number editor whose value is written back through setValue.
	/// </summary>
	private void addSpinEdit(RenderTreeBuilder builder, int value, Action<int> setValue, Expression<Func<int>> valueExpression)
	{
		builder.OpenComponent<DxSpinEdit<int>>(0);
		// Binding on input updates the field on every keystroke, so a typed size is already in the
		// field when OK is clicked.
		builder.AddComponentParameter(1, "BindValueMode", BindValueMode.OnInput);
		builder.AddComponentParameter(2, "CssClass", "w-100");
		builder.AddComponentParameter(3, "Value", value);
		builder.AddComponentParameter(4, "ValueChanged", EventCallback.Factory.Create<int>(this, setValue));
		builder.AddComponentParameter(5, "ValueExpression", valueExpression);
		builder.CloseComponent();
	}

	/// <summary>
	/// The left group holds the options toggle and the add-images button. The right group holds OK
	/// and Cancel. Each button is disabled while busy.
	/// </summary>
	private void buildFooter(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "d-flex flex-grow-1 justify-content-between align-items-center gap-3");

		builder.OpenElement(2, "div");
		builder.AddAttribute(3, "class", "d-flex align-items-center gap-2");

		builder.OpenElement(4, "button");
		builder.AddAttribute(5, "type", "button");
		builder.AddAttribute(6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ToggleOptionsAsync));
		builder.AddAttribute(7, "class", GetOptionsButtonCss());
		builder.AddAttribute(8, "style", "min-width: 0;");
		builder.AddAttribute(9, "title", "Weitere Einstellungen");
		builder.AddAttribute(10, "aria-pressed", showOptions);
		builder.AddAttribute(11, "disabled", isBusy);
		builder.AddMarkupContent(12, "<i class=\"zp-btn-only-icon bi bi-sliders\"></i>");
		builder.CloseElement();

		builder.OpenElement(13, "button");
		builder.AddAttribute(14, "id", "ArticleEditImageAlbumAddImagesButton");
		builder.AddAttribute(15, "type", "button");
		builder.AddAttribute(16, "class", "btn btn-primary");
		builder.AddAttribute(17, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, AddImagesAsync));
		builder.AddAttribute(18, "disabled", isBusy);
		builder.AddContent(19, "Bilder hinzufügen");
		builder.CloseElement();

		builder.CloseElement();

		builder.OpenElement(20, "div");

		builder.OpenElement(21, "button");
		builder.AddAttribute(22, "type", "button");
		builder.AddAttribute(23, "class", "btn btn-primary");
		// OK is also disabled while the base class reports the OK action as busy, so a second
		// click is ignored.
		builder.AddAttribute(24, "disabled", isBusy || IsOkButtonBusy);
		// The OK click validates first, which also applies the fields through
		// HandleValidationRequested, and then calls HidePopupOK.
		builder.AddAttribute(25, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ValidateAndSubmitOkAsync(HidePopupOK)));
		builder.AddContent(26, "OK");
		builder.CloseElement();

		builder.OpenElement(27, "button");
		builder.AddAttribute(28, "class", "btn btn-secondary");
		builder.AddAttribute(29, "disabled", isBusy);
		builder.AddAttribute(30, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HidePopupCancel));
		builder.AddContent(31, "Abbrechen");
		builder.CloseElement();

		builder.CloseElement();

		builder.CloseElement();
	}

	/// <summary>
	/// A single option in the style-driven combo boxes.
	/// </summary>
	private sealed class OptionItem
	{
		public required string Name { get; init; }
		public string? Value { get; init; }
	}
}
