namespace NorvoFen.Main.Assets.Images.GenericSelection.FromOnline;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using Manina.Windows.Forms;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButtonEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Assets.Images.GenericSelection.FromOnlineHelper;
using NorvoFen.Main.Assets.Images.GenericSelection.FromOnlineStateMachine;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeGui.Progress;
using ServiceReferenceOnlineImageLibrary;

/// <summary>
/// The "online" tab of the image selection: the categories of the online image library, a search box
/// and the thumbnails of the chosen category or search, from which the user picks one (or, with
/// multi-select, several) images. The picked images are downloaded in full when the dialog is
/// confirmed. Definitions and thumbnails are kept in <see cref="ImagesDownloadCache"/> for the life of
/// the process, so going back to a category or search asks the library only once.
/// </summary>
public class ImageSelectionFromOnlineControl : DevExpressXtraUserControlBase
{
    /// <summary>The versions of an image the library hands out: the original file and a small preview.</summary>
    private const int ImageVersionOriginal = 0;
    private const int ImageVersionThumbnail = 1;

    /// <summary>Thumbnails are kept at most this many pixels wide.</summary>
    private const int ThumbnailMaxWidth = 150;

    /// <summary>How many images a search asks for.</summary>
    private const int SearchResultCount = 100;

    /// <summary>Key of the delayed search in the timer controller.</summary>
    private const int SearchTimerID = 1;

    private MyButtonEdit searchTextEdit;
    private MyListBoxWithoutBorderControl categoriesListBox;
    private ZetaImageListView thumbnailsListView;
    private MyThinBorderColoredPanel loadingPanel;
    private MyLargeLabelControl loadingLabel;

    private readonly ImageSelectionFromOnlineStateManagmentController _stateController = new();
    private readonly LocalInMemoryImagesStore _store = new();
    private readonly OneShotTimerController _timerController = new();
    private GenericImageSelectionForm _owningForm;
    private GenericImageSelectionParameters _parameters;
    private WebServiceHelper.PingResult _pingResult = new();

    /// <summary>Counts the loads; a load whose number is no longer current drops its result.</summary>
    private int _loadNumber;

    public ImageSelectionFromOnlineControl()
    {
        InitializeComponent();
    }

    public void Initialize(GenericImageSelectionForm owner, GenericImageSelectionParameters parameters)
    {
        _owningForm = owner;
        _parameters = parameters;
        thumbnailsListView.MultiSelect = parameters?.MultiSelect ?? false;
        _stateController.Connect(owner, searchTextEdit, categoriesListBox, thumbnailsListView, loadingPanel);
    }

    /// <summary>
    /// Null until <see cref="NotifyAfterFirstVisible"/> has asked the library; false when the licence
    /// does not cover its images (the dialog then offers the upgrade instead of OK).
    /// </summary>
    public bool? CanDownloadImages { get; private set; }

    private bool IsBusy => _stateController.State is ProgressState.FetchingCategories or ProgressState.GettingImageInfosOfCategory
        or ProgressState.GettingImagesOfCategory or ProgressState.GettingImagesOfSearch or ProgressState.Searching
        or ProgressState.DownloadingFullImage;

    /// <summary>One image chosen, or several with multi-select, and nothing loading.</summary>
    public bool CanOK =>
        !IsBusy && (thumbnailsListView.SelectedItems.Count == 1 ||
                    thumbnailsListView.MultiSelect && thumbnailsListView.SelectedItems.Count > 1);

    /// <summary>True while a chosen image is not yet downloaded in full.</summary>
    public bool MustDownloadSelectedImages =>
        selectedDefinitions.Any(d => ImagesDownloadCache.GetPersistantFullImage(d.ID) == null);

    private IEnumerable<OnlineImageLibraryImageDefinition> selectedDefinitions =>
        thumbnailsListView.SelectedItems
            .Select(i => (i.Tag as ImageListViewItemInfoProvider)?.ImageDefinition)
            .Where(d => d != null)
            .ToArray();

