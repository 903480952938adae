using System.Drawing;

using DevExpress.Blazor;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

using NorvoFen.Main.Assets.UI.Images.GenericSelection.Main;
using NorvoFen.Main.Assets.UI.Images.Main;
using NorvoFen.Main.Assets.UI.Images.Main.BusinessLogic;
using NorvoFen.Main.Assets.UI.Images.Other;
using NorvoFen.Main.Assets.UI.Images.Other.Models;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Display.Base;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;

using ZetaShortPaths;

using IOPath = System.IO.Path;
using IOFileInfo = System.IO.FileInfo;
using NorvoFen.Main.InternalWebServer;
using NorvoFen.Data.Caching;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.ImageSelect;

public sealed partial class ImageEnterComponent : RalvenorComponentBase
{
	private bool canEditImage;
	private bool canChangeImage;
	private bool canShowImageManagement;
	private bool canNoImage;
	private DxContextMenu? menu;
	private string? imageObjectId;

	[Inject]
	private MainFormContext Context { get; set; } = null!;

	[Parameter(CaptureUnmatchedValues = true)]
	public Dictionary<string, object>? AdditionalAttributes { get; set; }

	[Parameter]
	public string? ImageObjectId
	{
		get => imageObjectId;
		set
		{
			// The setter raises ImageObjectIdChanged and refreshes the menu flags only when the
			// value really changes, so assigning the same id again neither fires the callback nor
			// loops through a two-way binding.
			if( imageObjectId != value )
			{
				imageObjectId = value;
				// The returned task is not awaited, because a property setter cannot await; the
				// parent hears about the change asynchronously.
				ImageObjectIdChanged.InvokeAsync( value );
				updateUi();
			}
		}
	}

	/// <summary>
	/// Recomputes which context menu items are visible. An id that no longer resolves to an asset
	/// still allows "Anderes Bild" and "Kein Bild", but hides editing and the image management
	/// entry.
	/// </summary>
	private void updateUi()
	{
		bool imageObjectIdValid = !string.IsNullOrEmpty( ImageObjectId );
		WebImageAsset? imageAsset = getImageAsset();

		canChangeImage = imageObjectIdValid;
		canNoImage = EnableNoneButton && imageObjectIdValid;
		canEditImage = AssetManagementImagesUIEditingController.CanEditImage( imageAsset );
		canShowImageManagement = EnableImageManagementButton && imageAsset != null;
	}

	[Parameter]
	public EventCallback<string?> ImageObjectIdChanged { get; set; }

	[Parameter]
	public bool EnableNoneButton { get; set; } = true;

	[Parameter]
	public bool EnableImageManagementButton { get; set; }

	[Parameter]
	public Size ImportImageSize { get; set; } = Size.Empty;

	[Parameter]
	public bool SelectImageOnClick { get; set; }

	/// <summary>
	/// When user gets to view an image inside the image management user interface (as shown by <see cref="ShowInImageManagement"/>),
	/// this event will be called BEFORE showing it.
	/// </summary>
	[Parameter]
	public EventCallback ImageManagementOpening { get; set; }

	/// <summary>
	/// When user gets to view an image inside the image management user interface (as shown by <see cref="ShowInImageManagement"/>),
	/// this event will be called AFTER closing it.
	/// </summary>
	[Parameter]
	public EventCallback ImageManagementClosed { get; set; }

	// METHODS ****************************************************************

	private string CssClass => $"form-control form-control-sm w-100 d-flex justify-content-center align-items-center {AdditionalAttributes.SafeGetValue( "class" )} {additionalClass}"
							   .Trim();

