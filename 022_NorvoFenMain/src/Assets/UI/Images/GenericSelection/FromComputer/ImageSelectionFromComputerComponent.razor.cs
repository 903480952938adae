/*
 * Lets the user pick images from the local computer in two ways: a browse button that opens a
 * Windows Forms file dialog owned by the main form, and a browser drop zone whose script sends
 * dropped files back as Base64 data. After the first render the drop zone is registered through JS
 * interop with a .NET object reference, and DisposeAsync unregisters it and releases that
 * reference. Dropped files are filtered by extension, size and readability, then written to
 * temporary files. Both paths end by raising WantCloseWithOk with the selected files. In UI test
 * mode a list of paths can be fed in automatically after the first render.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Assets.UI.Images.GenericSelection.Main;
using NorvoFen.Main.Assets.UI.Images.GenericSelection.Models;
using NorvoFen.Main.Layout.LayoutDesigner.Main.Editors.SingleEditors;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBase.Images;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBase.TemporaryFiles;

namespace NorvoFen.Main.Assets.UI.Images.GenericSelection.FromComputer
{
    public sealed class ImageSelectionFromComputerComponent : RalvenorComponentBase, IAsyncDisposable
    {
        /// <summary>
        /// Serves as the element id, as the first CSS class and as the key passed to the script for
        /// registering and unregistering.
        /// </summary>
        private const string DropZoneElementId = "zp-image-selection-computer-drop-zone";
        /// <summary>
        /// 128 * 1024 * 1024 = 134,217,728 bytes. It is passed to the script and checked again on
        /// the .NET side for each dropped file.
        /// </summary>
        private const long MaxDroppedImageFileSize = 128L * 1024L * 1024L;
        /// <summary>
        /// Added as a valueless attribute on every rendered element so the component's scoped CSS
        /// rules match them.
        /// </summary>
        private const string CssScopeAttribute = "b-24g0oloprj";

        private bool _didInitialize;
        private bool _didApplyUiTestAutoSelection;
        private bool _didRegisterDropZone;
        /// <summary>
        /// Changed only by the script callbacks and the drop handler; the render reads it to add
        /// the extra class and the drop title.
        /// </summary>
        private bool isDragOver;
        /// <summary>
        /// Created when the drop zone is registered and disposed in DisposeAsync; the script uses
        /// it to call the JSInvokable methods.
        /// </summary>
        private DotNetObjectReference<ImageSelectionFromComputerComponent>? dotNetReference;

        [Parameter]
        public GenericSelectionComponentModel Model { get; set; } = default!;

        [Parameter]
        public IntermediateGenericSelectionComponentResult Results { get; set; }

        [Parameter]
        public EventCallback<NeedUpdateUiEventArgs> NeedUpdateUi { get; set; }

        [Parameter]
        public EventCallback<WantCloseWithOkEventArgs> WantCloseWithOk { get; set; }

        [Inject]
        MainFormContext Context { get; set; }

        /// <summary>
        /// A null Model counts as single selection.
        /// </summary>
        private bool isMultiSelect => Model?.Parameters.MultiSelect ?? false;
        /// <summary>
        /// While dragging this yields "zp-image-selection-computer-drop-zone is-drag-over",
        /// otherwise only the id-named class.
        /// </summary>
        private string dropZoneCssClass => DropZoneElementId + (isDragOver ? " is-drag-over" : string.Empty);

        void updateUi()
        {
        }

        protected override Task OnParametersSetAsync()
        {
            doInitialize();
            return base.OnParametersSetAsync();
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            await base.OnAfterRenderAsync(firstRender);
            // Registration waits for the first render because the drop zone element must exist in
            // the DOM first. A failure is reported rather than thrown, so the auto-selection below
            // still runs.
            if (firstRender)
            {
                try
                {
                    await RegisterDropZoneAsync();
                }
                catch (Exception ex)
                {
                    MainHost.Instance.NotifyAboutException(ex);
                }

                await ApplyUiTestAutoSelectionIfRequestedAsync();
            }
        }

        /// <summary>
        /// The sequence numbers are fixed constants; the title uses number 7 only while a drag is
        /// over the zone.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "id", DropZoneElementId);
            builder.AddAttribute(2, "class", dropZoneCssClass);
            builder.AddAttribute(3, CssScopeAttribute);

            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "text-center zp-image-selection-computer-drop-content");
            builder.AddAttribute(6, CssScopeAttribute);

            if (isDragOver)
            {
                builder.AddMarkupContent(7, "<div class=\"zp-image-selection-computer-drop-title\" " + CssScopeAttribute + ">Bilder hier ablegen</div>");
            }

            builder.OpenElement(8, "p");
            builder.AddAttribute(9, "class", "mb-3");
            builder.AddAttribute(10, CssScopeAttribute);
            builder.AddContent(11, description);
            builder.CloseElement();

            builder.OpenElement(12, "button");
            builder.AddAttribute(13, "type", "button");
            builder.AddAttribute(14, "class", "btn btn-primary");
            // Stops the click from reaching the surrounding drop zone element.
            builder.AddEventStopPropagationAttribute(15, "onclick", true);
            builder.AddAttribute(16, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, onAnyClick));
            builder.AddAttribute(17, CssScopeAttribute);
            builder.AddMarkupContent(18, "Durchsuchen");
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
        }

        void doInitialize()
        {
            if (_didInitialize)
            {
                return;
            }

            _didInitialize = true;
        }

        string description
        {
            get
            {
                if (isMultiSelect == false)
                {
                    return "Lokalen PC nach Bild durchsuchen";
                }

                return "Lokalen PC nach Bildern durchsuchen";
            }
        }

        private async Task RegisterDropZoneAsync()
        {
            // The flag is set only after the script call returns, so a call that throws leaves it
            // false.
            if (_didRegisterDropZone)
            {
                return;
            }

            dotNetReference = DotNetObjectReference.Create(this);
            // The options carry the same normalized extension list and size limit that
            // HandleDroppedBrowserFilesAsync checks again.
            await JSRuntime.InvokeVoidAsync(
                "registerImageSelectionComputerDropZone",
                DropZoneElementId,
                dotNetReference,
                new ImageSelectionComputerDropZoneOptions
                {
                    AllowedExtensions = getAllowedImageExtensions(),
                    MaxFileSize = MaxDroppedImageFileSize,
                    MultiSelect = isMultiSelect
                });
            _didRegisterDropZone = true;
        }

        async Task onAnyClick()
        {
            var exts = new List<string>(ProducerImageHelper.ImportableRasterImageExtensions);
            if (Model?.Parameters.AllowSvg == true)
            {
                exts.Add(".svg");
            }

            // With extensions ".png" and ".jpg" this gives "*.png;*.jpg", and the filter becomes
            // "Bilddateien (*.png;*.jpg)|*.png;*.jpg".
            string extensionsJoined = string.Join(";", exts.Select(x => "*" + x));
            string filter = "Bilddateien" + " " + $"({extensionsJoined})" + "|" + extensionsJoined;

            using OpenFileDialog ofd = new OpenFileDialog();
            LogoCopyAndSelectionHelper.InitOpenFileDialog(ofd);
            ofd.Filter = filter;
            ofd.Multiselect = Model?.Parameters.MultiSelect ?? false;

            // The dialog is modal and blocks until the user closes it; cancelling does nothing.
            var isOk = ofd.ShowDialog(Context.MainForm) == DialogResult.OK;
            if (isOk)
            {
                await HandlePickedFilesAsync(ofd.FileNames);
            }
        }

        /// <summary>
        /// Used by the dialog and by the UI test list. In single selection only the first path is
        /// passed on, even when the test list holds several.
        /// </summary>
        private async Task HandlePickedFilesAsync(string[] files)
        {
            if (files.None())
            {
                return;
            }

            var selectedItems = files.Select(x => new ExtendedGenericImageSelectionResultItem
            {
                SelectedFilePath = new FileInfo(x)
            }).ToArray();

            await WantCloseWithOk.InvokeAsync(new WantCloseWithOkEventArgs
            {
                SelectedTab = GenericImageSelectionTab.Computer,
                SelectedItems = isMultiSelect == false ?
                    new[] { selectedItems.First() }
                    : selectedItems,
            });
        }

        /// <summary>
        /// Called from the script. Returning early when nothing changed avoids a needless
        /// re-render; InvokeAsync runs StateHasChanged on the renderer's context.
        /// </summary>
        [JSInvokable]
        public Task OnImageSelectionComputerDragStateChanged(bool dragOver)
        {
            if (isDragOver == dragOver)
            {
                return Task.CompletedTask;
            }

            isDragOver = dragOver;
            return InvokeAsync(StateHasChanged);
        }

        [JSInvokable]
        public async Task OnImageSelectionComputerFilesDropped(DroppedBrowserFileModel[] files)
        {
            // The drag state is cleared before processing and again in finally, so the highlight
            // disappears even when handling throws. Errors go to the host's notifier instead of
            // the script.
            isDragOver = false;
            try
            {
                await HandleDroppedBrowserFilesAsync(files);
            }
            catch (Exception ex)
            {
                MainHost.Instance.NotifyAboutException(ex);
            }
            finally
            {
                isDragOver = false;
                await InvokeAsync(StateHasChanged);
            }
        }

        /// <summary>
        /// Each file is checked in order (extension, size, error or missing data, copy), and a
        /// rejected file counts in exactly one counter. In single selection the loop stops after
        /// the first accepted file, so later files are not examined. Example: [a.txt, b.png, c.png]
        /// with single selection gives unsupported 1, items [b.png], and the partial warning.
        /// </summary>
        private async Task HandleDroppedBrowserFilesAsync(IReadOnlyList<DroppedBrowserFileModel> files)
        {
            if (files.Count <= 0)
            {
                return;
            }

            int unsupportedFileCount = 0;
            int tooLargeFileCount = 0;
            int unreadableFileCount = 0;
            var items = new List<ExtendedGenericImageSelectionResultItem>();

            foreach (var file in files)
            {
                if (!IsAllowedImageFileName(file.Name ?? string.Empty))
                {
                    unsupportedFileCount++;
                    continue;
                }

                if (file.Size > MaxDroppedImageFileSize)
                {
                    tooLargeFileCount++;
                    continue;
                }

                // A file counts as unreadable when the script reported an error or sent no
                // content.
                if (!string.IsNullOrWhiteSpace(file.Error) || string.IsNullOrWhiteSpace(file.DataBase64))
                {
                    unreadableFileCount++;
                    continue;
                }

                FileInfo selectedFile;
                try
                {
                    selectedFile = await CopyDroppedFileToTemporaryFileAsync(file);
                }
                catch
                {
                    unreadableFileCount++;
                    continue;
                }

                items.Add(new ExtendedGenericImageSelectionResultItem
                {
                    SelectedFilePath = selectedFile,
                    SuggestedFileName = Path.GetFileName(file.Name)
                });

                if (isMultiSelect == false)
                {
                    break;
                }
            }

            ShowDroppedFilesWarningIfNeeded(unsupportedFileCount, tooLargeFileCount, unreadableFileCount, items.Count);

            if (items.Count <= 0)
            {
                return;
            }

            await WantCloseWithOk.InvokeAsync(new WantCloseWithOkEventArgs
            {
                SelectedTab = GenericImageSelectionTab.Computer,
                SelectedItems = items.ToArray(),
            });
        }

        /// <summary>
        /// Path.GetExtension keeps the dot, so "photo.PNG" gives ".PNG", which matches ".png"
        /// because the comparison ignores case. A name without an extension is rejected.
        /// </summary>
        private bool IsAllowedImageFileName(string fileName)
        {
            string ext = Path.GetExtension(fileName);
            if (string.IsNullOrWhiteSpace(ext))
            {
                return false;
            }

            return getAllowedImageExtensions().Contains(ext, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Decodes the whole Base64 content in memory and writes it in one call to a temporary file
        /// named after the sanitized name. The folder is created first if it does not exist.
        /// </summary>
        private static async Task<FileInfo> CopyDroppedFileToTemporaryFileAsync(DroppedBrowserFileModel file)
        {
            string safeFileName = getSafeBrowserFileName(file.Name ?? string.Empty);
            var tempFile = new TemporaryFileInTemporaryFolder(safeFileName);
            var tempFilePath = tempFile.FilePath;
            tempFilePath.Directory?.Create();

            byte[] data = Convert.FromBase64String(file.DataBase64 ?? string.Empty);
            await File.WriteAllBytesAsync(tempFilePath.FullName, data);
            return tempFilePath;
        }

        /// <summary>
        /// If sanitizing leaves nothing, the name becomes "bild-" plus the current tick count plus
        /// the original extension, which may be empty.
        /// </summary>
        private static string getSafeBrowserFileName(string fileName)
        {
            string name = Path.GetFileName(fileName);
            string safeName = name.MakeValidFileName();
            if (!string.IsNullOrWhiteSpace(safeName))
            {
                return safeName;
            }

            string ext = Path.GetExtension(name);
            return "bild-" + DateTime.Now.Ticks + ext;
        }

        /// <summary>
        /// Builds the list from the importable raster extensions plus ".svg" when allowed. It
        /// prefixes missing dots and drops duplicates that differ only in case, keeping the first.
        /// For example, "jpg" and ".JPG" collapse to ".jpg".
        /// </summary>
        private string[] getAllowedImageExtensions()
        {
            var exts = new List<string>(ProducerImageHelper.ImportableRasterImageExtensions);
            if (Model?.Parameters.AllowSvg == true)
            {
                exts.Add(".svg");
            }

            return exts
                .Select(normalizeExtension)
                .Distinct(StringComparer.OrdinalIgnoreCase)
                .ToArray();
        }

        private static string normalizeExtension(string extension)
        {
            // A blank entry becomes an empty string and stays in the list.
            if (string.IsNullOrWhiteSpace(extension))
            {
                return string.Empty;
            }

            return extension.StartsWith('.') ? extension : "." + extension;
        }

        private void ShowDroppedFilesWarningIfNeeded(
            int unsupportedFileCount,
            int tooLargeFileCount,
            int unreadableFileCount,
            int acceptedFileCount)
        {
            // No toast appears when every dropped file was accepted.
            if (unsupportedFileCount <= 0 && tooLargeFileCount <= 0 && unreadableFileCount <= 0)
            {
                return;
            }

            // When nothing was accepted, a different message is shown; the caller then returns
            // without raising WantCloseWithOk.
            if (acceptedFileCount <= 0)
            {
                Toast.ShowWarning("Es wurden keine unterstützten Bilddateien übernommen.");
                return;
            }

            Toast.ShowWarning("Einige Dateien wurden übersprungen, weil sie kein unterstütztes Bildformat haben, zu groß sind oder nicht gelesen werden konnten.");
        }

        private async Task ApplyUiTestAutoSelectionIfRequestedAsync()
        {
            // Runs only in UI test mode. The flag is set only once a non-empty list has been
            // found.
            if (_didApplyUiTestAutoSelection || !ProducerCommandLineInfo.Current.WantUiTestMode)
            {
                return;
            }

            string? filePath = GetUiTestFileListPath();
            if (string.IsNullOrWhiteSpace(filePath))
            {
                return;
            }

            // Strips surrounding whitespace and then single or double quotes, so a quoted path
            // given on the command line still resolves.
            string normalizedPath = filePath.Trim().Trim('"', '\'');
            if (string.IsNullOrWhiteSpace(normalizedPath) || !File.Exists(normalizedPath))
            {
                return;
            }

            // Each line is trimmed the same way. Blank lines and paths that do not exist are
            // dropped without notice.
            string[] files = File.ReadAllLines(normalizedPath)
                .Select(line => line.Trim().Trim('"', '\''))
                .Where(path => !string.IsNullOrWhiteSpace(path) && File.Exists(path))
                .ToArray();
            if (files.None())
            {
                return;
            }

            _didApplyUiTestAutoSelection = true;
            // Waits 250 ms before passing the files on as if they had been picked in the dialog.
            await Task.Delay(250);
            await HandlePickedFilesAsync(files);
        }

        private static string? GetUiTestFileListPath()
        {
            // The keys are tried in this order and the first non-blank value wins.
            foreach (var key in new[] { "uitest-image-selection-filelist", "uitestimageselectionfilelist", "ui-test-image-selection-filelist" })
            {
                string? value = ProducerCommandLineInfo.Current.GetValue(key);
                if (!string.IsNullOrWhiteSpace(value))
                {
                    return value;
                }
            }

            // Used only when no key is set; it returns null when the variable is absent, which the
            // caller treats as "no list".
            return Environment.GetEnvironmentVariable("ZP_UI_TEST_IMAGE_SELECTION_FILELIST");
        }

        public async ValueTask DisposeAsync()
        {
            try
            {
                // Any failure here is ignored so that the .NET reference below is still released.
                await JSRuntime.InvokeVoidAsync("unregisterImageSelectionComputerDropZone", DropZoneElementId);
            }
            catch
            {
            }

            // After disposal the script can no longer call back into this component.
            dotNetReference?.Dispose();
            dotNetReference = null;
        }

        /// <summary>
        /// Serialized and passed to the script when the drop zone is registered.
        /// </summary>
        public sealed class ImageSelectionComputerDropZoneOptions
        {
            public string[] AllowedExtensions { get; set; } = Array.Empty<string>();
            public long MaxFileSize { get; set; }
            public bool MultiSelect { get; set; }
        }

        /// <summary>
        /// Filled in by the script for each dropped file. Size is compared against
        /// MaxDroppedImageFileSize, DataBase64 holds the whole content, and a non-blank Error marks
        /// the file as unreadable.
        /// </summary>
        public sealed class DroppedBrowserFileModel
        {
            public string? Name { get; set; }
            public string? ContentType { get; set; }
            public long Size { get; set; }
            public string? DataBase64 { get; set; }
            public string? Error { get; set; }
        }
    }
}