    public override void DoUpdateUI(UpdateUIInformation information)
    {
        if (information.CanDoUpdateUI(UuiController))
        {
            base.DoUpdateUI(information);

            searchTextEdit.Properties.Buttons[0].Visible = searchTextEdit.Text.Trim().Length >= 1;
            // The owner follows this control's CanOK.
            _owningForm?.PerformUpdateUI(null);
        }
    }

    /// <summary>
    /// Asks the library what this user may do, checks the connection and shows the categories, the
    /// first one chosen.
    /// </summary>
    public void NotifyAfterFirstVisible()
    {
        // The ping runs before the connectivity checks, so CanDownloadImages is set even if a check
        // throws.
        _pingResult = WebServiceHelper.Ping(this);
        CanDownloadImages = _pingResult.CanDownloadImages;
        thumbnailsListView.MultiSelect = (_parameters?.MultiSelect ?? false) && _pingResult.AllowMultiSelect;

        InternetConnectionCheckerHelper.CheckOrThrowIfNotConnected("Für die Nutzung der Online-Bilder müssen Sie mit dem Internet verbunden sein.", true, false);
        InternetConnectionCheckerHelper.CheckOrThrowZetaWebServerNotAvailable("Für die Nutzung der Online-Bilder müssen Sie mit dem Internet verbunden sein.", true, false);

        fillCategories();
    }

    /// <summary>The chosen images' downloaded files, named as in the library.</summary>
    public void FillResult(GenericImageSelectionResult result)
    {
        result.SelectedTab = GenericImageSelectionTab.Online;
        result.Results = selectedDefinitions
            .Select(d => (definition: d, path: ImagesDownloadCache.GetPersistantFullImage(d.ID)))
            .Where(x => !string.IsNullOrEmpty(x.path))
            .Select(x => new GenericImageSelectionResultItem
            {
                SelectedFilePath = new FileInfo(x.path),
                SuggestedFileName = x.definition.FileName,
            })
            .ToArray();
    }

    /// <summary>
    /// Downloads the chosen images that are not yet downloaded in full. False when that failed; the
    /// dialog then stays open.
    /// </summary>
    public bool DownloadSelectedImages()
    {
        int[] ids = selectedDefinitions
            .Where(d => ImagesDownloadCache.GetPersistantFullImage(d.ID) == null)
            .Select(d => d.ID)
            .ToArray();
        Exception error = null;

        _stateController.ChangeStateTo(ProgressState.DownloadingFullImage);
        try
        {
            BackgroundWorkerLongProgressGuiParameters parameters = new()
            {
                Worker = (_, _) =>
                {
                    error = downloadImages(ids, ImageVersionOriginal, ImagesDownloadCache.PersistFullImage);
                    return Task.CompletedTask;
                },
                Text = ids.Length == 1 ? "Downloade Bild…" : "Downloade Bilder…",
                ShowIfWorksLongerThan = BackgroundWorkerLongProgressGuiParameters.DefaultShowDelay,
                CancellationMode = BackgroundWorkerLongProgressCancellationMode.NoCancellation
            };

            // The body is empty on purpose: the download has ended when the block ends.
            using (new BackgroundWorkerLongProgressGui(parameters))
            {
            }
        }
        finally
        {
            _stateController.ChangeStateTo(ProgressState.FullImageDownloaded);
        }

        if (error != null)
        {
            MainHost.Instance.NotifyAboutException(error);
            return false;
        }

        return !MustDownloadSelectedImages;
    }

    private async void fillCategories()
    {
        int load = ++_loadNumber;
        setState(ProgressState.FetchingCategories, "Lade Kategorien…");

        OnlineImageLibraryCategoriesResult categories = null;
        Exception error = await callLibrary(ws => categories = ws.GetCategories(new OnlineImageLibraryCategoriesInformation
        {
            ApiKey = WebServiceHelper.ApiKey,
            EnvironmentInfo = WebServiceHelper.GetEnvironmentInfo6()
        }));
        if (load != _loadNumber) return;
        if (error != null)
        {
            setError(error);
            return;
        }

        _store.CurrentCategoriesInfo = categories;
        setState(ProgressState.CategoriesFetched);

        categoriesListBox.Items.Clear();
        foreach (OnlineImageLibraryCategory category in categories?.Categories ?? Array.Empty<OnlineImageLibraryCategory>())
        {
            categoriesListBox.Items.Add(new CategoryItem(category));
        }

        // Choosing the first category shows its images (SelectedIndexChanged).
        if (categoriesListBox.Items.Count > 0) categoriesListBox.SelectedIndex = 0;
        PerformUpdateUI(null);
    }