	private string InlineCss
	{
		get
		{
			// Die Idee hier ist, dass man ein richtiges Bild sofort als Bild inline anzeigt.
			// Das hat den Vorteil, dass klar erkennbar ist, welches Bild ausgewählt wurde.
			// Es hat aber den Nachteil, dass es nicht sofort klar ist, dass es sich hier um eine klickbare Komponente handelt.
			//
			// Deshalb überlegen wir uns, ob wir es besser nicht einfach immer die Vorlage Bild verwendet wird,
			// also transp-color.png.
			// Das hat den Vorteil, dass es sofort klar ist, dass es sich hier um eine klickbare Komponente handelt.
			// Allerdings wird dann das echte Bild im Hintergrund dann nicht mehr angezeigt.
			// Das wäre aus UX-Sicht nicht so gut.
			// Wir fahren es dennoch im Moment erstmal erstmal so!

			string? imageUrl = getImageUrl();
			// No usable file on disk: a checkerboard background is shown, so the field still looks
			// clickable.
			if( imageUrl is null )
			{
				imageUrl = getCheckerboardBackgroundImageUrl();
				return $"cursor: pointer; " +
					$"background-image: url('{imageUrl}'); " +
					$"background-color: transparent; " +
					$"background-blend-mode: overlay; ";
			}

			return $"cursor: pointer; " +
				$"background-image: url('{imageUrl}'); " +
				$"background-size: contain; " +
				$"background-position: center; " +
				$"background-repeat: no-repeat; ";
		}
	}

	private string infoText => string.IsNullOrEmpty( ImageObjectId ) ? "Kein Bild. Klick zum Auswählen"
		: string.IsNullOrEmpty( getImageUrl() ) ? "Ungültiges Bild. Klick zum Auswählen"
		: "";

	private string title => string.IsNullOrEmpty( ImageObjectId ) ? "Klick zum Auswählen"
		: string.IsNullOrEmpty( getImageUrl() ) ? "Klick zum Auswählen"
		: "Klick zum Ändern";

	private string additionalClass =>
		string.IsNullOrEmpty( ImageObjectId ) ? "zp-darstellung-image-select-no-image"
		: string.IsNullOrEmpty( getImageUrl() ) ? "zp-darstellung-image-select-invalid-image"
		: "zp-darstellung-image-select-valid-image";

	private string? getImageUrl()
	{
		WebImageAsset? imageAsset = getImageAsset();
		string? iamgeFilepath = imageAsset?.GetFilePath( ImageFileVersion.Full );
		IOFileInfo? imageInfo = iamgeFilepath is null ? null : new IOFileInfo( iamgeFilepath );
		// A missing id, an unknown asset and a file deleted from disk all count as no image, and
		// the infoText, title and CSS class then report an invalid image.
		if( imageInfo is null || !imageInfo.Exists )
			return null;

		string imageUrl = MainHost.Instance.PreviewWebServer.MakeGetFileUrl( imageInfo );
		// Backslashes from the file path are turned into forward slashes so the result is a valid
		// URL path.
		imageUrl = imageUrl.Replace( '\\', '/' );

		// Beim Bild-Auflösen wird immer die selbe URL verwendet, sogar wenn das Bild neu hochgeladen wird.
		// In diesem Fall wird beim erneuten Laden der Seite dass Cache dennoch unter Umständen das Ursprungsbild liefern kann.
		// Deshalb müssen wir beim Auflösen die URL mit einem Zeit-Wert des zuletzt geschriebenen Bildes abgleichen.
		// Es gibt allerdings noch ein weiteres Problem!
		// Wir wollen DateTime.Ticks verwenden.
		// Und beim Umwandeln in einen string wollen wir immer invariant collture benutzt.
		//
		imageUrl = imageUrl + "?v=" + imageInfo.LastWriteTimeUtc.Ticks.ToString( System.Globalization.CultureInfo.InvariantCulture );
		return imageUrl;
	}

	private WebImageAsset? getImageAsset()
	{
		string? objectID = ImageObjectId;
		return !string.IsNullOrEmpty( objectID )
			? MainHost.Instance.Project.AssetManager.GetImageAssetByObjectIDLazy( objectID )
			: null;
	}

	private string getCheckerboardBackgroundImageUrl()
	{
		string? result = ZspPathHelper.CombineVirtual( InternalWebServerHost.LocalWebServerUrl, "images/transp-color.png" );
		return result ?? string.Empty;
	}

