/*
 * Drives the layout designer's header strip, where the user picks a layout and one of its
 * variants, and applies that choice to the working copies, project settings, editor and preview.
 * Initialize wires the GUI events and sets the collapsed or expanded state, and NotifyLoaded then
 * subscribes to layout-file change notifications, which reload the working copies and the editor
 * when a variants JSON or HTML file changes on disk. A layout selection parks the previous and new
 * layout in two pending fields and refills the variant list. The apply step then runs either right
 * away, when no variant got selected, or from the variant-changed handler, which consumes the
 * pending pair. Applying runs on a background worker behind a progress GUI, with file-change
 * notifications pushed off and popped back around it, while variant delete, rename, copy and add
 * go through dialogs and end by refilling the variant list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars;
using Zeta.VoyagerLibrary.Core.Tools.Imaging;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using ZetaAsync;
using NorvoFen.BaseImaging;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.CombinedLargeLayoutSelection.Configuration;
using NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.CombinedLargeLayoutSelection.Frontend;
using NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.VariantSelectionBase;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.LicensingV17;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Layout.LayoutDesigner.Helper;
using NorvoFen.Main.Layout.LayoutDesigner.Main.Form;
using NorvoFen.Main.Layout.LayoutDesigner.Main.Helper;
using NorvoFen.Main.Layout.LayoutDesigner.Main.StateMachine;
using NorvoFen.Main.UI.NotifyBars;
using NorvoFen.Main.Shell.MainWindow;
using NorvoFen.Main.Shell.MainWindow.Extensions;
using NorvoFen.Main.Project.Creation;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Updating.Layout;
using NorvoFen.RuntimeBase.Caching;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Preview;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Layouts.Variants;
using NorvoFen.RuntimeBusinessLogic.Persistance;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeGui.Progress;
using ZetaShortPaths;

namespace NorvoFen.Main.Layout.LayoutDesigner.Main.FormControllers;

internal sealed class LayoutDesignerLayoutAndVariantSelectController
{
    /// <summary>
    /// Assigned only by Initialize; the null-forgiving default means every other member except
    /// NotifyLoaded assumes Initialize ran first.
    /// </summary>
    private LayoutEditorInformation _information = null!;
    /// <summary>
    /// Set on the first expansion, when the header controls are filled; later expansions only
    /// toggle visibility unless expandHeader is called with force.
    /// </summary>
    private bool _everExpanded;
    /// <summary>
    /// When false, initiallyFillHeaderControls lists only layouts whose configuration is visible,
    /// plus the current working layout, so the selection can still be shown.
    /// </summary>
    private bool _wantShowOldLayouts;
    /// <summary>
    /// Notify bars shown for broken JSON files, keyed by full path with case-insensitive matching,
    /// so that repeated errors for one file update its bar instead of stacking new ones.
    /// </summary>
    private readonly Dictionary<string, NotifyBarShowInfo> _barInfos = new(StringComparer.OrdinalIgnoreCase);
    /// <summary>
    /// Previous and new layout recorded by the layout-changed handler and waiting to be applied.
    /// The layout or variant handler that applies them clears both, and refilling the header clears
    /// them as well.
    /// </summary>
    private RuntimeBusinessLogic.Layouts.Core.Layout? _needApplyPreviousLayout;
    private RuntimeBusinessLogic.Layouts.Core.Layout? _needApplyLayout;

    /// <summary>
    /// Horizontal gap between the show/hide-old-layouts link and the expand/collapse link to its
    /// right. The first link's Left becomes the second link's Left minus this gap minus its own
    /// width.
    /// </summary>
    public const int DistanceBetweenLinks = 12;

    /// <summary>
    /// Must run before any other member. Subscribes the selection, changing, expand/collapse,
    /// add-icon and right-click handlers, then builds the initial header state.
    /// </summary>
    public void Initialize(LayoutEditorInformation information)
    {
        _information = information;

        _information.GuiInfo.LayoutSelectControl.SelectedLayoutChanged += layoutSelectControl_SelectedLayoutChanged;
        _information.GuiInfo.VariantSelectControl.SelectedVariantChanged += variantSelectControl_SelectedVariantChanged;
        _information.GuiInfo.ExpandCollapseHyperLink.ExpandCollapseChanged += changeLayoutHyperlink_ExpandCollapseChanged;
        _information.GuiInfo.ShowHideOldLayoutsHyperLink.ExpandCollapseChanged += showHideOldLayoutsHyperlink_ExpandCollapseChanged;
        _information.GuiInfo.LayoutSelectControl.SelectedLayoutChanging += layoutSelectControl_SelectedLayoutChanging;
        _information.GuiInfo.VariantSelectControl.SelectedVariantChanging += variantSelectControl_SelectedVariantChanging;
        // Enables the add icon, whose click opens the save dialog in
        // variantSelectControl_AddIconClicked.
        _information.GuiInfo.VariantSelectControl.ShowAddIcon = true;
        _information.GuiInfo.VariantSelectControl.AddIconClicked += variantSelectControl_AddIconClicked;
        _information.GuiInfo.VariantSelectControl.RightClick += variantSelectControl_RightClick;
        // The old-layouts link stays hidden until expandHeader places and shows it.
        _information.GuiInfo.ShowHideOldLayoutsHyperLink.Visible = false;

        // Collapses the header, then expands it if the editor information asks for it.
        initializeGui();
    }

    /// <summary>
    /// Removing the handler before adding it leaves exactly one subscription however often this is
    /// called. Before Initialize, when _information is still null, it does nothing.
    /// </summary>
    public void NotifyLoaded()
    {
        if (_information != null)
        {
            _information.ChangesNotificationController.LayoutFileWasChanged -= changesNotificationController_LayoutFileWasChanged;
            _information.ChangesNotificationController.LayoutFileWasChanged += changesNotificationController_LayoutFileWasChanged;
        }
    }

    // ReSharper disable once UnusedParameter.Local
    private void changesNotificationController_LayoutFileWasChanged(object? sender, LayoutFileChangedNotifyInfoEventArgs e)
    {
        {
            // Only paths ending in variants.json or .html trigger a reload, matched
            // case-insensitively; a path ending in layout.css, for example, is ignored.
            if (e.Info.FullPath.EndsWithAnyNoCase("variants.json", ".html"))
            {
                LogAndTraceHelper.LogInfo("Layout-Datei „" + e.Info.FullPath + "“ wurde geändert; Layout muss neu geladen werden.");

                // JSON files are parsed first. An invalid file shows a danger notify bar and
                // returns before any reload, so the working copies stay as they were. A valid file
                // hides any bar shown earlier for that path.
                if (e.Info.FullPath.EndsWithAnyNoCase(".json"))
                {
                    var file = new FileInfo(e.Info.FullPath);

                    if (!NorvoFenJsonHelper.IsValidJson(file, out var parseError))
                    {
                        LogAndTraceHelper.LogInfo(parseError, "Layout-JSON-Datei „" + e.Info.FullPath + "“ enthält Fehler, Abbruch des Layout-Neu-Ladens.");
                        notifyCannotLoadJsonFile(file, parseError);

                        return;
                    }
                    else
                    {
                        unnotifyCannotLoadJsonFile(file);
                    }
                }

                // File changes are ignored while the design and variant reload; the matching pop
                // follows the blocking UI-thread call below.
                _information.ChangesNotificationController.PushIgnoreFileChanges();
                // Both working copies reload from disk; the null-conditional chain skips whichever
                // has no value.
                _information.EditingContext.WorkingCopyOfLayout?.Value?.Reload();
                _information.EditingContext.WorkingCopyOfVariant?.Value?.Reload();

                // Preview regeneration is queued on the background thread pool inside the UI
                // callback, so the editor reinitialization does not wait for preview generation to
                // finish.
                _information.GuiInfo.OwningForm.InvokeOnUiThread(() =>
                    {
                        _information.EditorController.Initialize(_information, true);
                        _information.EditorController.NotifyLoaded(true);

                        // Vorschaugenerierung

                        ThreadPoolManager.Instance.QueueWorkItem("Nach Änderungen an Layout-Dateien, die via FileSystemWatcher erkannt wurden, jetzt neu generieren.",
                                                                 AsynchronousMode.Background,
                                                                 _ =>
                                                                 {
                                                                     _information.PreviewController.StartBackgroundPreviewGeneration(true, true);

                                                                     return;
                                                                 });
                    });

                _information.ChangesNotificationController.PopIgnoreFileChanges();
            }
        }
    }

    /// <summary>
    /// Performs the switch and runs on the worker started by
    /// applyLayoutAndVariantToPreviewAndEditArea. Preview generation is stopped and awaited before
    /// the working copies change and restarted only after they are settled. File-change
    /// notifications stay pushed off for the whole span, so the folder deletions and writes below
    /// do not reach changesNotificationController_LayoutFileWasChanged.
    /// </summary>
    private void coreDoApplyLayoutAndVariantToPreviewAndEditArea(
        RuntimeBusinessLogic.Layouts.Core.Layout? previousLayout,
        RuntimeBusinessLogic.Layouts.Core.Layout? layout,
        LayoutVariant? variant)
    {
        _information.PreviewController.StopBackgroundPreviewGenerationAndWait();

        _information.ChangesNotificationController.PushIgnoreFileChanges();

        var layoutChanged = false;

        if (layout != null)
        {
            // A layout counts as changed when there was none before or its base folder differs
            // case-insensitively. For example, folders "Alpha" and "alpha" are no change, so only
            // the variant is announced to the editor below.
            layoutChanged = previousLayout == null || !previousLayout.BaseFolderPath.EqualsNoCase(layout.BaseFolderPath);
            _information.EditingContext.WorkingCopyOfLayout.Value = layout;
        }

        // With no variant requested, a working variant the user may edit has its folder contents
        // deleted and its values reset before being dropped; a variant the user may not edit stays
        // the working copy.
        if (variant == null)
        {
            if (_information.EditingContext.WorkingCopyOfVariant?.Value != null
                && _information.EditingContext.WorkingCopyOfVariant.Value.CanNormalUserEdit(_information.EditingContext.WorkingCopyOfLayout.Value))
            {
                _information.EditingContext.WorkingCopyOfVariant.Value.BaseFolderPath.SafeDeleteContents();
                _information.EditingContext.WorkingCopyOfVariant.Value.ReplaceValues();
                _information.EditingContext.WorkingCopyOfVariant.Value = null;
            }
        }
        else
        {
            // A fresh LayoutVariant is built from the passed variant's folder rather than reusing
            // that instance. Variants under the automatic temporary folder are marked
            // project-specific.
            _information.EditingContext.WorkingCopyOfVariant.Value = new LayoutVariant(variant.BaseFolderPath);

            if (variant.BaseFolderPath.StartsWith(_information.EditingContext.AutomaticVariantTemporaryFolderPath))
            {
                _information.EditingContext.WorkingCopyOfVariant.Value.Scope = FolderScope.ProjectSpecific;
            }
        }

        // Für Sonderlayouts ein mögliches sonstiges aus dem Projektordner einzubeziehendes Video nicht im Cache halten, damit das immer neu geladen wird
        _information.WebProject.Context.CachingEnvironment?.MemCacheManager.InvalidateData(LayoutEditorPreviewGeneratorAccurate.MemCacheClearerWidgetsPreserver);

        _information.WebProject.Context.CachingEnvironment?.SqlCacheManager.InvalidateData();

        // Requires a working layout at this point, either passed in above or already set before
        // the call.
        _information.WebProject.SettingsLayout.LayoutFolderName = _information.EditingContext.WorkingCopyOfLayout!.Value!.FolderNameIntelligent;

        // The variant folder name is written only when a variant remains; after a variant was
        // dropped above, the stored VariantFolderName is left as it was.
        if (_information.EditingContext.WorkingCopyOfVariant?.Value != null)
        {
            _information.WebProject.SettingsLayout.VariantFolderName = _information.EditingContext.WorkingCopyOfVariant!.Value!.FolderNameIntelligent;
        }

        _information.PreviewController.NotifyVariantChanged();

        // A layout switch is announced to the editor as a layout change, anything else as a
        // variant change; the editor is refreshed in both cases.
        if (layoutChanged)
        {
            _information.EditorController.NotifyLayoutChanged();
        }
        else
        {
            _information.EditorController.NotifyVariantChanged();
        }

        _information.EditorController.Refresh();

        // The preview is regenerated and awaited until the web browser has loaded it, and only
        // then are file-change notifications popped back on.
        _information.PreviewController.StartBackgroundPreviewGeneration(true, true);
        _information.PreviewController.WaitUntilBackgroundPreviewGenerationFinishedAndWebBrowserLoaded();

        _information.ChangesNotificationController.PopIgnoreFileChanges();

        // The simple-mode check follows only a call that passed a layout; variant-only applies
        // skip it.
        if (layout != null)
        {
            _information.EditorController.CheckShowHideSimpleMode(default);
        }
    }

    /// <summary>
    /// Rebuilds the layout strip, marks the active variant and returns a callback that scrolls the
    /// selected layout into view, which callers invoke once the controls are visible. The variant
    /// control's events are paused for the whole rebuild. For the show/hide toggle the selection is
    /// made inside the layout control's EventPauser scope. On a first fill the selection is removed
    /// inside that scope and set again after it. Both paths clear the pending apply fields after
    /// selecting.
    /// </summary>
    private Action initiallyFillHeaderControls(bool isForShowHideOldLayouts)
    {
        using (new EventPauser(_information.GuiInfo.VariantSelectControl, true))
        {
            // All layouts from the layout folders, sorted by name, including hidden ones until the
            // filter below.
            var layouts = LayoutSelectionController.GetAllLayouts(
                MainHost.Instance.FolderScopeSearchHelper.GetFolders(FolderKind.Layouts, FolderSortOrder.ByName),
                false).ToList();

            if (!_wantShowOldLayouts)
            {
                // A layout whose configuration is not visible is dropped unless its base folder is
                // the working layout's, compared case-insensitively.
                layouts = layouts.Where(l => l.Configuration.IsVisible
                                             || l.BaseFolderPath.EqualsNoCase(_information.EditingContext.WorkingCopyOfLayout?.Value?.BaseFolderPath))
                                 .ToList();
            }

            var layoutInfos = new List<BaseLayoutInfo>();
            var selectedIndex = 0;

            foreach (var layout in layouts)
            {
                // Each layout gets its own folder scope search so its variants can be found.
                var searchContext = new FolderScopeSearchContext(
                    MainHost.Instance,
                    MainHost.Instance,
                    MainHost.Instance,
                    _information.WebProject,
                    layout,
                    null);
                var searchHelper = new FolderScopeSearchHelper(searchContext);

                var variants = LayoutSelectionController.GetAllVariants(searchHelper.GetFolders(FolderKind.Variants, FolderSortOrder.ByName));
                var firstVariant = variants.FirstOrDefault();

                // The thumbnail comes from the first variant's large preview, falling back to the
                // layout's own when it has no variants; a null path leaves the entry without an
                // image.
                var imageFile = firstVariant == null
                                    ? layout.GetPreviewLargeImageFilePath()
                                    : firstVariant.GetPreviewLargeImageFilePath();

                layoutInfos.Add(new GuiLayoutInfo(layout)
                                {
                                    Text = layout.Name,
                                    LayoutImage = imageFile == null
                                                      ? null
                                                      : new ZetaImagingLoaderSaver().LoadImage(imageFile, _information.WebProject.SettingsImages.LoadImagesWithColorProfile, null)
                                });

                // selectedIndex marks the working layout by case-insensitive folder name. If no
                // layout matches it stays 0, the first entry; with duplicate names the last match
                // wins.
                if (layout.FolderNameIntelligent.EqualsNoCase(_information.EditingContext.WorkingCopyOfLayout.Value.FolderNameIntelligent))
                {
                    selectedIndex = layoutInfos.Count - 1;
                }
            }

            // Mehr Layouts…
            layoutInfos.Add(new GuiMoreLayoutsInfo(ProducerSkinManager.Instance.CurrentSkin.ExternalResources.LayoutDesignerResourcesHolder.SmallBanner));

            // The more-layouts entry is appended after the loop, so the real layouts keep the
            // indexes that selectedIndex refers to.
            using (new EventPauser(_information.GuiInfo.LayoutSelectControl, true))
            {
                _information.GuiInfo.LayoutSelectControl.AddLayouts(layoutInfos.ToArray(), !isForShowHideOldLayouts);

                if (isForShowHideOldLayouts)
                {
                    _information.GuiInfo.LayoutSelectControl.SelectLayoutByIndex(selectedIndex, false);
                    _needApplyPreviousLayout = null;
                    _needApplyLayout = null;
                }
                else
                {
                    _information.GuiInfo.LayoutSelectControl.RemoveSelection();
                }
            }

            if (!isForShowHideOldLayouts)
            {
                _information.GuiInfo.LayoutSelectControl.SelectLayoutByIndex(selectedIndex, false);
                _needApplyPreviousLayout = null;
                _needApplyLayout = null;
            }

            // Matches the working variant by case-insensitive folder name; with no working variant
            // every item fails. Each item is cast to VariantInfo, so any other item type in the
            // list would throw here.
            var activeVariantIndex = _information.GuiInfo.VariantSelectControl.FindVariant(x =>
            {
                if (_information.EditingContext.WorkingCopyOfVariant.Value == null)
                {
                    return false;
                }

                var folderName = ((VariantInfo)x).Variant.FolderNameIntelligent;
                var currentFolderName = _information.EditingContext.WorkingCopyOfVariant.Value.FolderNameIntelligent;

                return folderName.EqualsNoCase(currentFolderName);
            });

            _information.GuiInfo.VariantSelectControl.SetActiveVariant(activeVariantIndex);

            // Application.DoEvents processes pending window messages, such as those from the
            // caller's visibility changes, before the strip scrolls the selected layout into view.
            return () =>
            {
                Application.DoEvents();
                _information.GuiInfo.LayoutSelectControl.EnsureSelectedLayoutVisible(false);
            };
        }
    }

    /// <summary>
    /// Keeps at most one danger bar per JSON path; when a visible one exists, its text is replaced
    /// with the new parse error instead of showing another bar.
    /// </summary>
    private void notifyCannotLoadJsonFile(FileInfo jsonFile, Exception? parseError)
    {
        // Schon gezeigt?
        bool ShowItAlreadyAndUpdateIt()
        {
            // Only a bar that is still visible counts; a recorded entry whose bar is no longer
            // visible leads to a new bar that replaces it in the dictionary.
            if (_barInfos.TryGetValue(jsonFile.FullName, out var existingNb) && existingNb.CurrentlyVisible)
            {
                _information?.GuiInfo?.OwningForm?.InvokeNonBlockingOnUiThread(() =>
                                                                               {
                                                                                   MainHost.Instance.ApplicationContext?
                                                                                           .MainForm?
                                                                                           .ChangeNotifyBarText(existingNb.UniqueID, getJsonParseErrorText(jsonFile, parseError));
                                                                               });

                return true;
            }

            return false;
        }

        // Schon angezeigt?
        if (ShowItAlreadyAndUpdateIt())
        {
            return;
        }

        // Showing is posted to the UI thread without blocking. The check runs again there because
        // another change event may have shown a bar between the first check and the posted call.
        _information?.GuiInfo?.OwningForm?.InvokeNonBlockingOnUiThread(showNotifyBar);

        void showNotifyBar()
        {
            if (ShowItAlreadyAndUpdateIt())
            {
                return;
            }

            // There is no close button; the right button opens Explorer with the broken file
            // selected, and unnotifyCannotLoadJsonFile hides the bar once the file parses again.
            var nb = new NotifyBarShowInfo()
                     {
                         CssInfo = NotifyBarKnownCssInfos.Danger,
                         Text = getJsonParseErrorText(jsonFile, parseError),
                         ShowCloseButton = false,
                         RightButtonTitle = "Explorer",
                         ButtonRightIsPrimary = true,
                         RightButtonClick = () =>
                                            {
                                                ShellExecuteHelper.OpenExplorerAndSelectFile(jsonFile);

                                                return Task.CompletedTask;
                                            }
                     };

            MainHost.Instance.ApplicationContext?
                    .MainForm?
                    .ShowNotifyBar(nb);

            // Recorded after showing, so the next error for this path updates this bar and the
            // next valid parse hides it.
            _barInfos[jsonFile.FullName] = nb;
        }
    }

    /// <summary>
    /// For a file variants.json and a parse message "Unexpected end", this yields "Fehlerhafte
    /// JSON-Datei „variants.json“. Unexpected end"; with a null error only the first sentence
    /// remains.
    /// </summary>
    private string getJsonParseErrorText(FileInfo jsonFile, Exception? parseError)
    {
        var msg = "Fehlerhafte JSON-Datei „" + jsonFile.Name + "“.";

        if (parseError != null)
        {
            msg += " " + parseError.Message;
        }

        return msg;
    }

    /// <summary>
    /// Does nothing when the path has no entry; otherwise posts the hide to the UI thread without
    /// blocking and keeps the dictionary entry.
    /// </summary>
    private void unnotifyCannotLoadJsonFile(FileInfo jsonFile)
    {
        if (_barInfos.TryGetValue(jsonFile.FullName, out var nb))
        {
            _information?.GuiInfo?.OwningForm?.InvokeNonBlockingOnUiThread(() =>
                                                                           {
                                                                               MainHost.Instance.ApplicationContext?
                                                                                       .MainForm?
                                                                                       .HideNotifyBar(nb.UniqueID);
                                                                           });
        }
    }

    /// <summary>
    /// True only for a non-null layout that does not lie under the project's base folder, by prefix
    /// match, and whose minimum license the user holds. NotNullWhen tells the compiler both
    /// arguments are non-null after a true result.
    /// </summary>
    internal static bool CanCopyLayoutLocally([NotNullWhen(true)] RuntimeBusinessLogic.Layouts.Core.Layout? layout,
                                              [NotNullWhen(true)] WebProject? webProject)
    {
        return layout != null
               && !layout.BaseFolderPath.StartsWith(webProject.BaseFolderPath)
               && HasUserSufficientLicenseForLayout(layout)
               ;
    }

    /// <summary>
    /// Maps the layout's minimum license level to a feature check. None passes without a check, and
    /// Professional and Ultimate each need their own feature. A null layout counts as None and
    /// passes, and any other enum value throws ArgumentOutOfRangeException.
    /// </summary>
    private static bool HasUserSufficientLicenseForLayout([NotNullWhen(true)] RuntimeBusinessLogic.Layouts.Core.Layout? layout)
    {
        if ((layout?.Configuration.MinLic ?? MinimumLayoutLicense.None) switch
            {
                MinimumLayoutLicense.None => true, // z. B. für „Keins” oder „Vordefiniert”
                MinimumLayoutLicense.Professional => LicenseManager.Instance.HasFeature(FeatureTypes.FormattedTextAndImages1),
                MinimumLayoutLicense.Ultimate => LicenseManager.Instance.HasFeature(FeatureTypes.FormattedTextAndImages2),
                _ => throw new ArgumentOutOfRangeException(),
            })
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Used by the changing handler to veto a selection. When the license is missing, the user sees
    /// the license notice for the required level and false is returned. The cast holds because the
    /// more-layouts entry returns before this is called.
    /// </summary>
    private bool checkHasLicense(BaseLayoutInfo l)
    {
        var layoutInfo = (GuiLayoutInfo)l;
        var layout = layoutInfo.Layout;

        if (HasUserSufficientLicenseForLayout(layout))
        {
            return true;
        }

        LicenseNotifyHelper.NotifyLicense(_information.GuiInfo.OwningForm, LicenseNotifyHelper.InfoMode.Layout, layout?.Configuration.MinLic ?? MinimumLayoutLicense.None);

        return false;
    }

    /// <summary>
    /// The default button is No. After Yes the edit permission is checked again and a
    /// ZpMainException is thrown without it. Otherwise the variant folder is deleted recursively,
    /// the working variant cleared and the list refilled selecting the first variant.
    /// </summary>
    public void NotifyUserWantDeleteVariant()
    {
        if (MainHost.Instance.MessageBoxShow(
                new MyMessageBoxInformation
                {
                    Owner = _information.GuiInfo.OwningForm,
                    Text = "Möchten Sie die Variante wirklich endgültig löschen?",
                    Caption = RuntimeBaseConfiguration.ApplicationTitle,
                    Buttons = MessageBoxButtons.YesNo,
                    Icon = MessageBoxIcon.Question,
                    DefaultButton = MessageBoxDefaultButton.Button2
                }.SetButtonText(DialogResult.Yes, "Variante löschen")
                 .SetButtonText(DialogResult.No, Resources.SR_Cancel))
            == DialogResult.Yes)
        {
            // recheck can delete variant
            if (!_information.EditingContext!.WorkingCopyOfVariant!.Value!.CanNormalUserEdit(_information.EditingContext.WorkingCopyOfLayout!.Value))
            {
                throw new ZpMainException("Variante kann nicht bearbeitet werden.");
            }

            _information.EditingContext.WorkingCopyOfVariant.Value.BaseFolderPath.Delete(true);
            _information.EditingContext.WorkingCopyOfVariant.Value = null;

            var stateMachineControllerHelper = new StateMachineControllerHelperHelper(_information);

            stateMachineControllerHelper.FillVariantsList(SelectWhatVariant.First, TriggerEvent.Yes);
        }
    }

    /// <summary>
    /// Renaming passes allowSelf true, so the variant's own current name is not rejected, and no
    /// suggested name.
    /// </summary>
    public void NotifyUserWantRenameVariant()
    {
        using (var form = new VariantSaveAsForm())
        {
            form.Initialize(
                "Variante umbenennen",
                "Umbenennen",
                20,
                _information.EditingContext?.WorkingCopyOfLayout!.Value!,
                _information.EditingContext?.WorkingCopyOfVariant!.Value!,
                getForbiddenVariantFolderNames(true),
                string.Empty);

            var stateMachineControllerHelper = new StateMachineControllerHelperHelper(_information);

            if (form.ShowDialog(_information.GuiInfo.OwningForm) == DialogResult.OK)
            {
                // recheck can delete variant
                if (!_information.EditingContext!.WorkingCopyOfVariant!.Value!.CanNormalUserEdit(_information.EditingContext.WorkingCopyOfLayout!.Value))
                {
                    throw new ZpMainException("Variante kann nicht bearbeitet werden.");
                }

                using (new WaitCursor(_information.GuiInfo.OwningForm))
                {
                    // When the path changes, the folder moves to a sibling under the same parent.
                    // For example, variants/Blue renamed to Dark becomes variants/Dark; the
                    // alternative folder name is cleared, the working copy points at the new
                    // folder, and any leftover old folder is deleted.
                    var oldFolderPath = _information.EditingContext.WorkingCopyOfVariant.Value.BaseFolderPath;

                    var newFolderName = form.NewName;
                    var newFolderPath = _information.EditingContext.WorkingCopyOfVariant.Value.BaseFolderPath.Parent!.CombineDirectory(newFolderName);

                    _information.EditingContext.WorkingCopyOfVariant.Value.IsAutomatic = false;
                    // A null NewColor keeps the existing GUI color; the automatic flag is cleared
                    // in every case.
                    _information.EditingContext.WorkingCopyOfVariant.Value.GuiColor = form.NewColor.GetValueOrDefault(_information.EditingContext.WorkingCopyOfVariant.Value.GuiColor);

                    if (!oldFolderPath.EqualsNoCase(newFolderPath))
                    {
                        _information.EditingContext.WorkingCopyOfVariant.Value.AlternativeFolderName = null;
                        _information.EditingContext.WorkingCopyOfVariant.Value.BaseFolderPath.MoveTo(newFolderPath, true);
                        _information.EditingContext.WorkingCopyOfVariant.Value.ChangeBaseFolderPath(newFolderPath);
                        oldFolderPath?.Delete(true);
                    }

                    // The project setting takes the new name even when the folder path did not
                    // change.
                    _information.WebProject.SettingsLayout.VariantFolderName = newFolderName;

                    // Edit permission is checked again, throwing when it is lost, before Store
                    // writes the variant.
                    _information.EditingContext.WorkingCopyOfVariant.Value.CheckThrowCanNormalUserEdit(_information.EditingContext.WorkingCopyOfLayout.Value);
                    _information.EditingContext.WorkingCopyOfVariant.Value.Store();

                    stateMachineControllerHelper.FillVariantsList(SelectWhatVariant.WorkingCopyOfVariant, TriggerEvent.Yes);
                }
            }
        }
    }

    /// <summary>
    /// Copying keeps the own name allowed only for variants that are not project-specific, and
    /// suggests "angepasst" as the name.
    /// </summary>
    public void NotifyUserWantCopyVariant()
    {
        using (var form = new VariantSaveAsForm())
        {
            form.Initialize(
                "Variante kopieren",
                "Kopieren",
                0,
                _information.EditingContext.WorkingCopyOfLayout!.Value!,
                _information.EditingContext.WorkingCopyOfVariant!.Value!,
                getForbiddenVariantFolderNames(_information.EditingContext.WorkingCopyOfVariant.Value.Scope != FolderScope.ProjectSpecific),
                "angepasst");

            if (form.ShowDialog(_information.GuiInfo.OwningForm) == DialogResult.OK)
            {
                using (new WaitCursor(_information.GuiInfo.OwningForm))
                {
                    // RecordVariant writes the copy and returns its folder. The working copy is
                    // created or reloaded from that folder, marked project-specific when it lies
                    // under the temporary folder, and the list is refilled selecting it.
                    var newFolderPath = LayoutVariantController.RecordVariant(
                        _information.EditingContext.WorkingCopyOfLayout!.Value!,
                        _information.EditingContext.WorkingCopyOfVariant!.Value,
                        form.NewName,
                        form.NewColor,
                        LicenseManager.Instance.IsManufacturerInstallation,
                        false,
                        _information.EditingContext.AutomaticVariantTemporaryFolderPath);

                    if (_information.EditingContext.WorkingCopyOfVariant.Value == null)
                    {
                        _information.EditingContext.WorkingCopyOfVariant.Value = new LayoutVariant(newFolderPath);

                        if (newFolderPath.StartsWith(_information.EditingContext.AutomaticVariantTemporaryFolderPath))
                        {
                            _information.EditingContext.WorkingCopyOfVariant.Value.Scope = FolderScope.ProjectSpecific;
                        }
                    }
                    else
                    {
                        _information.EditingContext.WorkingCopyOfVariant.Value.Load(newFolderPath);

                        if (newFolderPath.StartsWith(_information.EditingContext.AutomaticVariantTemporaryFolderPath))
                        {
                            _information.EditingContext.WorkingCopyOfVariant.Value.Scope = FolderScope.ProjectSpecific;
                        }
                    }

                    var stateMachineControllerHelper = new StateMachineControllerHelperHelper(_information);
                    stateMachineControllerHelper.FillVariantsList(SelectWhatVariant.WorkingCopyOfVariant, TriggerEvent.Yes);
                }
            }
        }
    }

    /// <summary>
    /// Lists folder names already present under the temporary folder's layout/variants path. With
    /// allowSelf, the working variant's own folder name is left out so the dialog accepts it. For
    /// folders Blue and Red with working variant Blue, false gives Blue and Red, while true gives
    /// only Red.
    /// </summary>
    private ICollection<string> getForbiddenVariantFolderNames(bool allowSelf)
    {
        var path = _information.EditingContext!.AutomaticVariantTemporaryFolderPath!
                               .CombineDirectory(_information.EditingContext.WorkingCopyOfLayout!.Value!.FolderNameIntelligent, "variants");

        var t = !allowSelf
                    ? path.SafeGetDirectories()
                    : path.SafeGetDirectories().Where(d => !d.Name.EqualsNoCase(_information.EditingContext.WorkingCopyOfVariant!.Value!.BaseFolderPath!.Name));

        var dirsNames = t.Select(d => d.Name).ToList();

        return dirsNames;
    }

    #region GUI management

    /// <summary>
    /// Always starts collapsed with _everExpanded reset, so an initial expansion fills the controls
    /// for the first time.
    /// </summary>
    private void initializeGui()
    {
        collapseHeader();
        _everExpanded = false;

        if (_information.InitiallyExpandLayoutSelection)
        {
            expandHeader();
        }
    }

    private void collapseHeader()
    {
        _information.GuiInfo.VariantsAndExpandCollapsePanel.DrawTopLine = false;

        _information.GuiInfo.LayoutSelectControl.Visible = false;
        _information.GuiInfo.VariantSelectControl.Visible = false;
        _information.GuiInfo.ExpandCollapseHyperLink.IsCollapsed = true;
        _information.GuiInfo.ShowHideOldLayoutsHyperLink.Visible = false;
        _information.GuiInfo.LayoutSelectControl.SetParentTablePanelRowVisibility(false);
    }

    /// <summary>
    /// Fills the layout and variant controls only on the first expansion or when forced; later
    /// calls just show them. The scroll callback runs last, after the controls are visible and the
    /// link is placed.
    /// </summary>
    private void expandHeader(bool force = false)
    {
        Action? callback = null;

        if (!_everExpanded | force)
        {
            _everExpanded = true;
            callback = initiallyFillHeaderControls(false);
        }

        _information.GuiInfo.VariantsAndExpandCollapsePanel.DrawTopLine = true;
        _information.GuiInfo.ExpandCollapseHyperLink.IsCollapsed = false;

        _information.GuiInfo.LayoutSelectControl.Visible = true;
        // The variant strip shows only when the selected layout has at least one variant.
        _information.GuiInfo.VariantSelectControl.Visible = _information.GuiInfo.VariantSelectControl.VariantCount > 0;

        // For example, an expand link at Left 600 and an old-layouts link 90 wide give 600 - 12 -
        // 90 = 498.
        _information.GuiInfo.ShowHideOldLayoutsHyperLink.Left = _information.GuiInfo.ExpandCollapseHyperLink.Left
                                                                - DistanceBetweenLinks
                                                                - _information.GuiInfo.ShowHideOldLayoutsHyperLink.Width;
        _information.GuiInfo.ShowHideOldLayoutsHyperLink.Visible = true;

        _information.GuiInfo.LayoutSelectControl.SetParentTablePanelRowVisibility(true);

        callback?.Invoke();
    }

    /// <summary>
    /// Clears both caches and the preview scroll position, then runs the switch on a background
    /// worker with redrawing paused and a wait cursor over every control of the form. The worker
    /// applies the application culture first because it runs off the UI thread. The progress object
    /// is created and disposed in an empty using block, with no cancellation.
    /// </summary>
    private void applyLayoutAndVariantToPreviewAndEditArea(
        RuntimeBusinessLogic.Layouts.Core.Layout? previousLayout,
        RuntimeBusinessLogic.Layouts.Core.Layout? layout,
        LayoutVariant? variant)
    {
        _information.WebProject.Context.CachingEnvironment?.MemCacheManager.InvalidateData(LayoutEditorPreviewGeneratorAccurate.MemCacheClearerWidgetsPreserver);
        _information.WebProject.Context.CachingEnvironment?.SqlCacheManager.InvalidateData();

        _information.PreviewController.ClearScrollPosition();

        using (new ControlRedrawPauser(_information.GuiInfo.OwningForm, true, null, null))
        {
            var parameters = new BackgroundWorkerLongProgressGuiParameters
                             {
                                 CancellationMode = BackgroundWorkerLongProgressCancellationMode.AbortNotImplemented,
                                 OwnerForm = _information.GuiInfo.OwningForm,
                                 UseWaitCursor = true,
                                 TextVisible = false,
                                 WaitCursorOption = WaitCursorOption.ForAllControlsOfParentForm,
                                 Worker = (worker, args) =>
                                          {
                                              MainHost.Instance.ApplyCulture();
                                              coreDoApplyLayoutAndVariantToPreviewAndEditArea(previousLayout, layout, variant);

                                              return Task.CompletedTask;
                                          }
                             };

            using (new BackgroundWorkerLongProgressGui(parameters))
            {
            }
        }
    }

    #endregion

    #region Events

    // ReSharper disable UnusedParameter.Local

    private void changeLayoutHyperlink_ExpandCollapseChanged(object? sender, EventArgs eventArgs)
    {
        // Follows the link's new collapsed state onto the header.
        if (_information.GuiInfo.ExpandCollapseHyperLink.IsCollapsed)
        {
            collapseHeader();
        }
        else
        {
            expandHeader();
        }
    }

    /// <summary>
    /// Refills the strip in toggle mode, which keeps the working layout selected inside the event
    /// pause, then places the link again from its current width.
    /// </summary>
    private void hideOldLayouts()
    {
        _wantShowOldLayouts = false;
        var tCallback = initiallyFillHeaderControls(true);
        tCallback?.Invoke();
        _information.GuiInfo.ShowHideOldLayoutsHyperLink.Left = _information.GuiInfo.ExpandCollapseHyperLink.Left
                                                                - DistanceBetweenLinks
                                                                - _information.GuiInfo.ShowHideOldLayoutsHyperLink.Width;
    }

    /// <summary>
    /// Same as hideOldLayouts, but hidden layouts are listed too.
    /// </summary>
    private void showOldLayouts()
    {
        _wantShowOldLayouts = true;
        var tCallback = initiallyFillHeaderControls(true);
        tCallback?.Invoke();
        _information.GuiInfo.ShowHideOldLayoutsHyperLink.Left = _information.GuiInfo.ExpandCollapseHyperLink.Left
                                                                - DistanceBetweenLinks
                                                                - _information.GuiInfo.ShowHideOldLayoutsHyperLink.Width;
    }

    private void showHideOldLayoutsHyperlink_ExpandCollapseChanged(object? sender, EventArgs eventArgs)
    {
        // A collapsed link means old layouts are hidden; expanded means they are shown.
        if (_information.GuiInfo.ShowHideOldLayoutsHyperLink.IsCollapsed)
        {
            hideOldLayouts();
        }
        else
        {
            showOldLayouts();
        }
    }

    /// <summary>
    /// Runs before a selection takes effect. The more-layouts entry is cancelled and opens the
    /// online custom-layout command, and an unlicensed layout is cancelled after the license
    /// notice. Any other layout goes through the download check without forcing.
    /// </summary>
    private void layoutSelectControl_SelectedLayoutChanging(object? sender, SelectedLayoutChangingEventArgs e)
    {
        // Mehr Layouts…
        if (e.LayoutInfo is GuiMoreLayoutsInfo)
        {
            e.Cancel = true;
            MainHost.Instance.ExecuteOnlineCommand("CustomLayout");

            return;
        }

        // Project/Lizenz muss das Layout vertragen können
        if (!checkHasLicense(e.LayoutInfo))
        {
            e.Cancel = true;

            return;
        }

        var l = ((GuiLayoutInfo)e.LayoutInfo).Layout;

        LayoutDownloadUIController.CheckDownloadLayout(_information.WebProject, l, force: false);
    }

    /// <summary>
    /// Note: This is not called if user selected a that layout/variant combination already before.
    /// </summary>
    private void layoutSelectControl_SelectedLayoutChanged(object? senderControl, SelectedLayoutChangedEventArgs e)
    {
        // The previous layout is a fresh instance from the current working layout's folder, taken
        // before the working copy is replaced; when the selection has no layout, the previous one
        // is kept.
        var guiLayoutInfo = (GuiLayoutInfo)e.LayoutInfo!;

        // ReSharper disable once RedundantNameQualifier
        var currentAfterLayout = _information.EditingContext.WorkingCopyOfLayout?.Value == null
                                     ? null
                                     : new RuntimeBusinessLogic.Layouts.Core.Layout(_information.EditingContext.WorkingCopyOfLayout.Value.BaseFolderPath);

        var previousLayout = currentAfterLayout;
        var layout = guiLayoutInfo?.Layout ?? previousLayout;

        _information.WebProject.Context.CachingEnvironment?.MemCacheManager.InvalidateData(LayoutEditorPreviewGeneratorAccurate.MemCacheClearerWidgetsPreserver);
        _information.WebProject.Context.CachingEnvironment?.SqlCacheManager.InvalidateData();

        // The pair is parked in fields because FillVariantsList may select a variant whose changed
        // handler applies it. Only when no variant was selected does this handler apply directly
        // with the working variant and clear the pair.
        _needApplyPreviousLayout = previousLayout;
        _needApplyLayout = layout;

        _information.EditingContext.WorkingCopyOfLayout!.Value = layout;

        var stateMachineControllerHelper = new StateMachineControllerHelperHelper(_information);

        if (stateMachineControllerHelper.FillVariantsList(SelectWhatVariant.First, TriggerEvent.Yes) == DidSelectVariantResult.No)
        {
            applyLayoutAndVariantToPreviewAndEditArea(_needApplyPreviousLayout, _needApplyLayout, _information.EditingContext.WorkingCopyOfVariant.Value);

            _needApplyPreviousLayout = null;
            _needApplyLayout = null;
        }

        _information.EditorController.PerformUpdateUI();

        // File watching is checked for the newly chosen layout once the switch is done.
        _information.ChangesNotificationController.CheckStartWatching(layout);
    }

    // ReSharper disable UnusedParameter.Local

    private void variantSelectControl_SelectedVariantChanging(object? sender, SelectedVariantChangingEventArgs e)
    {
    }

    // ReSharper disable UnusedParameter.Local

    private void variantSelectControl_SelectedVariantChanged(object? sender, SelectedVariantChangedEventArgs e)
    {
        _information.WebProject.Context.CachingEnvironment?.MemCacheManager.InvalidateData(LayoutEditorPreviewGeneratorAccurate.MemCacheClearerWidgetsPreserver);
        _information.WebProject.Context.CachingEnvironment?.SqlCacheManager.InvalidateData();

        // Only VariantInfo selections are applied, and one without a variant throws. When no
        // layout change is pending both layout arguments are null, so the switch keeps the working
        // layout and announces only a variant change.
        if (e.SelectedBaseVariant is VariantInfo v)
        {
            if (v.Variant == null)
            {
                throw new ZpMainException();
            }

            applyLayoutAndVariantToPreviewAndEditArea(_needApplyPreviousLayout, _needApplyLayout, v.Variant);

            _needApplyPreviousLayout = null;
            _needApplyLayout = null;
        }

        _information.EditorController.PerformUpdateUI();
    }

    #region Jede Menge Detailarbeit

    private void variantSelectControl_AddIconClicked(object? sender, EventArgs e)
    {
        // Uses the same forbidden-name rule and suggested name as copying; name and color then go
        // to HandleAddedVariant under a wait cursor.
        using (var form = new VariantSaveAsForm())
        {
            form.Initialize(
                "Variante speichern",
                "Speichern",
                0,
                _information.EditingContext.WorkingCopyOfLayout!.Value!,
                _information.EditingContext.WorkingCopyOfVariant!.Value!,
                getForbiddenVariantFolderNames(_information.EditingContext.WorkingCopyOfVariant.Value.Scope != FolderScope.ProjectSpecific),
                "angepasst");

            if (form.ShowDialog(_information.GuiInfo.OwningForm) == DialogResult.OK)
            {
                using (new WaitCursor(_information.GuiInfo.OwningForm))
                {
                    new StateMachineControllerHelper().Initialize(_information).HandleAddedVariant(form.NewName, form.NewColor);
                }
            }
        }
    }

    private void variantSelectControl_RightClick(object? sender, VariantRightClickEventArgs e)
    {
        // Only variant items open the popup. Editable variants pass false to
        // EnableVariantPopupMenuItems and the others true; any other item, or none, shows no menu.
        var v = e.SelectedBaseVariant as VariantInfo;
        var variant = v?.Variant;

        if (variant?.CanNormalUserEdit(_information.EditingContext.WorkingCopyOfLayout!.Value) ?? false)
        {
            _information.GuiInfo.OwningForm.EnableVariantPopupMenuItems(false);
            _information.GuiInfo.VariantsRightClickPopupMenu.ShowPopup(Control.MousePosition);
        }
        else if (variant != null)
        {
            _information.GuiInfo.OwningForm.EnableVariantPopupMenuItems(true);
            _information.GuiInfo.VariantsRightClickPopupMenu.ShowPopup(Control.MousePosition);
        }
    }

    #endregion

    // ReSharper restore UnusedParameter.Local

    #endregion

    // ReSharper restore UnusedParameter.Local
}