    private async void showCategory(OnlineImageLibraryCategory category)
    {
        int load = ++_loadNumber;
        _store.CurrentlySelectedCategory = category;
        thumbnailsListView.Items.Clear();
        if (category == null)
        {
            setState(ProgressState.Idle);
            return;
        }

        OnlineImageLibraryImageDefinitionsResult definitions = ImagesDownloadCache.GetOnlineImageDefinitionsByCategory(category.ID);
        if (definitions == null)
        {
            setState(ProgressState.GettingImageInfosOfCategory, "Lade Bilder…");
            Exception error = await callLibrary(ws => definitions = ws.GetImageDefinitions(new OnlineImageLibraryImageDefinitionsInformation
            {
                ApiKey = WebServiceHelper.ApiKey,
                EnvironmentInfo = WebServiceHelper.GetEnvironmentInfo6(),
                CategoryID = category.ID,
                StartIndex = 0,
                Count = category.ImageCount
            }));
            if (load != _loadNumber) return;
            if (error != null)
            {
                setError(error);
                return;
            }

            ImagesDownloadCache.PersistOnlineImageDefinitionsByCategory(category.ID, definitions);
            setState(ProgressState.ImageInfosOfCategoryGot);
        }

        await showImages(load, definitions, ProgressState.GettingImagesOfCategory, ProgressState.ImagesOfCategoryGot);
    }

    private async void search(string searchText)
    {
        string searchTerm = ImagesDownloadCache.NormalizeSearchText(searchText);
        if (searchTerm.Length < _pingResult.MinimumCharactersForSearch) return;

        int load = ++_loadNumber;
        thumbnailsListView.Items.Clear();

        OnlineImageLibraryImageDefinitionsResult definitions = ImagesDownloadCache.GetOnlineImageDefinitionsBySearchTerm(searchTerm);
        if (definitions == null)
        {
            setState(ProgressState.Searching, "Suche Bilder…");
            Exception error = await callLibrary(ws => definitions = ws.GetImageDefinitions(new OnlineImageLibraryImageDefinitionsInformation
            {
                ApiKey = WebServiceHelper.ApiKey,
                EnvironmentInfo = WebServiceHelper.GetEnvironmentInfo6(),
                SearchTerm = searchTerm,
                StartIndex = 0,
                Count = SearchResultCount
            }));
            if (load != _loadNumber) return;
            if (error != null)
            {
                setError(error);
                return;
            }

            ImagesDownloadCache.PersistOnlineImageDefinitionsBySearchTerm(searchTerm, definitions);
            setState(ProgressState.Searched);
        }

        await showImages(load, definitions, ProgressState.GettingImagesOfSearch, ProgressState.ImagesOfSearchGot);
    }