	private async Task SelectElementOrShowMenu( MouseEventArgs e )
	{
		// With an empty id or SelectImageOnClick set, a click opens the picker straight away; only
		// an existing image gets the context menu.
		if( string.IsNullOrWhiteSpace( ImageObjectId ) || SelectImageOnClick )
		{
			await SelectImage();
			return;
		}

		if( menu is not null )
			await menu.ShowAsync( e );
	}

	private async Task EditImage()
	{
		WebImageAsset? asset = getImageAsset();
		if( !AssetManagementImagesUIEditingController.CanEditImage( asset ) )
			return;

		// createEditParameters may return null, and then the editor opens without the crop-zoom
		// presets.
		bool result = await AssetManagementImagesUIEditingController.EditImageAsync( Modal, asset, createEditParameters() );
		if( result )
		{
			// The asset keeps its object id after editing, so the setter sees no change and skips
			// updateUi; StateHasChanged is what redraws the picture with the new file time in the
			// URL.
			ImageObjectId = asset.ObjectID;
			await InvokeAsync( StateHasChanged );
		}
	}

	private ImageAssetEditParameters? createEditParameters()
	{
		Size importImageSize = ImportImageSize;
		// A zero or negative width or height means no target size is set, so no fixed crop zoom is
		// forced.
		if( importImageSize.Width <= 0 || importImageSize.Height <= 0 )
			return null;

		return new ImageAssetEditParameters()
		{
			AllowResize = false,
			AllowRotate = false,
			AllowCrop = false,
			AllowCropZoom = true,
			AllowNonRectangularCrop = false,
			Clockwise = true,
			ForceCropZoomSize = ImportImageSize,
			InitialTabPage = ImageEditInitialTabPage.CropZoom
		};
	}

	private void NoImage() =>
		ImageObjectId = null;

	private async Task ShowInImageManagement()
	{
		WebImageAsset? selectedAssetInitially = getImageAsset();
		if( selectedAssetInitially is null )
			return;
		// Only the numeric ID is kept, and the asset is loaded again after the dialog, because it
		// may have been changed or removed in the meantime.
		int assetId = selectedAssetInitially.ID;

		// Opening runs before the dialog and Closed runs after the new id is set, as the parameter
		// summaries describe.
		if( ImageManagementOpening.HasDelegate )
			await ImageManagementOpening.InvokeAsync();
		await AssetManagementImagesUiDevelopmentHelper.ShowImageAssetManagement( Modal, Context.MainForm, assetId );
		WebImageAsset? selectedAssetFinally = MainHost.Instance.Project.AssetManager.GetImageAssetByID( assetId, DataCacheUsage.Default );

		// Egal als was wir hier zurück erhalten,
		// wir setzen ImageObjectId ohne irgend eine Kontrolle.
		// So kann man auch "Keine" auswählen,
		// wenn man das Bild in der Bilderverwaltung auswählt, und dort dann auf "X Entfernen" klickt.

		ImageObjectId = selectedAssetFinally?.ObjectID;

		if( ImageManagementClosed.HasDelegate )
			await ImageManagementClosed.InvokeAsync();
		// Called again after the callback, because ImageObjectId may not have changed while the
		// asset itself did.
		updateUi();
		await InvokeAsync( StateHasChanged );
	}

	private async Task SelectImage()
	{
		// The sized import is used only when both dimensions are positive; otherwise the generic
		// import runs with no size limit.
		WebImageAsset? asset = ImportImageSize.Width > 0 && ImportImageSize.Height > 0
			? await AssetManagementImagesComponentUiHelper.QuickImportImageSized( Modal, ImportImageSize )
			: await GenericSelectionComponentHelper.QuickImportImageNew( Modal );

		if( asset is not null )
		{
			// The id is assigned from the idle queue, not right here, so the change and its
			// binding callback run once the import dialog has finished.
			MainHost.Instance.IdleQueueProcessor.Add( "ImageEnterComponent.SelectImage.OK",
				() =>
				{
					ImageObjectId = asset.ObjectID;
				} );
		}
	}
}
