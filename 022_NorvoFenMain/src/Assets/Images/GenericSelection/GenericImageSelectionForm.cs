/*
 * Shows a modal dialog for picking one or more images from up to four sources: the local computer,
 * royalty-free online images, images already imported into the project, and Unsplash. Each source
 * has its own child control on a tab page, and a separate header control switches between them.
 * Initialize must run before the form loads. It trims the visible-tab flags, initializes the child
 * control of each visible source, builds the header items, and sets the title and the no-image
 * button. The OK handler pushes control state into items, may download online images, checks
 * sizes, and can import the chosen files as project assets in a background worker. GetResult then
 * builds the selection and merges in the asset IDs and file names recorded by that import.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using MoreLinq;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Assets.Images.GenericSelection.FromImported;
using NorvoFen.Main.Assets.Images.GenericSelection.FromOnline;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeGui.Progress;
using Zeta.VoyagerLibrary.Core.WinForms.Persistance;
using System.Drawing;
using DevExpress.XtraTab;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.Specialized.GeneralChildTabHeaderControl;
using NorvoFen.ExtendedControls.Core.Specialized.InDialogTabHeaderControl;
using NorvoFen.Main.Assets.Images.GenericSelection.FromComputerSimple;
using NorvoFen.Main.Assets.Images.GenericSelection.FromUnsplash;
using NorvoFen.Main.PageContent.Articles.Common.CodeEditing.ImagesHandling.Preparation;
using NorvoFen.Main.PageContent.Articles.Common.Creation;
using NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using Zeta.VoyagerLibrary.Core.Tools.Imaging;
using NorvoFen.CommonInterfaces;
using ZetaShortPaths;

namespace NorvoFen.Main.Assets.Images.GenericSelection;

/// <summary>
/// The public Disable/Enable and NotifyCancellation methods only flip flags. DoUpdateUI and the
/// FormClosing handler read those flags, so they take effect on the next UI update or close
/// attempt.
/// </summary>
public class GenericImageSelectionForm:DevExpressXtraFormBase
{
    public GenericImageSelectionForm()
    {
        InitializeComponent();
        // Whether the footer table panel draws its layout grid comes from a shared configuration
        // helper.
        tablePanel1.ShowGrid = FieldCreationImplTablePanel.ConfigShowGridTyped();
        // Keeps the designer caption so that the license-limit mode, which swaps in a different
        // caption, can be detected by comparing the button text against it.
        _initialOKButtonText = buttonOK.Text;
    }

    /// <summary>
    /// Assigned by Initialize. The Load handler and most other methods read it, so Initialize has
    /// to be called before the form is shown.
    /// </summary>
    private GenericImageSelectionParameters _parameters = null!;
    /// <summary>
    /// Set only by the no-image button. That button's DialogResult is OK, so the form closes as
    /// accepted and GetResult reports NoImage without asking any tab.
    /// </summary>
    private bool _noImage;
    /// <summary>
    /// While true, DoUpdateUI disables every footer button and FormClosing refuses to close the
    /// form.
    /// </summary>
    private bool _cancellationPending;
    /// <summary>
    /// Set during lengthy processing. It disables the header and the buttons as well, and it also
    /// blocks closing.
    /// </summary>
    private bool _disabled;
    private readonly string _initialOKButtonText;
    /// <summary>
    /// Holds the result of the last auto-import. GetResult copies asset IDs and suggested names
    /// from it onto items whose file paths match.
    /// </summary>
    private GenericImageSelectionResult? _lastImportResult;
    /// <summary>
    /// Records the tabs whose control has already received NotifyAfterFirstVisible, so that call
    /// happens at most once per tab for each form instance.
    /// </summary>
    private readonly List<GenericImageSelectionTab> _initialized = new();
    /// <summary>
    /// When non-empty, GetResult treats these paths as a computer-tab selection and does not ask
    /// the selected tab's control.
    /// </summary>
    private string[]? _browsed;

    public override void DoUpdateUI(UpdateUIInformation information)
    {
        // Returns early whenever the base update controller says an update is not allowed right
        // now.
        if (!information.CanDoUpdateUI(base.UuiController)) return;

        base.DoUpdateUI(information);
        // The return comes before the header is re-enabled, so while cancellation is pending the
        // header keeps whatever state it had.
        if (_cancellationPending)
        {
            buttonOK.Enabled = false;
            buttonCancel.Enabled = false;
            buttonNoImage.Enabled = false;
            return;
        }

        // Everything is enabled first, OK is then narrowed per tab, and finally the _disabled
        // block overrides it all. The order matters: the _disabled check has to come last so that
        // it wins over any tab's CanOK.
        textTabsSmallControl1.Enabled = true;
        buttonCancel.Enabled = true;
        buttonNoImage.Enabled = true;
        buttonOK.Enabled = true;

        if (tabControl.SelectedTabPage == computerTabPage)
        {
            buttonOK.Enabled = imageSelectionFromComputerControl1.CanOK;
        }
        else if (tabControl.SelectedTabPage == onlineTabPage)
        {
            buttonOK.Enabled = imageSelectionFromOnlineControl1.CanOK;
        }
        else if (tabControl.SelectedTabPage == importedTabPage)
        {
            buttonOK.Enabled = imageSelectionFromImportedControl1.CanOK;
        }
        else if (tabControl.SelectedTabPage == unsplashTabPage)
        {
            buttonOK.Enabled = imageSelectionFromUnsplashControl1.CanOK;
        }
        else if (tabControl.SelectedTabPage == null)
        {
            buttonOK.Enabled = false;
        }
        else
        {
            // Any other page throws. A new tab page would need a branch here, in GetResult, in
            // FillControlsToItem and in both header switch statements.
            throw new ArgumentOutOfRangeException($"Unexpected selected tab page „{tabControl.SelectedTabPage}“.");
        }

        if (_disabled)
        {
            textTabsSmallControl1.Enabled = false;
            buttonCancel.Enabled = false;
            buttonNoImage.Enabled = false;
            buttonOK.Enabled = false;
        }
    }

    /// <summary>
    /// Meant to be paired with EnableOnLengthyProcessing. Until that call the user cannot close the
    /// form, because FormClosing checks the same flag.
    /// </summary>
    public void DisableOnLengthyProcessing()
    {
        _disabled = true;
        PerformUpdateUI(null);
    }

    public void EnableOnLengthyProcessing()
    {
        _disabled = false;
        PerformUpdateUI(null);
    }

    /// <summary>
    /// Changes the caller's parameters object in place, so flags removed here stay removed in the
    /// caller's instance. For example, VisibleTabs Computer|Online|Unsplash with Unsplash
    /// unavailable becomes Computer|Online.
    /// </summary>
    public void Initialize(GenericImageSelectionParameters parameters)
    {
        if (!UnsplashImageSelectHelper.CanUseUnsplash)
            parameters.VisibleTabs &= ~GenericImageSelectionTab.Unsplash;

        if (!OnlineImageSelectHelper.CanUseOnlineImages)
            parameters.VisibleTabs &= ~GenericImageSelectionTab.Online;

        _parameters = parameters;

        // The imported tab is dropped when the project has zero selectable image assets.
        if (
            _parameters.VisibleTabs.HasFlag(GenericImageSelectionTab.Imported)
            && MainHost.Instance.Project.AssetManager
                .CountSelectableAssetsByType(AssetType.Image) <= 0
        )
            _parameters.VisibleTabs &= ~GenericImageSelectionTab.Imported;

        // Only the child controls of visible tabs receive Initialize. Hidden sources are never
        // initialized.
        if (_parameters.VisibleTabs.HasFlag(GenericImageSelectionTab.Computer))
            initializeTabComputer();
        if (_parameters.VisibleTabs.HasFlag(GenericImageSelectionTab.Online))
            initializeTabOnline();
        if (_parameters.VisibleTabs.HasFlag(GenericImageSelectionTab.Imported))
            initializeTabImported();
        if (_parameters.VisibleTabs.HasFlag(GenericImageSelectionTab.Unsplash))
            initializeTabUnsplash();

        // Header items are built after the flags are final, so the header never offers a source
        // that was removed above.
        reorderLinks();

        buttonNoImage.Visible = parameters.AllowNoImage;
        // Hides the button's table column as well as the button itself, so the remaining buttons
        // don't leave an empty slot.
        buttonNoImage.SetParentTablePanelColumnVisibility(parameters.AllowNoImage, true);

        // The dialog title follows the multi-select setting.
        Text = parameters.MultiSelect
            ? Resources.SelectImages
            : Resources.SelectImage;
    }

    /// <summary>
    /// Puts the OK button into license-limit mode: the column is widened to 255 and the caption
    /// changes. buttonOK_Click then shows a license message instead of accepting. The text guard
    /// makes repeated calls harmless.
    /// </summary>
    private void SetLicenseTooLow()
    {
        if (buttonOK.Text == _initialOKButtonText)
        {
            setOkButton(250 /*DPI-unaware measure*/, ArticlesCreationResources.OKBusiness);
        }
    }

    /// <summary>
    /// Reverses SetLicenseTooLow. Passing 93 gives a column width of 98, which matches the designer
    /// width of the OK column.
    /// </summary>
    private void restoreLicenseTooLow()
    {
        if (buttonOK.Text != _initialOKButtonText)
        {
            setOkButton(93 /*DPI-unaware measure*/, _initialOKButtonText);
        }
    }

    /// <summary>
    /// The column width is the given value plus 5. For example, 250 becomes 255 and 93 becomes 98.
    /// </summary>
    private void setOkButton(int newWidthDpiUnaware, string text)
    {
        buttonOK.SetParentTablePanelColumnWidth(
            newWidthDpiUnaware /*DPI-unaware measure*/ + 5 /*just a little reserve. Never fill it all, stupid.*/);
        buttonOK.Text = text;
    }

    /// <summary>
    /// The header order is Computer, Online, Unsplash, Imported. This is independent of the order
    /// of the designer's tab pages, which is computer, online, imported, unsplash.
    /// </summary>
    private void reorderLinks()
    {
        var infos = new List<BaseHeaderItemInfo>();

        if (_parameters.VisibleTabs.HasFlag(GenericImageSelectionTab.Computer))
            infos.Add(new() { Title = Resources.MyPC, Tag = GenericImageSelectionTab.Computer });

        if (_parameters.VisibleTabs.HasFlag(GenericImageSelectionTab.Online))
            infos.Add(new() { Title = Resources.RoyaltyFreeImages, Tag = GenericImageSelectionTab.Online });

        if (_parameters.VisibleTabs.HasFlag(GenericImageSelectionTab.Unsplash))
            infos.Add(new() { Title = "Unsplash", Tag = GenericImageSelectionTab.Unsplash });

        if (_parameters.VisibleTabs.HasFlag(GenericImageSelectionTab.Imported))
            infos.Add(new() { Title = Resources.ImportedImages, Tag = GenericImageSelectionTab.Imported });
        // With one source or none the header is hidden. Its items are still set, so the selection
        // logic keeps working.
        if (infos.Count <= 1)
            textTabsSmallControl1.Visible = false;

        textTabsSmallControl1.SetItems(infos.ToArray(), 0);
    }

    /// <summary>
    /// Precedence is the no-image flag first, then browsed paths, then the selected tab's control.
    /// Afterwards the items are merged with the last import. buttonOK_Click calls this for
    /// validation and import, and callers read the final result through it.
    /// </summary>
    public GenericImageSelectionResult GetResult()
    {
        var result = new GenericImageSelectionResult();
        if (_noImage)
        {
            result.NoImage = true;
        }
        else if (_browsed is not null && _browsed.Any())
        {
            result.SelectedTab = GenericImageSelectionTab.Computer;
            // Each browsed path string becomes a FileInfo-based item, so the result has the same
            // count and order as the browsed paths.
            result.Results = _browsed.Select(
                (b) => new GenericImageSelectionResultItem { SelectedFilePath = new FileInfo(b) }).ToArray();
        }
        else
        {
            result.NoImage = false;
            if (tabControl.SelectedTabPage == computerTabPage)
            {
                imageSelectionFromComputerControl1.FillResult(result);
            }
            else if (tabControl.SelectedTabPage == onlineTabPage)
            {
                imageSelectionFromOnlineControl1.FillResult(result);
            }
            else if (tabControl.SelectedTabPage == unsplashTabPage)
            {
                imageSelectionFromUnsplashControl1.FillResult(result);
            }
            else if (tabControl.SelectedTabPage == importedTabPage)
            {
                imageSelectionFromImportedControl1.FillResult(result);
                // Unless the parameters allow asset IDs to be returned, the IDs that the
                // imported-tab control filled in are cleared, leaving only file paths.
                if (!_parameters.AllowAssetOidReturnValue)
                {
                    result.Results.ForEach(r=>r.SelectedImageAssetObjectID=null);
                }
            }
            else
            {
                // Unlike DoUpdateUI, a null selection throws here.
                throw new ArgumentOutOfRangeException();
            }
        }

        // For each imported entry, only the first result item whose file path matches through
        // EqualsNoCase receives that entry's asset ID and suggested name. Items without a match
        // keep their values.
        if (_lastImportResult?.Results is not null && result.Results is not null)
        {
            foreach (var resultItem in _lastImportResult.Results)
            {
                var withName = result.Results
                    .FirstOrDefault(d => d.SelectedFilePath.EqualsNoCase(resultItem.SelectedFilePath));
                if (withName is not null)
                {
                    withName.SelectedImageAssetObjectID = resultItem.SelectedImageAssetObjectID;
                    withName.SuggestedFileName = resultItem.SuggestedFileName;
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Each tab control receives the form itself and the shared parameters object.
    /// </summary>
    private void initializeTabComputer()
    {
        imageSelectionFromComputerControl1.Initialize(this, _parameters);
    }

    private void initializeTabOnline()
    {
        imageSelectionFromOnlineControl1.Initialize(this, _parameters);
    }

    private void initializeTabImported()
    {
        imageSelectionFromImportedControl1.Initialize(this, _parameters);
    }

    private void initializeTabUnsplash()
    {
        imageSelectionFromUnsplashControl1.Initialize(this, _parameters);
    }

    /// <summary>
    /// An exception escaping an async void handler can't be observed by the caller, so everything
    /// is caught and passed to the host's exception notification.
    /// </summary>
    private async void GenericImageSelectionForm_Load(object sender, EventArgs e)
    {
        try
        {
            // Saved window state is restored with a suggested zoom of 70 percent and no fixed
            // aspect ratio. FormClosing saves the state again.
            var restoreInfo = new RestoreInformation()
            {
                RespectWindowRatio = false,
                SuggestZoomPercent = 70
            };
            MainHost.Instance.ApplicationLifetimeStorage.RestoreState(this, restoreInfo);

            CenterToParent();

            // Both awaits finish before the UI refresh and the first tab selection, so the tab
            // controls see filled data when they first become visible.
            await InitiallyFillLists();
            await FillItemToControls();

            PerformUpdateUI(null);
            // Set before the initial tab selection below, so the header handler already sees it as
            // true when it creates its redraw pauser.
            LoadFinished = true;

            //initialize by tab
            switch (_parameters.FirstTab)
            {
                // None falls back to the computer source.
                case GenericImageSelectionTab.None:
                case GenericImageSelectionTab.Computer:
                    textTabsSmallControl1.SelectItemByTag(GenericImageSelectionTab.Computer);
                    break;
                case GenericImageSelectionTab.Online:
                    textTabsSmallControl1.SelectItemByTag(GenericImageSelectionTab.Online);
                    break;
                case GenericImageSelectionTab.Unsplash:
                    textTabsSmallControl1.SelectItemByTag(GenericImageSelectionTab.Unsplash);
                    break;
                case GenericImageSelectionTab.Imported:
                    textTabsSmallControl1.SelectItemByTag(GenericImageSelectionTab.Imported);
                    break;
                default:
                    // Any other value, such as several flags combined, throws and ends up in the
                    // catch below.
                    throw new ArgumentOutOfRangeException();
            }
        }
        catch (Exception ex)
        {
            MainHost.Instance.NotifyAboutException(ex);
        }
    }

    /// <summary>
    /// Passed to ControlRedrawPauser in the header selection handler.
    /// </summary>
    private bool LoadFinished { get; set; }

    /// <summary>
    /// Refreshes the UI first, so the answer reflects the selected tab's current CanOK and the
    /// flags, not a stale button state.
    /// </summary>
    public bool GetCanOK()
    {
        PerformUpdateUI(null);
        return buttonOK.Enabled;
    }

    private void buttonNoImage_Click(object sender, EventArgs e)
    {
        // Only sets the flag. The button's designer DialogResult of OK is what closes the form.
        _noImage = true;
    }

    /// <summary>
    /// Only the selected tab's control pushes its state. A null selection throws.
    /// </summary>
    protected override async Task FillControlsToItem()
    {
        await base.FillControlsToItem();

        if (tabControl.SelectedTabPage == computerTabPage)
        {
            imageSelectionFromComputerControl1.FillControlsToItem();
        }
        else if (tabControl.SelectedTabPage == onlineTabPage)
        {
            imageSelectionFromOnlineControl1.FillControlsToItem();
        }
        else if (tabControl.SelectedTabPage == importedTabPage)
        {
            imageSelectionFromImportedControl1.FillControlsToItem();
        }
        else if (tabControl.SelectedTabPage == unsplashTabPage)
        {
            imageSelectionFromUnsplashControl1.FillControlsToItem();
        }
        else
        {
            throw new ArgumentOutOfRangeException();
        }
    }

    /// <summary>
    /// The OK button's DialogResult is OK, so the dialog closes after the click unless the handler
    /// resets DialogResult to None. Every rejection path below does that.
    /// </summary>
    private async void buttonOK_Click(object sender, EventArgs e)
    {
        try
        {
            // The caption differs only when SetLicenseTooLow has switched in the business caption.
            // In that case the else branch shows a license dialog instead of accepting.
            if (buttonOK.Text == _initialOKButtonText)
            {
                // Clearing DialogResult while awaiting keeps the modal dialog open while the
                // handler is suspended. The saved value is restored once filling is done.
                var before = DialogResult;
                DialogResult = DialogResult.None;
                await FillControlsToItem();
                DialogResult = before;

                if (tabControl.SelectedTabPage == onlineTabPage)
                {
                    if (imageSelectionFromOnlineControl1.MustDownloadSelectedImages)
                    {
                        // If the download fails, the dialog stays open.
                        if (!imageSelectionFromOnlineControl1.DownloadSelectedImages())
                        {
                            DialogResult = DialogResult.None;
                            return;
                        }
                    }
                }
                else if (tabControl.SelectedTabPage == computerTabPage)
                {
                    imageSelectionFromComputerControl1.RememberPath();
                }

                // Set before validation, so every failing check below has to reset it to None.
                DialogResult = DialogResult.OK;

                // ExactSize takes precedence over MinSize. It is only supported together with
                // AllowOnlyPng; otherwise NotSupportedException is thrown and reported by the
                // catch.
                if (!_parameters.ExactSize.IsEmpty)
                {
                    if (_parameters.AllowOnlyPng)
                    {
                        var result = GetResult();
                        foreach (var item in result.Results!)
                        {
                            var imgSize = item.SelectedFilePath.GetImageDimensions();
                            // The check stops at the first item that has different pixel
                            // dimensions or a non-PNG extension. The warning asks for a PNG of
                            // exactly the configured width and height.
                            if (imgSize != _parameters.ExactSize
                                || !item.SelectedFilePath.Extension.EqualsNoCase(".png"))
                            {
                                var msg =
                                    $"Bitte wählen Sie PNG-Bild aus, das exakt {_parameters.ExactSize.Width}×{_parameters.ExactSize.Height} Pixel groß ist.";
                                MainHost.Instance.MessageBoxShow(
                                    this,
                                    msg,
                                    RuntimeBaseConfiguration.ApplicationTitle,
                                    buttons: MessageBoxButtons.OK,
                                    icon: MessageBoxIcon.Warning);
                                DialogResult = DialogResult.None;
                                return;
                            }
                        }
                    }
                    else
                    {
                        throw new NotSupportedException();
                    }
                }
                else if (!_parameters.MinSize.IsEmpty)
                {
                    var result = GetResult();
                    var problems = new List<string>();
                    foreach (var item in result.Results!)
                    {
                        if (!item.SelectedFilePath.IsSvgImage())
                        {
                            var imgSize = item.SelectedFilePath.GetImageDimensions();
                            // Because && binds tighter than ||, this reads as (width set and too
                            // narrow) or (height set and too low).
                            if (_parameters.MinSize.Width > 0 && imgSize.Width < _parameters.MinSize.Width
                                                              || _parameters.MinSize.Height > 0 &&
                                                              imgSize.Height < _parameters.MinSize.Height)
                            {
                                // Example: with MinSize 800×0 and an image of 640×480, only the
                                // width form is used and it reports 640 against 800 pixels wide.
                                string wh;
                                if (_parameters.MinSize.Width > 0)
                                {
                                    if (_parameters.MinSize.Height > 0)
                                        wh =
                                            $"Ist: {imgSize.Width}×{imgSize.Height} Pixel. Soll: mindestens {_parameters.MinSize.Width}×{_parameters.MinSize.Height} Pixel";
                                    else
                                        wh =
                                            $"Ist: {imgSize.Width} Pixel breit. Soll: mindestens {_parameters.MinSize.Width} Pixel breit";
                                }
                                else
                                {
                                    wh =
                                        $"Ist: {imgSize.Height} Pixel hoch. Soll: mindestens {_parameters.MinSize.Height} Pixel hoch";
                                }

                                problems.Add($"Bild „{item.SelectedFilePath.Name}“ ist zu klein ({wh}).");
                            }
                        }
                    }

                    if (problems.Any())
                    {
                        MainHost.Instance.MessageBoxShow(this,
                            string.Join(Environment.NewLine, problems).Trim(),
                            RuntimeBaseConfiguration.ApplicationTitle, buttons: MessageBoxButtons.OK,
                            icon: MessageBoxIcon.Warning);
                        DialogResult = DialogResult.None;
                        return;
                    }
                }

                // Auto-import only runs after validation has passed and only for the computer and
                // online sources. The items it mutates are stored for later GetResult calls.
                if (
                    DialogResult == DialogResult.OK
                    && _parameters.AutoImportAsNewAssets
                    && (tabControl.SelectedTabPage == computerTabPage
                        || tabControl.SelectedTabPage == onlineTabPage))
                {
                    var result = GetResult();
                    doImportImagesAsAssets(result);
                }
            }
            else
            {
                // License-limit mode shows the Unsplash or the CC0 message depending on the tab,
                // and keeps the dialog open.
                if (tabControl.SelectedTabPage == unsplashTabPage)
                {
                    using var form = new LicenseLimitExeededUnsplashImagesMessageBoxForm();
                    form.ShowDialog(this);
                    DialogResult = DialogResult.None;
                }
                else
                {
                    using var form = new LicenseLimitExeededCc0ImagesMessageBoxForm();
                    form.ShowDialog(this);
                    DialogResult = DialogResult.None;
                }
            }
        }
        catch (Exception ex)
        {
            MainHost.Instance.NotifyAboutException(ex);
        }
    }

    /// <summary>
    /// The worker runs with a progress GUI that appears only if the work takes longer than the
    /// default delay. Items in the result are changed in place, so the caller's result object
    /// receives the new IDs as well.
    /// </summary>
    private void doImportImagesAsAssets(GenericImageSelectionResult result)
    {
        var parameters = new BackgroundWorkerLongProgressGuiParameters
            {
                ShowIfWorksLongerThan = BackgroundWorkerLongProgressGuiParameters.DefaultShowDelay,
                Worker = (sender, _) =>
                {
                    // Applies the host culture inside the worker.
                    MainHost.Instance.ApplyCulture();
                    var worker = (BackgroundWorkerLongProgress)sender;
                    var project = MainHost.Instance.Project;
                    var category = project
                        .AssetManager
                        .GetImageAssetAutoImportedCategory(StoreInformation.All);
                    foreach (var item in result.Results!)
                    {
                        // Cancellation is checked before each item. If it throws, items imported
                        // earlier keep their new IDs, but _lastImportResult is not assigned,
                        // because the throw skips that line.
                        worker.CheckThrowCancel();
                        // The order position is one past the category's highest position, read
                        // fresh for each item.
                        var assetImage = new WebImageAsset(project)
                        {
                            CategoryID = category.ID,
                            OrderPosition = category.HighestAssetOrderPosition + 1,
                            Compression = project.SettingsImages.DefaultCompression
                        };
                        // Only the width is capped, at the project's maximum original width. The
                        // height is left unlimited.
                        var importer = new WebImageImportFormat
                        {
                            DstType = ImageImportDestinationFormat.OriginalWithHandler,
                            SetMaxWidth = true, // For original
                            SetMaxHeight = false, // For simplification. This is autoimport, the size does not matter
                            MaxWidth = project.SettingsImages.MaxOriginalImageWidth
                        };
                        // An empty or null suggested name falls back to the file's own name.
                        var filename = item.SuggestedFileName;
                        if (string.IsNullOrEmpty(filename))
                        {
                            filename = item.SelectedFilePath.Name;
                        }
                        WebImageAssetImportController.SafeImport(StoreInformation.All,
                            actWebImageAsset: assetImage,
                            actFile: item.SelectedFilePath,
                            suggestedImageFilename: filename,
                            imageWidthHeight: importer,
                            copyImage: true);
                        // Records the new asset's ID and its visual output file name on the item,
                        // for the merge in GetResult.
                        item.SelectedImageAssetObjectID = assetImage.ObjectID;
                        item.SuggestedFileName = assetImage.GetVisualOutputFileName(ImageFileVersion3.None);
                    }

                    // Written inside the worker delegate. GetResult reads it after the import has
                    // run.
                    _lastImportResult = result;
                    return Task.CompletedTask;
                },
                Text = result.Results!.Length == 1
                    ? "Importiere Bild…"
                    : "Importiere Bilder…"
            };
        // The progress GUI is owned by the host's current active form.
        parameters.OwnerForm = MainHost.GetIntelligentActiveForm();
        parameters.CancellationMode = BackgroundWorkerLongProgressCancellationMode.CancelWithoutRealTimeChance;
        // The import starts when the progress GUI is constructed inside this empty using block,
        // and disposal follows right after construction returns.
        using (new BackgroundWorkerLongProgressGui(parameters))
        {
        }
    }

    private void GenericImageSelectionForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        // This refusal applies to every close path, including the Cancel button and
        // CloseWithCancel.
        if (_disabled || _cancellationPending)
        {
            e.Cancel = true;
            return;
        }

        // Window state is saved only when the close is allowed to go ahead.
        MainHost.Instance.ApplicationLifetimeStorage.SaveState(this);
    }

    /// <summary>
    /// The source is read from the header's selected item rather than from the page, so the header
    /// and the tab pages must stay in sync. A null CanDownloadImages counts as allowed.
    /// </summary>
    private void tabControl_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
    {
        PerformUpdateUI(null);
        var tab = (GenericImageSelectionTab)textTabsSmallControl1.GetSelectedHeaderItem().Tag;
        switch (tab)
        {
            case GenericImageSelectionTab.Computer:
                restoreLicenseTooLow();
                break;
            case GenericImageSelectionTab.Online:
                // If the online source cannot download images, OK switches to license mode.
                // Otherwise the normal caption is restored.
                if (imageSelectionFromOnlineControl1.CanDownloadImages.GetValueOrDefault(true))
                    restoreLicenseTooLow();
                else
                    SetLicenseTooLow();
                break;
            case GenericImageSelectionTab.Unsplash:
                if (imageSelectionFromUnsplashControl1.CanDownloadImages.GetValueOrDefault(true))
                    restoreLicenseTooLow();
                else
                    SetLicenseTooLow();
                break;
            case GenericImageSelectionTab.Imported:
                restoreLicenseTooLow();
                break;
            default:
                throw new IndexOutOfRangeException();
        }
    }

    /// <summary>
    /// Goes through PerformClick so all validation and the optional import run. Nothing happens if
    /// OK is currently disabled.
    /// </summary>
    public void CloseWithOK()
    {
        PerformUpdateUI(null);
        if (buttonOK.Enabled)
        {
            buttonOK.PerformClick();
        }
    }

    /// <summary>
    /// FormClosing can still veto this close while the form is disabled or cancellation is pending.
    /// </summary>
    public void CloseWithCancel()
    {
        DialogResult = DialogResult.Cancel;
        Close();
    }

    public void NotifyCancellationPending()
    {
        // No UI refresh happens here. The buttons change on the next DoUpdateUI.
        _cancellationPending = true;
    }

    public void NotifyCancellationNotPending()
    {
        _cancellationPending = false;
    }

    /// <summary>
    /// On the first selection of each source, its control gets NotifyAfterFirstVisible once, and
    /// then its page is shown, all inside a redraw pauser.
    /// </summary>
    private void textTabsSmallControl1_SelectedIndexChanged(object sender, SelectedHeaderItemChangedEventArgs e)
    {
        var tab = (GenericImageSelectionTab)e.SelectedItem.Tag;
        switch (tab)
        {
            case GenericImageSelectionTab.Computer:
                using (new ControlRedrawPauser(this, LoadFinished))
                {
                    if (!_initialized.Contains(tab))
                    {
                        _initialized.Add(tab);
                        this.imageSelectionFromComputerControl1.NotifyAfterFirstVisible();
                    }

                    tabControl.SelectedTabPage = computerTabPage;
                }

                break;
            case GenericImageSelectionTab.Online:
                using (new ControlRedrawPauser(this, LoadFinished))
                {
                    try
                    {
                        // The tab is marked before the notification runs, so a failing
                        // notification is not retried. The finally block still switches the page.
                        if (!_initialized.Contains(tab))
                        {
                            _initialized.Add(tab);
                            this.imageSelectionFromOnlineControl1.NotifyAfterFirstVisible();
                        }
                    }
                    finally
                    {
                        tabControl.SelectedTabPage = onlineTabPage;
                    }
                }

                break;
            case GenericImageSelectionTab.Imported:
                using (new ControlRedrawPauser(this, LoadFinished))
                {
                    if (!_initialized.Contains(tab))
                    {
                        _initialized.Add(tab);
                        this.imageSelectionFromImportedControl1.NotifyAfterFirstVisible();
                    }

                    tabControl.SelectedTabPage = importedTabPage;
                }

                break;
            case GenericImageSelectionTab.Unsplash:
                using (new ControlRedrawPauser(this, LoadFinished))
                {
                    if (!_initialized.Contains(tab))
                    {
                        _initialized.Add(tab);
                        this.imageSelectionFromUnsplashControl1.NotifyAfterFirstVisible();
                    }

                    tabControl.SelectedTabPage = unsplashTabPage;
                }

                break;
            default:
                throw new IndexOutOfRangeException();
        }
    }

    /// <summary>
    /// Disposes the designer container when it is set, then the base form.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        formBottomPanel1 = new FormBottomPanel();
        tablePanel1 = new MyFooterTablePanel();
        buttonNoImage = new MySimpleButton();
        buttonCancel = new MySimpleButton();
        buttonOK = new MySimpleButton();
        tabControl = new MyLazyHelperXtraTabControl();
        onlineTabPage = new MyLazyHelperXtraTabPage();
        imageSelectionFromOnlineControl1 = new ImageSelectionFromOnlineControl();
        computerTabPage = new MyLazyHelperXtraTabPage();
        imageSelectionFromComputerControl1 = new HighLevelSelectionFromComputerControl();
        importedTabPage = new MyLazyHelperXtraTabPage();
        imageSelectionFromImportedControl1 = new ImageSelectionFromImportedControl();
        unsplashTabPage = new MyLazyHelperXtraTabPage();
        imageSelectionFromUnsplashControl1 = new ImageSelectionFromUnsplashControl();
        textTabsSmallControl1 = new MyInDialogTabHeaderControl();
        formTopHorizontalLine = new FormTopHorizontalLine();
        formBottomPanel1.SuspendLayout();
        ((ISupportInitialize)tablePanel1).BeginInit();
        tablePanel1.SuspendLayout();
        ((ISupportInitialize)tabControl).BeginInit();
        tabControl.SuspendLayout();
        onlineTabPage.SuspendLayout();
        computerTabPage.SuspendLayout();
        importedTabPage.SuspendLayout();
        unsplashTabPage.SuspendLayout();
        SuspendLayout();
        // 
        // formBottomPanel1
        // 
        formBottomPanel1.Controls.Add(tablePanel1);
        formBottomPanel1.Dock = DockStyle.Bottom;
        formBottomPanel1.Font = new Font("Segoe UI", 13F, FontStyle.Regular, GraphicsUnit.Point);
        formBottomPanel1.Location = new Point(0, 467);
        formBottomPanel1.Name = "formBottomPanel1";
        formBottomPanel1.Size = new Size(684, 44);
        formBottomPanel1.TabIndex = 1;
        // 
        // tablePanel1
        // 
        tablePanel1.Appearance.BackColor = Color.Transparent;
        tablePanel1.Appearance.Options.UseBackColor = true;
        tablePanel1.AutoSize = false;
        tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F) });
        tablePanel1.Controls.Add(buttonNoImage);
        tablePanel1.Controls.Add(buttonCancel);
        tablePanel1.Controls.Add(buttonOK);
        tablePanel1.Dock = DockStyle.Fill;
        tablePanel1.Location = new Point(15, 9);
        tablePanel1.Name = "tablePanel1";
        tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
        tablePanel1.Size = new Size(654, 26);
        tablePanel1.TabIndex = 0;
        // 
        // buttonNoImage
        // 
        buttonNoImage.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
        buttonNoImage.Appearance.Options.UseFont = true;
        buttonNoImage.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        buttonNoImage.AppearanceDisabled.Options.UseForeColor = true;
        tablePanel1.SetColumn(buttonNoImage, 1);
        buttonNoImage.DialogResult = DialogResult.OK;
        buttonNoImage.Dock = DockStyle.Fill;
        buttonNoImage.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
        buttonNoImage.InternalCaptionOffset = new Point(0, 0);
        buttonNoImage.InternalImageOffset = new Point(0, 0);
        buttonNoImage.Location = new Point(365, 0);
        buttonNoImage.Margin = new Padding(0, 0, 5, 0);
        buttonNoImage.Name = "buttonNoImage";
        tablePanel1.SetRow(buttonNoImage, 0);
        buttonNoImage.Size = new Size(93, 26);
        buttonNoImage.TabIndex = 0;
        buttonNoImage.Text = "&KEIN BILD";
        buttonNoImage.WantDrawFocusRectangle = true;
        buttonNoImage.Click += buttonNoImage_Click;
        // 
        // buttonCancel
        // 
        buttonCancel.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
        buttonCancel.Appearance.Options.UseFont = true;
        buttonCancel.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
        tablePanel1.SetColumn(buttonCancel, 3);
        buttonCancel.DialogResult = DialogResult.Cancel;
        buttonCancel.Dock = DockStyle.Fill;
        buttonCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
        buttonCancel.InternalCaptionOffset = new Point(0, 0);
        buttonCancel.InternalImageOffset = new Point(0, 0);
        buttonCancel.Location = new Point(561, 0);
        buttonCancel.Margin = new Padding(0);
        buttonCancel.Name = "buttonCancel";
        tablePanel1.SetRow(buttonCancel, 0);
        buttonCancel.Size = new Size(93, 26);
        buttonCancel.TabIndex = 2;
        buttonCancel.Text = "ABBRECHEN";
        buttonCancel.WantDrawFocusRectangle = true;
        // 
        // buttonOK
        // 
        buttonOK.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
        buttonOK.Appearance.Options.UseFont = true;
        buttonOK.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        buttonOK.AppearanceDisabled.Options.UseForeColor = true;
        tablePanel1.SetColumn(buttonOK, 2);
        buttonOK.DialogResult = DialogResult.OK;
        buttonOK.Dock = DockStyle.Fill;
        buttonOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
        buttonOK.InternalCaptionOffset = new Point(0, 0);
        buttonOK.InternalImageOffset = new Point(0, 0);
        buttonOK.Location = new Point(463, 0);
        buttonOK.Margin = new Padding(0, 0, 5, 0);
        buttonOK.Name = "buttonOK";
        tablePanel1.SetRow(buttonOK, 0);
        buttonOK.Size = new Size(93, 26);
        buttonOK.TabIndex = 1;
        buttonOK.Text = "OK";
        buttonOK.WantDrawFocusRectangle = true;
        buttonOK.Click += buttonOK_Click;
        // 
        // tabControl
        // 
        tabControl.Dock = DockStyle.Fill;
        tabControl.Location = new Point(0, 43);
        tabControl.Name = "tabControl";
        tabControl.SelectedTabPage = onlineTabPage;
        tabControl.Size = new Size(684, 424);
        tabControl.TabIndex = 0;
        tabControl.TabPages.AddRange(new XtraTabPage[] { computerTabPage, onlineTabPage, importedTabPage, unsplashTabPage });
        tabControl.TabStop = false;
        tabControl.SelectedPageChanged += tabControl_SelectedPageChanged;
        // 
        // onlineTabPage
        // 
        onlineTabPage.Appearance.PageClient.BackColor = Color.FromArgb(250, 250, 250);
        onlineTabPage.Appearance.PageClient.Options.UseBackColor = true;
        onlineTabPage.Controls.Add(imageSelectionFromOnlineControl1);
        onlineTabPage.Margin = new Padding(0);
        onlineTabPage.Name = "onlineTabPage";
        onlineTabPage.Padding = new Padding(16);
        onlineTabPage.Size = new Size(682, 399);
        onlineTabPage.Text = "Page";
        // 
        // imageSelectionFromOnlineControl1
        // 
        imageSelectionFromOnlineControl1.Appearance.BackColor = Color.FromArgb(250, 250, 250);
        imageSelectionFromOnlineControl1.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        imageSelectionFromOnlineControl1.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
        imageSelectionFromOnlineControl1.Appearance.Options.UseBackColor = true;
        imageSelectionFromOnlineControl1.Appearance.Options.UseFont = true;
        imageSelectionFromOnlineControl1.Appearance.Options.UseForeColor = true;
        imageSelectionFromOnlineControl1.AutoScrollPositionX = 0;
        imageSelectionFromOnlineControl1.AutoScrollPositionY = 0;
        imageSelectionFromOnlineControl1.AutoSize = true;
        imageSelectionFromOnlineControl1.AutoSizeMode = AutoSizeMode.GrowOnly;
        imageSelectionFromOnlineControl1.Dock = DockStyle.Fill;
        imageSelectionFromOnlineControl1.Location = new Point(16, 16);
        imageSelectionFromOnlineControl1.Margin = new Padding(0);
        imageSelectionFromOnlineControl1.Name = "imageSelectionFromOnlineControl1";
        imageSelectionFromOnlineControl1.Padding = new Padding(1);
        imageSelectionFromOnlineControl1.Size = new Size(650, 367);
        imageSelectionFromOnlineControl1.TabIndex = 0;
        // 
        // computerTabPage
        // 
        computerTabPage.Appearance.PageClient.BackColor = Color.FromArgb(250, 250, 250);
        computerTabPage.Appearance.PageClient.Options.UseBackColor = true;
        computerTabPage.Controls.Add(imageSelectionFromComputerControl1);
        computerTabPage.Margin = new Padding(0);
        computerTabPage.Name = "computerTabPage";
        computerTabPage.Padding = new Padding(16);
        computerTabPage.Size = new Size(684, 424);
        // 
        // imageSelectionFromComputerControl1
        // 
        imageSelectionFromComputerControl1.Appearance.BackColor = Color.FromArgb(250, 250, 250);
        imageSelectionFromComputerControl1.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        imageSelectionFromComputerControl1.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
        imageSelectionFromComputerControl1.Appearance.Options.UseBackColor = true;
        imageSelectionFromComputerControl1.Appearance.Options.UseFont = true;
        imageSelectionFromComputerControl1.Appearance.Options.UseForeColor = true;
        imageSelectionFromComputerControl1.AutoScrollPositionX = 0;
        imageSelectionFromComputerControl1.AutoScrollPositionY = 0;
        imageSelectionFromComputerControl1.AutoSize = true;
        imageSelectionFromComputerControl1.AutoSizeMode = AutoSizeMode.GrowOnly;
        imageSelectionFromComputerControl1.Dock = DockStyle.Fill;
        imageSelectionFromComputerControl1.Location = new Point(16, 16);
        imageSelectionFromComputerControl1.Margin = new Padding(0);
        imageSelectionFromComputerControl1.Name = "imageSelectionFromComputerControl1";
        imageSelectionFromComputerControl1.Padding = new Padding(1);
        imageSelectionFromComputerControl1.Size = new Size(652, 392);
        imageSelectionFromComputerControl1.TabIndex = 0;
        // 
        // importedTabPage
        // 
        importedTabPage.Appearance.PageClient.BackColor = Color.FromArgb(250, 250, 250);
        importedTabPage.Appearance.PageClient.Options.UseBackColor = true;
        importedTabPage.Controls.Add(imageSelectionFromImportedControl1);
        importedTabPage.Margin = new Padding(0);
        importedTabPage.Name = "importedTabPage";
        importedTabPage.Padding = new Padding(16);
        importedTabPage.Size = new Size(682, 399);
        importedTabPage.Text = "File";
        // 
        // imageSelectionFromImportedControl1
        // 
        imageSelectionFromImportedControl1.Appearance.BackColor = Color.FromArgb(250, 250, 250);
        imageSelectionFromImportedControl1.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        imageSelectionFromImportedControl1.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
        imageSelectionFromImportedControl1.Appearance.Options.UseBackColor = true;
        imageSelectionFromImportedControl1.Appearance.Options.UseFont = true;
        imageSelectionFromImportedControl1.Appearance.Options.UseForeColor = true;
        imageSelectionFromImportedControl1.AutoScrollPositionX = 0;
        imageSelectionFromImportedControl1.AutoScrollPositionY = 0;
        imageSelectionFromImportedControl1.AutoSize = true;
        imageSelectionFromImportedControl1.AutoSizeMode = AutoSizeMode.GrowOnly;
        imageSelectionFromImportedControl1.Dock = DockStyle.Fill;
        imageSelectionFromImportedControl1.Location = new Point(16, 16);
        imageSelectionFromImportedControl1.Margin = new Padding(0);
        imageSelectionFromImportedControl1.Name = "imageSelectionFromImportedControl1";
        imageSelectionFromImportedControl1.Padding = new Padding(1);
        imageSelectionFromImportedControl1.Size = new Size(650, 367);
        imageSelectionFromImportedControl1.TabIndex = 0;
        // 
        // unsplashTabPage
        // 
        unsplashTabPage.Appearance.PageClient.BackColor = Color.FromArgb(250, 250, 250);
        unsplashTabPage.Appearance.PageClient.Options.UseBackColor = true;
        unsplashTabPage.Controls.Add(imageSelectionFromUnsplashControl1);
        unsplashTabPage.Name = "unsplashTabPage";
        unsplashTabPage.Padding = new Padding(16);
        unsplashTabPage.Size = new Size(682, 399);
        unsplashTabPage.Text = "Unsplash";
        // 
        // imageSelectionFromUnsplashControl1
        // 
        imageSelectionFromUnsplashControl1.Appearance.BackColor = Color.FromArgb(250, 250, 250);
        imageSelectionFromUnsplashControl1.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        imageSelectionFromUnsplashControl1.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
        imageSelectionFromUnsplashControl1.Appearance.Options.UseBackColor = true;
        imageSelectionFromUnsplashControl1.Appearance.Options.UseFont = true;
        imageSelectionFromUnsplashControl1.Appearance.Options.UseForeColor = true;
        imageSelectionFromUnsplashControl1.AutoScrollPositionX = 0;
        imageSelectionFromUnsplashControl1.AutoScrollPositionY = 0;
        imageSelectionFromUnsplashControl1.AutoSize = true;
        imageSelectionFromUnsplashControl1.AutoSizeMode = AutoSizeMode.GrowOnly;
        imageSelectionFromUnsplashControl1.Dock = DockStyle.Fill;
        imageSelectionFromUnsplashControl1.Location = new Point(16, 16);
        imageSelectionFromUnsplashControl1.Name = "imageSelectionFromUnsplashControl1";
        imageSelectionFromUnsplashControl1.Size = new Size(650, 367);
        imageSelectionFromUnsplashControl1.TabIndex = 0;
        // 
        // textTabsSmallControl1
        // 
        textTabsSmallControl1.Dock = DockStyle.Top;
        textTabsSmallControl1.EmptyText = null;
        textTabsSmallControl1.Location = new Point(0, 1);
        textTabsSmallControl1.MaximumSize = new Size(4096, 42);
        textTabsSmallControl1.MinimumSize = new Size(20, 42);
        textTabsSmallControl1.Name = "textTabsSmallControl1";
        textTabsSmallControl1.Size = new Size(684, 42);
        textTabsSmallControl1.TabIndex = 45;
        textTabsSmallControl1.SelectedHeaderItemChanged += textTabsSmallControl1_SelectedIndexChanged;
        // 
        // formTopHorizontalLine
        // 
        formTopHorizontalLine.Dock = DockStyle.Top;
        formTopHorizontalLine.Font = new Font("Segoe UI Semibold", 13F, FontStyle.Regular, GraphicsUnit.Point);
        formTopHorizontalLine.Location = new Point(0, 0);
        formTopHorizontalLine.Name = "formTopHorizontalLine";
        formTopHorizontalLine.Size = new Size(684, 1);
        formTopHorizontalLine.TabIndex = 46;
        // 
        // GenericImageSelectionForm
        // 
        AcceptButton = buttonOK;
        Appearance.BackColor = Color.FromArgb(250, 250, 250);
        Appearance.ForeColor = Color.FromArgb(54, 59, 67);
        Appearance.Options.UseBackColor = true;
        Appearance.Options.UseFont = true;
        Appearance.Options.UseForeColor = true;
        AutoScaleDimensions = new SizeF(7F, 17F);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = buttonCancel;
        ClientSize = new Size(684, 511);
        Controls.Add(tabControl);
        Controls.Add(formBottomPanel1);
        Controls.Add(textTabsSmallControl1);
        Controls.Add(formTopHorizontalLine);
        MaximizeBox = false;
        MinimizeBox = false;
        MinimumSize = new Size(686, 543);
        Name = "GenericImageSelectionForm";
        ShowIcon = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "Bilder auswählen";
        FormClosing += GenericImageSelectionForm_FormClosing;
        Load += GenericImageSelectionForm_Load;
        formBottomPanel1.ResumeLayout(false);
        formBottomPanel1.PerformLayout();
        ((ISupportInitialize)tablePanel1).EndInit();
        tablePanel1.ResumeLayout(false);
        ((ISupportInitialize)tabControl).EndInit();
        tabControl.ResumeLayout(false);
        onlineTabPage.ResumeLayout(false);
        onlineTabPage.PerformLayout();
        computerTabPage.ResumeLayout(false);
        computerTabPage.PerformLayout();
        importedTabPage.ResumeLayout(false);
        importedTabPage.PerformLayout();
        unsplashTabPage.ResumeLayout(false);
        unsplashTabPage.PerformLayout();
        ResumeLayout(false);
    }

    #endregion

    private IContainer? components = null;
    private FormBottomPanel formBottomPanel1;
    private MyLazyHelperXtraTabControl tabControl;
    private MyLazyHelperXtraTabPage onlineTabPage;
    private MyLazyHelperXtraTabPage computerTabPage;
    private MyLazyHelperXtraTabPage importedTabPage;
    private MySimpleButton buttonCancel;
    private MySimpleButton buttonOK;
    private ImageSelectionFromOnlineControl imageSelectionFromOnlineControl1;
    private ImageSelectionFromImportedControl imageSelectionFromImportedControl1;
    private MySimpleButton buttonNoImage;
    /// <summary>
    /// Header whose item Tags are GenericImageSelectionTab values. Both selection handlers cast Tag
    /// to that enum.
    /// </summary>
    private MyInDialogTabHeaderControl textTabsSmallControl1;
    private HighLevelSelectionFromComputerControl imageSelectionFromComputerControl1;
    private FormTopHorizontalLine formTopHorizontalLine;
    private MyLazyHelperXtraTabPage unsplashTabPage;
    private ImageSelectionFromUnsplashControl imageSelectionFromUnsplashControl1;
    private MyFooterTablePanel tablePanel1;
}