    /// <summary>Downloads the missing thumbnails of the definitions and lists them.</summary>
    private async Task showImages(int load, OnlineImageLibraryImageDefinitionsResult definitions, ProgressState gettingState, ProgressState gotState)
    {
        _store.CurrentImageDefinitions = definitions;
        OnlineImageLibraryImageDefinition[] images = definitions?.ImageDefinitions ?? Array.Empty<OnlineImageLibraryImageDefinition>();
        int[] ids = images.Select(d => d.ID).ToArray();

        if (!ImagesDownloadCache.HasAssThumbnailsDownloaded(ids))
        {
            setState(gettingState, "Lade Vorschaubilder…");
            int[] missing = ids.Where(id => !ImagesDownloadCache.HasThumbnailDownloaded(id)).ToArray();
            Exception error = await Task.Run(() => downloadImages(missing, ImageVersionThumbnail,
                content => ImagesDownloadCache.PersistThumbnailImage(content, ThumbnailMaxWidth)));
            if (load != _loadNumber) return;
            if (error != null)
            {
                setError(error);
                return;
            }
        }

        thumbnailsListView.Items.Clear();
        foreach (OnlineImageLibraryImageDefinition image in images.Where(d => ImagesDownloadCache.HasThumbnailDownloaded(d.ID)))
        {
            thumbnailsListView.Items.Add(new ImageListViewItem(ImagesDownloadCache.GetPersistantThumbnailImage(image.ID))
            {
                Text = string.IsNullOrEmpty(image.Name) ? image.FileName : image.Name,
                Tag = new ImageListViewItemInfoProvider(image),
            });
        }

        setState(gotState);
    }

    /// <summary>
    /// Downloads the images in batches no larger than the library allows and hands each one to
    /// <paramref name="persist"/>. Returns the error that stopped it, or null.
    /// </summary>
    private Exception downloadImages(int[] ids, int imageVersion, Action<OnlineImageLibraryImageContent> persist)
    {
        int batchSize = _store.CurrentCategoriesInfo?.MaxImageCountDownloadInOneBatch ?? 0;
        if (batchSize <= 0) batchSize = Math.Max(ids.Length, 1);

        foreach (int[] batch in ids.Chunk(batchSize))
        {
            OnlineImageLibraryImageDownloadResult downloaded = null;
            Exception error = callLibrarySync(ws => downloaded = ws.DownloadImages(new OnlineImageLibraryImageDownloadInformation
            {
                ApiKey = WebServiceHelper.ApiKey,
                EnvironmentInfo = WebServiceHelper.GetEnvironmentInfo6(),
                ImageIDs = batch,
                ImageVersion = imageVersion
            }));
            if (error != null) return error;

            foreach (OnlineImageLibraryImageContent content in downloaded?.Images ?? Array.Empty<OnlineImageLibraryImageContent>())
            {
                persist(content);
            }
        }

        return null;
    }

    private Task<Exception> callLibrary(Action<OnlineImageLibraryClient> call) => Task.Run(() => callLibrarySync(call));

    /// <summary>One call to the library, behind the proxy dialog. Returns the error it ended with, or null.</summary>
    private Exception callLibrarySync(Action<OnlineImageLibraryClient> call)
    {
        Exception error = null;
        try
        {
            OnlineImageLibraryClient ws = WebServiceManager.Current.OnlineImageLibraryWS;
            WebServiceManager.GuardWebServiceCall(
                delegate { ws.DoProxyProtect(this, delegate { call(ws); }); },
                x => error = x,
                null);
        }
        catch (Exception x)
        {
            x.LogError("Error while calling the online image library.");
            error = x;
        }

        return error;
    }

    private void setState(ProgressState state, string busyText = null)
    {
        _stateController.ChangeStateTo(state);
        loadingLabel.Text = busyText ?? string.Empty;
        loadingPanel.Visible = IsBusy;
        PerformUpdateUI(null);
    }

    private void setError(Exception error)
    {
        _stateController.ChangeStateTo(ProgressState.Error);
        loadingLabel.Text = $"Die Online-Bilder konnten nicht geladen werden: {error.Message}";
        loadingPanel.Visible = true;
        PerformUpdateUI(null);
    }

    private void searchTextEdit_TextChanged(object sender, EventArgs e)
    {
        PerformUpdateUI(null);
        if (string.IsNullOrWhiteSpace(searchTextEdit.Text))
        {
            _timerController.Stop(SearchTimerID);
            clearSearch();
        }
        else
        {
            _timerController.RunDelayed(SearchTimerID, SystemInformation.MouseHoverTime, () => search(searchTextEdit.Text));
        }
    }

    private void searchTextEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
    {
        if (e.Button.Index == 0)
        {
            searchTextEdit.Text = string.Empty;
        }
        else
        {
            _timerController.Stop(SearchTimerID);
            search(searchTextEdit.Text);
        }
    }

    /// <summary>Without a search the chosen category's images show again.</summary>
    private void clearSearch()
    {
        if (_store.CurrentlySelectedCategory != null) showCategory(_store.CurrentlySelectedCategory);
    }

    private sealed class CategoryItem
    {
        public CategoryItem(OnlineImageLibraryCategory category) => Category = category;

        public OnlineImageLibraryCategory Category { get; }

        public override string ToString() => $"{Category.Name} ({Category.ImageCount})";
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            ((IDisposable)_timerController).Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        searchTextEdit = new MyButtonEdit();
        categoriesListBox = new MyListBoxWithoutBorderControl();
        thumbnailsListView = new ZetaImageListView();
        loadingPanel = new MyThinBorderColoredPanel();
        loadingLabel = new MyLargeLabelControl();
        var leftPanel = new Panel();
        SuspendLayout();

        searchTextEdit.Dock = DockStyle.Top;
        searchTextEdit.Name = "searchTextEdit";
        searchTextEdit.Properties.NullValuePrompt = "Bilder suchen…";
        searchTextEdit.Properties.Buttons.AddRange(new[]
        {
            new EditorButton(ButtonPredefines.Close) { Visible = false },
            new EditorButton(ButtonPredefines.Search),
        });
        searchTextEdit.TextChanged += searchTextEdit_TextChanged;
        searchTextEdit.ButtonClick += searchTextEdit_ButtonClick;
        // Return starts the search at once and does not reach the form (no OK).
        searchTextEdit.PreviewKeyDown += (_, e) => e.IsInputKey = e.KeyCode == Keys.Return;
        searchTextEdit.KeyDown += (_, e) =>
        {
            if (e.KeyCode != Keys.Return) return;
            e.Handled = true;
            _timerController.Stop(SearchTimerID);
            search(searchTextEdit.Text);
        };

        categoriesListBox.Dock = DockStyle.Fill;
        categoriesListBox.Name = "categoriesListBox";
        categoriesListBox.SelectedIndexChanged += (_, _) =>
        {
            if (DesignModeHelper.IsDesignMode) return;
            // A category chosen while a search is shown ends the search.
            if (!string.IsNullOrWhiteSpace(searchTextEdit.Text))
            {
                _store.CurrentlySelectedCategory = (categoriesListBox.SelectedItem as CategoryItem)?.Category;
                searchTextEdit.Text = string.Empty;
                return;
            }

            showCategory((categoriesListBox.SelectedItem as CategoryItem)?.Category);
        };

        leftPanel.Dock = DockStyle.Left;
        leftPanel.Width = 200;
        leftPanel.Controls.Add(categoriesListBox);
        leftPanel.Controls.Add(searchTextEdit);

        loadingLabel.Dock = DockStyle.Fill;
        loadingLabel.Name = "loadingLabel";
        loadingPanel.Dock = DockStyle.Top;
        loadingPanel.Height = 40;
        loadingPanel.Name = "loadingPanel";
        loadingPanel.Visible = false;
        loadingPanel.Controls.Add(loadingLabel);

        thumbnailsListView.Dock = DockStyle.Fill;
        thumbnailsListView.Name = "thumbnailsListView";
        thumbnailsListView.BorderStyle = BorderStyle.None;
        thumbnailsListView.ThumbnailSize = new Size(ThumbnailMaxWidth, ThumbnailMaxWidth);
        thumbnailsListView.SelectionChanged += (_, _) => PerformUpdateUI(null);
        thumbnailsListView.ItemDoubleClick += (_, _) =>
        {
            if (_owningForm != null && _owningForm.GetCanOK()) _owningForm.CloseWithOK();
        };

        Controls.Add(thumbnailsListView);
        Controls.Add(loadingPanel);
        Controls.Add(leftPanel);
        Name = "ImageSelectionFromOnlineControl";
        Size = new Size(640, 420);
        ResumeLayout(false);
    }
}
