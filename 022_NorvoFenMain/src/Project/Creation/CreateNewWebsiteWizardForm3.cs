#region

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTab;
using Zeta.VoyagerLibrary.Core.Logging;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using Zeta.VoyagerLibrary.Core.WinForms.Persistance;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomMisc;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.Configuration;
using NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.Frontend;
using NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.TagSelection.Configuration;
using NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.TagSelection.Frontend;
using NorvoFen.LicensingV17;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.DynamicModules;
using NorvoFen.Main.ErrorHandling;
using NorvoFen.Main.Logging;
using NorvoFen.Main.Shell.MainWindow;
using NorvoFen.Main.Project.Import;
using NorvoFen.Main.ProjectUpgrading;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Startup;
using NorvoFen.Main.Tools;
using NorvoFen.Main.Tools.Splash;
using NorvoFen.Main.Updating.Layout;
using NorvoFen.Main.Updating.ProjectTemplate;
using NorvoFen.Main.Updating.Widget;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeApp.AppHost;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;
using NorvoFen.RuntimeBusinessLogic.Layouts.Downloading;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.Downloading;
using NorvoFen.RuntimeBusinessLogic.ProjectTemplates.Configuration;
using NorvoFen.RuntimeBusinessLogic.ProjectTemplates.Core;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Upgrading.WebProject;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Create;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Import;
using NorvoFen.RuntimeTaskBarBuddy;
using ZetaShortPaths;
using LicenseManager = NorvoFen.LicensingV17.LicenseManager;

#endregion

namespace NorvoFen.Main.Project.Creation
{
    public partial
        class CreateNewWebsiteWizardForm3
        : DevExpressXtraFormBase
    {
        /// <summary>
        /// Shared by all instances, so successive wizards draw their default names from one random
        /// sequence.
        /// </summary>
        private static readonly Random _rnd = new Random();

        /// <summary>
        /// Captions captured right after InitializeComponent so DoUpdateUI can restore them after a
        /// page has shown "Öffnen", "Website importieren" or "Website erstellen".
        /// </summary>
        private readonly string _initialBackText;
        /// <summary>
        /// Width of the Next button after InitializeComponent; repositionButtons doubles it for
        /// wide captions. It stays zero in design mode because it is only set outside the designer.
        /// </summary>
        private readonly int _initialButtonNextWidth;
        private readonly string _initialNextText;
        /// <summary>
        /// Set once the user confirmed a cancel and the worker accepted the request;
        /// RunWorkerCompleted then closes the form instead of showing results, and DoUpdateUI keeps
        /// the cancel button disabled.
        /// </summary>
        private bool _closeOnCancel;
        /// <summary>
        /// Unwound worker error kept for the DETAILS button, which renders it as a trace message.
        /// </summary>
        private Exception _exception;
        /// <summary>
        /// Supplied through Initialize and read in Shown to pick the starting node or open the
        /// project browser.
        /// </summary>
        private NewWebsiteWizard3OpenMode _openMode;
        /// <summary>
        /// Delegate that actually loads a chosen project; when it is null, performOpen still
        /// validates the path but loads nothing.
        /// </summary>
        private HighLevelLoadMethod _loadProject;
        /// <summary>
        /// Progress state written by ProgressChanged on the UI thread and read by timer1_Tick; the
        /// stage text and its stage-of label go to the heading, the footer text to progressLabel.
        /// </summary>
        private string _stageOf;
        private string _stageText;
        private string _footerText;
        /// <summary>
        /// Reset in process(); timer1_Tick changes nothing until more than one second has passed
        /// since this moment.
        /// </summary>
        private DateTime _startedTime;
        /// <summary>
        /// At most one of these two is filled by a successful run; DoWork clears both first so a
        /// retry from the error page starts clean.
        /// </summary>
        private WebProjectCreateResult _webProjectCreateResult;
        private WebProjectImportResult _webProjectImportResult;
        /// <summary>
        /// Window handle captured on the UI thread in process(), because the worker passes it to
        /// upgrade and import helpers and does not read Handle itself.
        /// </summary>
        private nint _handle;
        /// <summary>
        /// Set from the CMS-detection prompt when the user chooses to open the existing project
        /// instead of importing; the completion handler then starts the project browser.
        /// </summary>
        private bool _wantOpen;
        /// <summary>
        /// Limits the CMS-detection prompt to at most one per form instance; nothing resets it.
        /// </summary>
        private bool _detectedBefore;
        /// <summary>
        /// Created on first use by getImportSelectControl rather than in the designer code.
        /// </summary>
        private ImportSelectUserControl _importSelectControl;

        /// <summary>
        /// Captures the designer captions, then, outside the designer only, hides the footer
        /// progress label, caps the site title at 120 characters and seeds it with a random default
        /// name. KeyPreview lets the form see keystrokes before the focused control does.
        /// </summary>
        public
            CreateNewWebsiteWizardForm3()
        {
            InitializeComponent();
            _initialBackText = buttonBack.Text;
            _initialNextText = buttonNext.Text;
            if (!DesignModeHelper.IsDesignMode) {
                progressLabel.Visible = false;
                _initialButtonNextWidth = buttonNext.Width;
                titleTextEdit.Properties.MaxLength = 120;
                titleTextEdit.Text = getDefaultName();
                KeyPreview = true;
                SplashScreenController.AssertSplashScreenHidden();
            }
        }

        /// <summary>
        /// Ctrl+O on the selection page queues the project browser on the idle queue instead of
        /// running it inside key processing; returning true consumes the key so the focused control
        /// does not also handle it. Because canLoad is always true, only the current page decides;
        /// any other key, or Ctrl+O on another page, goes to the base handling.
        /// </summary>
        protected override
            bool ProcessDialogKey(
            Keys keyData)
        {
            if (keyData == (Keys.O
                            | Keys.Control)
                && tabControl.SelectedTabPage == firstTabPage
                && canLoad) {
                MainHost
                    .Instance
                    .IdleQueueProcessor
                    .AddAsync(
                        "OpenProject",
                        async () => {
                            await browseAndOpenProject();
                        });
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Picks one of seven German placeholder titles at random; Next(0, 7) yields 0 to 6, so
        /// every entry is reachable and the index never runs past the array.
        /// </summary>
        private
            string getDefaultName()
        {
            var defaultNames = new[] {
                "Meine Website", "Meine Homepage",
                "Neue Website", "Meine eigene Website",
                "Neue Homepage", "Meine neue Website",
                "Meine neue Homepage"
            };
            int index = _rnd.Next(0, defaultNames.Length);
            return defaultNames[index];
        }

        /// <summary>
        /// Builds the import panel on the first call and reuses it afterwards. It is added to the
        /// same parent as the template list, fills that parent and is brought to the front, so
        /// toggling Visible on the two controls swaps which one the user sees. Its NeedUpdateUI is
        /// forwarded so changes in its validity re-enable or disable Next.
        /// </summary>
        private
            ImportSelectUserControl
            getImportSelectControl()
        {
            if (_importSelectControl == null) {
                _importSelectControl
                    = new ImportSelectUserControl {
                        Visible = false,
                        Dock = DockStyle.Fill
                    };
                projectTemplateOrMruSelectControl.Parent?.Controls.Add(
                    _importSelectControl);
                _importSelectControl.BringToFront();
                _importSelectControl.NeedUpdateUI += (
                    _,
                    _)
                    => PerformUpdateUI();
            }
            return _importSelectControl;
        }

        protected override
            bool UseSharedIcon => false;

        /// <summary>
        /// Path handed back after the wizard closes. A create result wins; otherwise an import
        /// result counts only when it exists and DownloadOnlyNoImport is false. For example a
        /// download-only import yields null, because the files were only fetched, and FormClosing
        /// opens that download folder instead.
        /// </summary>
        public
            ZspFileOrDirectoryInfo ProjectFileOrFolderPath {
            get {
                if (_webProjectCreateResult != null) {
                    return _webProjectCreateResult
                        .ProjectFileOrFolderPath;
                }
                return
                    _webProjectImportResult is not
                    {
                        DownloadOnlyNoImport: false
                    }
                        ? null :
                        _webProjectImportResult
                            .ProjectFileOrFolderPath;
            }
        }

        /// <summary>
        /// True while the Import node is active; set by node selection, filter changes and Shown,
        /// and read by process, DoWork and FormClosing to choose between the import and create
        /// paths.
        /// </summary>
        public
            bool WasImport { get; private set; }

        /// <summary>
        /// Stores the load delegate and open mode; this must happen before the form is shown, since
        /// Shown and performOpen read them.
        /// </summary>
        public
            void Initialize(
            HighLevelLoadMethod loadProject,
            NewWebsiteWizard3OpenMode openMode)
        {
            _loadProject = loadProject;
            _openMode = openMode;
        }

        /// <summary>
        /// Back hides the cancel column first, then steps one page back. From the error page it
        /// jumps straight to where processing was launched: the selection page for an import, which
        /// skipped the title page, or the title page for a new website. The progress footer is
        /// cleared so stale text does not reappear on the next run.
        /// </summary>
        private
            void buttonBack_Click(
            object sender,
            EventArgs e)
        {
            cancelButton
                .SetParentTablePanelColumnVisibility(false);
            if (tabControl.SelectedTabPage == errorOccurredTabPage) {
                progressLabel.Text = string.Empty;
                tabControl.SelectedTabPage = tagSelectControl.SelectedNodeType == TagNodeType.Import
                    ? firstTabPage
                    : titleAndLogoTabPage;
            }
            else {
                // On the other pages the index simply drops by one in designer order: selection,
                // title, processing, error.
                --tabControl.SelectedTabPageIndex;
            }
            PerformUpdateUI();
        }

        /// <summary>
        /// Next either starts processing or advances one page, with checks that can keep the user
        /// on the selection page.
        /// </summary>
        private
            void buttonNext_Click(
            object sender,
            EventArgs e)
        {
            cancelButton
                .SetParentTablePanelColumnVisibility(false);
            // From the title page it switches to the processing page before process() starts, so
            // worker progress has a visible page to land on.
            if (tabControl.SelectedTabPage
                == titleAndLogoTabPage) {
                tabControl
                    .SelectedTabPage = processingTabPage;
                process();
            }
            else {
                // The pattern match fails when no node is selected, and the code then falls
                // through to the plain page advance.
                if (tabControl.SelectedTabPage == firstTabPage
                    && tagSelectControl.SelectedNodeType is { } selectedNodeType) {
                    switch (selectedNodeType) {
                        // These node types pass no check and continue to the page advance below.
                        case TagNodeType.OpenBrowse:
                        case TagNodeType.MoreTags:
                            break;
                        // Opening a recent project is queued on the idle queue and the wizard
                        // stays on its page; a missing selection yields a null path, which
                        // performOpen reports as not found.
                        case TagNodeType.Open:
                            MainHost.Instance.IdleQueueProcessor.AddAsync(
                                "OpenProject",
                                async () => {
                                    ZspFileOrDirectoryInfo fp
                                        = ( (MruProjectInfo3) projectTemplateOrMruSelectControl
                                                .GetSelectedLayout()
                                        )?.ProjectPath;
                                    await 
                                        performOpen(fp);
                                });
                            return;
                        case TagNodeType.NewWebsite:
                        // New-website and tag selections are checked for license and connectivity
                        // before moving on to the title page.
                        case TagNodeType.Tag: {
                            ProjectTemplate projectTemplate = ( (ProjectTemplateInfo3) projectTemplateOrMruSelectControl.GetSelectedLayout()
                                )?.ProjectTemplate;
                            // A null minimum license or StandardEdition needs no check.
                            // UnlimitedWebpages requires the NewWebsiteForThisEditionOnly feature
                            // and LimitedWebpagesOnly requires
                            // NewWebsiteAndLimitedWebpagesForThisEditionOnly; without it the
                            // license notice is shown and the wizard stays put. Any other enum
                            // value throws.
                            MinimumLayoutLicense? minLic = projectTemplate?.Configuration.MinLic;
                            if (minLic != null) {
                                if (minLic
                                    != MinimumLayoutLicense.StandardEdition) {
                                    switch (minLic) {
                                        case MinimumLayoutLicense.UnlimitedWebpages:
                                            if (
                                                !LicenseManager
                                                    .Instance.HasFeature(
                                                        FeatureTypes.NewWebsiteForThisEditionOnly)) {
                                                LicenseNotifyHelper
                                                    .NotifyLicense(
                                                        this,
                                                        LicenseNotifyHelper.InfoMode.Design,
                                                        minLic.Value);
                                                return;
                                            }
                                            break;
                                        case MinimumLayoutLicense.LimitedWebpagesOnly:
                                            if (
                                                !LicenseManager
                                                    .Instance.HasFeature(
                                                        FeatureTypes.NewWebsiteAndLimitedWebpagesForThisEditionOnly)) {
                                                LicenseNotifyHelper
                                                    .NotifyLicense(
                                                        this,
                                                        LicenseNotifyHelper.InfoMode.Design,
                                                        minLic.Value);
                                                return;
                                            }
                                            break;
                                        default:
                                            throw new ArgumentOutOfRangeException(
                                                nameof(minLic),
                                                minLic,
                                                null);
                                    }
                                }
                            }
                            // A template that still has to be downloaded can only be chosen while
                            // the web server answers; otherwise the user is warned and the page
                            // does not change.
                            if (IncompleteProjectTemplateHelper
                                    .IsProjectTemplateIncomplete(projectTemplate)
                                && !InternetConnectionChecker
                                        .IsZetaWebServerAvailable(
                                            false,
                                            true)) {
                                NotifyNeedInternet(this);
                                return;
                            }
                            break;
                        }
                        // Import skips the title page and starts processing at once, since the
                        // import argument does not use the title box.
                        case TagNodeType.Import:
                            tabControl
                                .SelectedTabPage = processingTabPage;
                            process();
                            PerformUpdateUI();
                            return;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                }
                // In designer order this moves from the selection page to the title page.
                ++tabControl.SelectedTabPageIndex;
            }
            PerformUpdateUI();
        }

        /// <summary>
        /// Warning shown when an incomplete template would need a download but the web server check
        /// fails.
        /// </summary>
        private static
            void NotifyNeedInternet(IWin32Window owner)
        {
            MainHost.Instance.MessageBoxShow(
                new MyMessageBoxInformation {
                    Owner = owner,
                    Text
                        = "Sie können diese Projektvorlage nicht auswählen, "
                          + "weil sie downgeloadet werden muss, Ihr Computer "
                          + "jedoch zurzeit nicht mit dem Internet verbunden ist.",
                    Caption = RuntimeBaseConfiguration
                        .ApplicationTitle,
                    Buttons = MessageBoxButtons.OK,
                    DefaultButton
                        = MessageBoxDefaultButton
                              .Button1,
                    Icon = MessageBoxIcon.Warning
                });
        }


        /// <summary>
        /// Builds the worker argument according to WasImport, resets progress state, starts the
        /// elapsed-time timer and launches the worker. The argument type has to match what DoWork
        /// casts: the import panel's information for an import, a WebProjectCreateInformation2
        /// otherwise.
        /// </summary>
        private
            void process()
        {
            object argument;
            if (WasImport) {
                var layout
                    = getImportSelectControl()
                      .GetInformation();

                // Both branches register the finished project with the task bar helper by its base
                // folder path.
                layout.FinishAction = (wp) => {
                    TbbWebProjectHelper
                        .EnsureProjectMonitored(wp
                            .BaseFolderPath?.FullName);
                };
                argument = layout;
            }
            else {
                ProjectTemplateInfo3 layout
                    = (ProjectTemplateInfo3) projectTemplateOrMruSelectControl
                            .GetSelectedLayout();
                // The active form's handle is read here on the UI thread; the upgrade callback may
                // run later on the worker, where it only uses this captured value, falling back to
                // zero when no active form was found.
                var handle
                    = MainHost
                      .GetIntelligentActiveForm()
                     ?.Handle;
                var projectTemplate = layout?.ProjectTemplate;
                // The site name is the trimmed title; DoUpdateUI keeps Next disabled while that
                // trimmed text is empty, so it is not blank when reached from the title page.
                var instance
                    = new WebProjectCreateInformation2 {
                        IsOnlineChecker = () =>
                            InternetConnectionChecker
                                .IsZetaWebServerAvailable(
                                    false,
                                    true),
                        GlobalFolderEnvironment
                            = MainHost.Instance,
                        WebName = titleTextEdit.Text.Trim(),
                        ProjectTemplate
                            = projectTemplate,
                        UpgradeWithLinkedDll = (x)
                            => HighLevelUpgradeWithLinkedDllHelper
                               .Upgrade(x, handle.GetValueOrDefault()),
                        FinishAction = (wp) => {
                            TbbWebProjectHelper
                                .EnsureProjectMonitored(wp
                                    .BaseFolderPath
                                    ?.FullName);
                        },
                        GetOnlineCommandUrl
                            = RuntimeAppBaseHost
                                .GetOnlineCommandUrl,
                        LoggingInfos
                            = LogFileManager.LoggingInfos
                    };
                argument = instance;
            }
            // Progress fields are cleared before the timer starts so a retry after an error does
            // not show the previous run's stage or footer.
            _footerText = string.Empty;
            _stageText = string.Empty;
            _startedTime = DateTime.Now;
            timer1.Start();
            // Calling the tick directly applies the same rules at once; within the first second it
            // leaves the labels untouched.
            timer1_Tick(
                null,
                EventArgs.Empty);
            // Captured before RunWorkerAsync so the worker has the handle from its first step.
            _handle = Handle;
            // BackgroundWorker throws InvalidOperationException if RunWorkerAsync is called while
            // it is still busy.
            processingBackgroundWorker
                .RunWorkerAsync(argument);
        }


        /// <summary>
        /// Refreshes the buttons while the page change is in progress; the Changed handler
        /// refreshes again once the new page is selected.
        /// </summary>
        private
            void tabControl_SelectedPageChanging(
            object sender,
            TabPageChangingEventArgs e)
        {
            PerformUpdateUI();
        }

        private
            void tabControl_SelectedPageChanged(
            object sender,
            TabPageChangedEventArgs e)
        {
            PerformUpdateUI();
            // Focus follows the page so Enter and typing reach the template list or the title box.
            if (tabControl.SelectedTabPage == firstTabPage) {
                projectTemplateOrMruSelectControl
                    .SelectAndFocus();
            }
            else if (tabControl.SelectedTabPage
                     == titleAndLogoTabPage) {
                titleTextEdit.Focus();
            }
        }

        /// <summary>
        /// Once the base lists are filled, the tag tree is built.
        /// </summary>
        protected override
            async Task InitiallyFillLists()
        {
            await base.InitiallyFillLists();
            checkFillTags();
        }


        /// <summary>
        /// Always true, so the Open node is shown, the tree starts on the project selection and
        /// Ctrl+O is allowed on the first page.
        /// </summary>
        private
            bool canLoad
            => true;

        /// <summary>
        /// Loads the tag strings from folder storage, translates them into a tree and hands only
        /// the root's direct children to the tag control, together with whether to show the Open
        /// node and which node to select first.
        /// </summary>
        private
            void checkFillTags()
        {
            var tagsManager
                = new TagsManager(
                    NorvoFen
                        .Main.AppHost
                        .MainHost.Instance
                        .FolderStorageManager);
            ITree<string> tree
                = TagsManager
                    .TranslateTags(tagsManager
                        .GetTags());

            tagSelectControl.Initialize(
                new TagSelectionConfiguration {
                    ShowOpenNode = canLoad,
                    Tags = tree.DirectChildren.Nodes,
                    InitialSelection = canLoad
                        ? InitialSelectionType.Project
                        : InitialSelectionType
                            .NewWebsite
                });
        }

        /// <summary>
        /// Case-insensitive match of a template tag against the selected tag, including subtags.
        /// For tag "Business", both "business" and "Business/Shop" match, while "BusinessShop" does
        /// not, because the prefix test requires the slash.
        /// </summary>
        private static
            bool equalsTag(
            string tag,
            string tagToMatch)
        {
            if (tagToMatch.EqualsNoCase(tag))
                return true;
            if (tagToMatch.StartsWithNoCase(tag + "/"))
                return true;
            return false;
        }

        /// <summary>
        /// Rebuilds the template list for a tag or a text filter. With no tag, an empty filter
        /// keeps every template and a non-empty one keeps names accepted by doesFilterMatch; with a
        /// tag, only templates carrying that tag or a subtag stay, and the filter is not applied.
        /// </summary>
        private
            void fillProjectTemplates(
            string? tag = null,
            string? filter = null)
        {
            var allProjectTemplates
                = ProjectTemplateSelectionController
                  .GetAllProjectTemplates(
                      NorvoFen
                          .Main.AppHost
                          .MainHost.Instance
                          .FolderScopeSearchHelper
                          .GetFolders(FolderKind.ProjectTemplates),
                      false)
                  .Where(
                      v => {
                          if (string.IsNullOrEmpty(tag)) {
                              if (!string.IsNullOrEmpty(
                                      filter)) {
                                  return doesFilterMatch(v
                                      ?.Name, filter);
                              }
                              return true;
                          }
                          if (v == null)
                              return false;
                          return
                              v.Configuration.Tags.Any(
                                  t => equalsTag(tag,
                                      t.Tag));
                      })
                  .ToList();
            // Sort order: templates whose minimum license is at most StandardEdition come first;
            // within the same group the lower order position wins, then the sorting name compared
            // without case.
            allProjectTemplates.Sort(
                (x, y) => {
                    ProjectTemplateTag? xTag
                        = getTag(x?.Configuration
                            .Tags, tag);
                    ProjectTemplateTag? yTag
                        = getTag(y?.Configuration
                            .Tags, tag);

                    bool xFree
                        = x.Configuration.MinLic <=
                          MinimumLayoutLicense
                              .StandardEdition;
                    bool yFree
                        = y.Configuration.MinLic <=
                          MinimumLayoutLicense
                              .StandardEdition;


                    // Position prefers the OrderPosition on the matching tag entry, then the
                    // template's own OrderPosition, then 0. Example with tag "Business": x carries
                    // that tag at position 2 and has template position 9, y carries only
                    // "Business/Shop" and has template position 5; both free, so x sorts first
                    // because 2 < 5.
                    int xPosition = xTag?
                                        .OrderPosition ??
                                    x
                                        ?.Configuration
                                        .OrderPosition
                                    ?? 0;
                    int yPosition = yTag?
                                        .OrderPosition ??
                                    y
                                        ?.Configuration
                                        .OrderPosition
                                    ?? 0;
                    if (xFree == yFree) {
                        if (xPosition == yPosition) {
                            string xName = x?
                                .NameForSorting;
                            string yName = y?
                                .NameForSorting;
                            return xName.CompareNoCase(yName);
                        }
                        return xPosition.CompareTo(
                            yPosition);
                    }

                    // When exactly one of the two is free, it sorts ahead regardless of position.
                    if (xFree)
                        return -1;
                    if (yFree)
                        return 1;
                    return 0;
                });

            // Drops duplicates: a template is skipped when its lower-cased folder name or name
            // equals a folder name already added. Only folder names go into the set, so a later
            // template named "Shop" in folder "shop2" is skipped when folder "shop" came first,
            // while two templates in different folders with the same name both stay.
            var baseLayoutInfos
                = new List<BaseLayoutInfo>();
            var nameSet = new HashSet<string>();

            foreach (var projectTemplate1
                     in allProjectTemplates) {
                string folderName =
                    projectTemplate1?.FolderName
                        .ToLowerInvariant()
                    ?? string.Empty;
                string name =
                    projectTemplate1?.Name
                        .ToLowerInvariant()
                    ?? string.Empty;
                if (nameSet.Contains(folderName)
                    || nameSet.Contains(name))
                    continue;
                nameSet.Add(folderName);
                var info = new ProjectTemplateInfo3(
                    projectTemplate1) {
                    Text = projectTemplate1?.Name
                };
                baseLayoutInfos.Add(info);
            }


            projectTemplateOrMruSelectControl
                .AddLayouts(
                    baseLayoutInfos.ToArray());
        }

        /// <summary>
        /// Text search that tolerates umlaut spellings. A plain case-insensitive containment is
        /// tried first; otherwise every pairing of the raw and expanded name with the raw and
        /// expanded filter is tested. Example: name "ÄRZTE" and filter "aerzte" fail directly, but
        /// the expanded name "AERZTE" contains the filter, so the template matches.
        /// </summary>
        private
            bool doesFilterMatch(
            string name,
            string filter)
        {
            if (name.ContainsNoCase(filter))
                return true;

            string[] fin = new[] { name, umlautize(name) };
            var filters = new[] {
                filter,
                umlautize(filter)
            };
            return fin.Any(f1 => filters.Any(f2 => f1.ContainsNoCase(f2)));
        }

        /// <summary>
        /// Expands Ä, Ö, Ü and ß to AE, OE, UE and SS through ReplaceNoCase; null or empty input
        /// comes back unchanged.
        /// </summary>
        private static
            string umlautize(
            string t)
        {
            if (string.IsNullOrEmpty(t))
                return t;

            string result
                = t.ReplaceNoCase("Ä", "AE")
                    .ReplaceNoCase("Ö", "OE")
                    .ReplaceNoCase("Ü", "UE")
                    .ReplaceNoCase("ß", "SS");
            return result;
        }

        /// <summary>
        /// Loads the recently used project paths, wraps each in an MruProjectInfo3 and drops
        /// entries whose path no longer exists, so deleted or moved projects are not listed.
        /// </summary>
        private
            void fillMruProjects()
        {
            var mruFiles
                = MainHost
                    .Instance.MruController
                   ?.SafeGetFiles();

            var mruLayouts = mruFiles?.Select(
                    file =>
                        new MruProjectInfo3(
                            new
                                ZspFileOrDirectoryInfo(
                                    file)))
                .Where(
                    file
                        => file.ProjectPath.Exists)
                .Cast<BaseLayoutInfo>()
                .ToArray();
            projectTemplateOrMruSelectControl
                .AddLayouts(mruLayouts);
        }

        /// <summary>
        /// First tag entry matching the given tag without regard to case; null when the list is
        /// null or has no match, which makes the sort fall back to the template's own position.
        /// </summary>
        private
            ProjectTemplateTag? getTag(
            IEnumerable<ProjectTemplateTag>? tags,
            string tag)
        {
            return tags?.FirstOrDefault(
                t => t.Tag.EqualsNoCase(tag));
        }

        /// <summary>
        /// Recomputes the footer from scratch on every call: captions, enabled states and the
        /// Enter/Esc mapping are first reset to their defaults, then adjusted for the current page
        /// and node type. A page other than the four known ones throws.
        /// </summary>
        public override
            void DoUpdateUI(
            UpdateUIInformation information)
        {
            if (!information.CanDoUpdateUI(
                    UuiController))
                return;

            base.DoUpdateUI(
                information);
            // Layout is suspended so the caption, width and column changes produce a single layout
            // pass at ResumeLayout.
            SuspendLayout();
            bool extraWideNext = false;
            bool wasSpecial = false;
            buttonBack.Enabled = true;
            buttonBack.Text = _initialBackText;
            buttonNext.Enabled = true;
            buttonNext.Text = _initialNextText;
            bool cancelButtonVisible = true;
            layoutChangeableInfoLabel.Visible = false;
            // Enter triggers Next and Esc triggers the cancel button on every page.
            AcceptButton = buttonNext;
            CancelButton = cancelButton;

            if (tabControl.SelectedTabPage
                == firstTabPage) {
                switch (tagSelectControl.SelectedNodeType) {
                    case TagNodeType.Tag:
                    case TagNodeType.MoreTags:
                    case TagNodeType.OpenBrowse:
                        break;
                    // Open needs a selected recent project before Next, captioned "Öffnen", is
                    // usable.
                    case TagNodeType.Open:
                        buttonNext.Enabled
                            = projectTemplateOrMruSelectControl
                                  .GetSelectedLayout() != null;
                        buttonNext.Text = "Öffnen";
                        break;
                    // New websites need a selected template; the hint that layout and design can
                    // be changed later is shown only here.
                    case TagNodeType.NewWebsite:
                        buttonNext.Enabled
                            = projectTemplateOrMruSelectControl
                                  .GetSelectedLayout() != null;
                        layoutChangeableInfoLabel.Visible = true;
                        break;
                    // Import enables Next only when the import panel reports valid input.
                    case TagNodeType.Import:
                        wasSpecial = true;
                        buttonNext.Enabled
                            = getImportSelectControl()
                                .IsValid();
                        buttonNext.Text
                            = "Website importieren";
                        break;
                    case null:
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();

                }
            }
            else if (tabControl.SelectedTabPage
                     == titleAndLogoTabPage) {
                // On the title page Next reads "Website erstellen" and stays disabled while the
                // title is blank after trimming.
                wasSpecial = true;
                extraWideNext = true;
                buttonNext.Enabled = !string.IsNullOrEmpty(
                    titleTextEdit.Text.Trim());
                buttonNext.Text = "Website erstellen";
            }
            else if (tabControl.SelectedTabPage
                     == processingTabPage) {
                cancelButtonVisible = false;
                // After a confirmed cancel the cancel button stays disabled so the request cannot
                // be repeated.
                if (_closeOnCancel) {
                    cancelButton.Enabled = false;
                }
            }
            else if (tabControl.SelectedTabPage
                     == errorOccurredTabPage) {
                // The error page leaves Next disabled; Back returns to the page that started the
                // run.
                extraWideNext = true;
                buttonNext.Enabled = false;
            }
            else
                throw new ZpMainException();
            repositionButtons(true,
                extraWideNext,
                cancelButtonVisible,
                wasSpecial);


            ResumeLayout();
        }


        /// <summary>
        /// Shows the footer buttons' table columns according to the flags and sizes the Next
        /// column. The Next width is the captured width, doubled for wide captions, then divided by
        /// the form's DPI scale factor; a captured width of 93 doubled to 186 at a factor of 1.5
        /// gives 124. Hidden buttons get their column hidden; visible ones are handled in reverse
        /// order, and only an entry with a positive width resizes its button and column before the
        /// column is shown.
        /// </summary>
        private
            void repositionButtons(
            bool cancelButtonVisible,
            bool backButtonVisible,
            bool nextButtonVisible,
            bool wideNextButton)
        {
            int nextWidth = wideNextButton
                ? _initialButtonNextWidth * 2
                : _initialButtonNextWidth;
            nextWidth
                = ( int ) (nextWidth
                           /
                           HighDpiFormCalculationHelper
                               .DpiScaleFactor(this));

            var infos = new List<ReposInfo>();
            if (cancelButtonVisible) {
                infos.Add(new ReposInfo {
                    Button = cancelButton,
                    Width = 0
                });
            }
            else {
                cancelButton
                    .SetParentTablePanelColumnVisibility(false);
            }

            if (backButtonVisible) {
                infos.Add(new ReposInfo {
                    Button = buttonBack,
                    Width = 0
                });
            }
            else {
                buttonBack
                    .SetParentTablePanelColumnVisibility(false);
            }
            if (nextButtonVisible) {
                infos.Add(new ReposInfo {
                    Button = buttonNext,
                    Width = nextWidth
                });
            }
            else {
                buttonNext
                    .SetParentTablePanelColumnVisibility(false)
                    ;
            }

            infos.Reverse();
            foreach (var info in infos) {
                if (info.Button != null) {
                    if (info.Width > 0) {
                        info.Button.Width = info.Width;
                        info.Button
                            .SetParentTablePanelColumnWidth(info
                                .Width);
                    }
                    info.Button
                        .SetParentTablePanelColumnVisibility(true);
                }
            }

        }

        private
            async void NewWebsiteWizardForm_Load(
            object sender,
            EventArgs e)
        {
        }

        private
            int calcIdealWidth()
        {
            int layoutFirstWidth = projectTemplateOrMruSelectControl.Width;
            int layoutWantWidth = LayoutSelectionControl.WidthToFitTwoLayouts(this);
            int layoutDelta = layoutWantWidth - layoutFirstWidth;
            int formOldWidth = Width;
            int formWantWidth = formOldWidth + layoutDelta;
            return formWantWidth + 10;
        }


        /// <summary>
        /// Runs on the worker thread; all output to the UI goes through ReportProgress or a
        /// UI-thread invoke. Culture is applied first so texts produced on this thread use the
        /// application's culture. Both results are cleared so a failed or cancelled run leaves
        /// neither set.
        /// </summary>
        private
            void processingBackgroundWorker_DoWork(
            object sender,
            DoWorkEventArgs e)
        {
            MainHost
                .Instance.ApplyCulture();
            _webProjectCreateResult = null;
            _webProjectImportResult = null;
            // WasImport decides how e.Argument is cast, so it has to agree with the argument
            // process() built.
            if (WasImport) {
                var initialInformation = (ImportWorkerInformation)e.Argument;
                // Before importing, the shared layout download is checked against a throwaway
                // read-only project, honouring cancellation.
                LayoutDownloadController.CheckDownloadSharedLayout(
                    ( (BackgroundWorker) sender)
                    .GetCancelable(),
                    MainHost.Instance
                        .NewWebProject(
                            ReadOnlyMode.ReadOnly,
                            false),
                    null,
                    null,
                    false);

                // An import needs a boilerplate template from the import-template folders; without
                // one the run fails and the message appears on the error page.
                var importTemplate
                    = ProjectTemplateSelectionController
                          .GetImportBoilerplateProjectTemplate(
                              MainHost
                                  .Instance.FolderScopeSearchHelper
                                  .GetFolders(FolderKind.ImportTemplates),
                              true);
                if (importTemplate == null)
                    throw new
                        ZpMainException(
                            "Keine Import-Projektvorlage gefunden.");
                // The template is downloaded if required; the callback lets a pending cancel abort
                // the download.
                ProjectTemplateDownloadController
                    .CheckDownloadProjectTemplate(
                        ((BackgroundWorker) sender)
                        .GetCancelable(),
                        importTemplate,
                        () => {
                            CancelHelper.CheckThrowCancel(
                                processingBackgroundWorker);
                        },
                        null);

                var controller
                    = new WebsiteImportController();
                // The import receives callbacks for progress, cancellation, module downloads and
                // the captured window handle; Progress messages go through ReportProgress and
                // arrive in ProgressChanged on the UI thread.
                _webProjectImportResult
                    = controller.Import(
                        StoreInformation.All,
                        new WebProjectImportInformation {
                            UpgradeWithLinkedDll
                                = (x
                                    => HighLevelUpgradeWithLinkedDllHelper
                                       .Upgrade(x, _handle)),
                            ProjectTemplate
                                = importTemplate,
                            SourceUrl
                                = initialInformation
                                  ?.SourceUrl,
                            TempPath
                                = initialInformation
                                  ?.DownloadToFolderPath,
                            DownloadOnlyNoImport
                                = initialInformation
                                  ?.DownloadOnlyNoImport
                                  ?? false,
                            Cleanup = false,
                            RebuildAfterImport
                                = initialInformation
                                  ?.RebuildAfterImport
                                  ?? false,
                            LoggingInfos
                                = LogFileManager
                                    .LoggingInfos,
                            IsOnlineChecker
                                = () =>
                                    InternetConnectionChecker
                                        .IsZetaWebServerAvailable(
                                            false,
                                            true)
                            ,
                            WantCancel =
                                processingBackgroundWorker
                                    .GetCancelable(),

                            Progress = (message) => {
                                processingBackgroundWorker
                                    .ReportProgress(
                                        0,
                                        message);
                            }
                            ,
                            LayoutDownloader =
                                new LayoutDownloadController(),
                            WidgetDownloader =
                                new
                                    WidgetDownloadController(),
                            BackupEnvironment
                                = MainHost.Instance,
                            HtmlSpiderModuleDownloader
                                = () =>
                                    DynamicModulesHelper
                                        .CheckAndDownloadModule(
                                            "htmlspider"),
                            HtmlImportModuleDownloader
                                = () =>
                                    DynamicModulesHelper
                                        .CheckAndDownloadModule(
                                            "htmlimporter"),
                            UpgradeModuleDownloader
                                = () =>
                                    DynamicModulesHelper
                                        .CheckAndDownloadModule
                                            ("upgrade"),
                            ParentWindowHandle
                                = _handle,
                            Context
                                = MainHost.Instance
                                    .NewWebProjectContext(),
                            CmsTypeDetected = async (
                                cmsType) => {
                                // When the detected CMS type names the product, the user is asked
                                // once, on the UI thread, whether to open the existing project
                                // instead. Choosing Yes sets _wantOpen and throws an
                                // OperationCanceledException from the invoked delegate; the
                                // completion handler reacts to a cancellation error together with
                                // _wantOpen by starting the project browser. Choosing No lets the
                                // import continue.
                                if (
                                    !string.IsNullOrEmpty(
                                        cmsType.CmsType)
                                    && cmsType.CmsType
                                       .ContainsNoCase(
                                           "NorvoFen")
                                    && !_detectedBefore) {
                                    _detectedBefore
                                        = true;
                                    Zeta.VoyagerLibrary.Core.WinForms.Common.FormHelper
                                        .InvokeOnUiThread(
                                            this,
                                            InvokeMode
                                                .Required,
                                            () => {
                                                if (
                                                    MainHost
                                                        .Instance
                                                        .MessageBoxShow(
                                                            new
                                                                MyMessageBoxInformation {
                                                                Owner
                                                                    = this,
                                                                Text
                                                                    = $"Die ausgewählte Website wurde offensichtlich mit "
                                                                      + $"NorvoFen erstellt.<br><br>"
                                                                      + $"Wenn Sie Ihre Website mit NorvoFen bearbeiten wollen, "
                                                                      + $"versuchen Sie das Projekt direkt zu öffnen.<br><br>"
                                                                      + $"<href={RuntimeAppBaseHost.GetOnlineCommandUrl("projektuebernahme")}>Hier finden Sie Informationen zur Projektübernahme</href>.",
                                                                AllowHtmlText
                                                                    = MyMessageBoxInformation
                                                                        .AllowHtml
                                                                        .Yes,
                                                                Caption
                                                                    = RuntimeBaseConfiguration
                                                                        .ApplicationTitle,
                                                                Buttons
                                                                    = MessageBoxButtons
                                                                        .YesNo,
                                                                DefaultButton
                                                                    = MessageBoxDefaultButton
                                                                        .Button1,
                                                                Icon
                                                                    = MessageBoxIcon
                                                                        .Warning
                                                            }.SetButtonText(
                                                                 DialogResult
                                                                     .Yes,
                                                                 "Vorhandenes Projekt öffnen")
                                                             .SetButtonText(
                                                                 DialogResult
                                                                     .No,
                                                                 "Import fortsetzen")
                                                        )
                                                    == DialogResult
                                                           .Yes) {
                                                    _wantOpen
                                                        = true;
                                                    throw new
                                                        OperationCanceledException(
                                                            "3472389472389");
                                                }
                                            });
                                }
                                // Without a stop the import goes on.
                                return true;
                            },
                            FinishAction
                                = initialInformation
                                 ?.FinishAction,
                            GetOnlineCommandUrl
                                = RuntimeAppBaseHost
                                    .GetOnlineCommandUrl
                        });
                // After the import, the new project is loaded read-only with its open check forced
                // to succeed, so the web-font handler can inspect it, and is then fully closed
                // again.
                var project = new WebProject(
                    MainHost
                        .Instance.NewWebProjectContext(),
                    ReadOnlyMode.ReadOnly);
                project.Events.CheckOpen.Add(
                    (_,
                        f) => {
                        f.Success = true;
                    },
                    true);
                project.QuickLoad(
                    _webProjectImportResult
                       ?.ProjectFileOrFolderPath);
                var handler
                    = new
                        WebFontsAfterLayoutEditorCloseHandler(
                            project);
                handler
                    .CheckHandleNewWebsiteCreatedOrImported();
                WebProjectCloseAndOpenController
                    .FullyCloseWebProject(
                        project,
                        null);
            }
            else {
                // Create path; a null argument stops the run with an error shown on the error
                // page.
                var information = (WebProjectCreateInformation2)e.Argument;
                if (information == null)
                    throw new
                        ZpMainException(
                            "Keine Create-Informationen gefunden.");
                LayoutDownloadController.CheckDownloadSharedLayout(
                    ( (BackgroundWorker) sender)
                    .GetCancelable(),
                    MainHost.Instance
                        .NewWebProject(
                            ReadOnlyMode.ReadOnly,
                            false),
                    null,
                    null,
                    false);
                ProjectTemplateDownloadController
                    .CheckDownloadProjectTemplate(
                        ((BackgroundWorker) sender)
                        .GetCancelable(),
                        information.ProjectTemplate,
                        () => {
                            CancelHelper.CheckThrowCancel(
                                processingBackgroundWorker);
                        },
                        null);
                // Each progress message first checks for a pending cancel, so cancellation takes
                // effect at the next message; a null message serves only as that check.
                var context
                    = new
                        WebProjectCreateContext {
                            Context
                                = MainHost.Instance
                                    .NewWebProjectContext(),
                            ProgressAction
                                = (msg) => {
                                    CancelHelper.CheckThrowCancel(
                                        processingBackgroundWorker
                                    );
                                    if (msg != null) {
                                        processingBackgroundWorker
                                            .ReportProgress(
                                                0,
                                                msg);
                                    }
                                },
                            UpgradeModuleDownloader
                                = () => DynamicModulesHelper
                                    .CheckAndDownloadModule
                                        ("upgrade"),
                            LayoutDownloader =
                                new LayoutDownloadController(),
                            WidgetDownloader =
                                new WidgetDownloadController(),
                            BackupEnvironment
                                = MainHost.Instance,
                            ParentWindowHandle = _handle
                        };

                // CreateProject runs synchronously on this thread, and its result feeds
                // ProjectFileOrFolderPath.
                _webProjectCreateResult =
                    new WebProjectCreationController(
                        context)
                        .CreateProject(information);
                // Same post-processing as after an import: read-only quick load with a forced
                // successful open check, web-font handling, then a full close.
                var project = new WebProject(
                    context.Context,
                    ReadOnlyMode.ReadOnly);
                project.Events.CheckOpen.Add(
                    (_,
                        f) => {
                        f.Success = true;
                    },
                    true);
                LogAndTraceHelper.LogInfo(
                    "ABOUT TO QUICK LOAD PROJECT.");
                project.QuickLoad(
                    _webProjectCreateResult
                       ?.ProjectFileOrFolderPath);
                var handler
                    = new
                        WebFontsAfterLayoutEditorCloseHandler(
                            project);
                handler
                    .CheckHandleNewWebsiteCreatedOrImported();
                WebProjectCloseAndOpenController
                    .FullyCloseWebProject(
                        project,
                        null);
            }
        }

        /// <summary>
        /// Runs on the UI thread and only stores text; timer1_Tick paints it on its next tick.
        /// Import messages update the stage text and the stage-of label (Resources.XOfY with Stage
        /// and OfStage) only when they carry stage text, and replace the footer whenever any of
        /// their three texts is set, even with an empty footer. Create messages only replace the
        /// footer, and other states are ignored.
        /// </summary>
        private
            void processingBackgroundWorker_ProgressChanged(
            object sender,
            ProgressChangedEventArgs e)
        {
            var mkrMessage
                = (e.UserState as ImportNotifyInfo);
            if (mkrMessage != null) {
                if (!string.IsNullOrEmpty(mkrMessage.ProgressText)
                    || !string.IsNullOrEmpty(mkrMessage.StageText)
                    || !string.IsNullOrEmpty(mkrMessage.FooterText)) {
                    if (!string.IsNullOrEmpty(mkrMessage.StageText)) {
                        _stageText = mkrMessage.StageText;
                        _stageOf
                            = string.Format(
                                Resources.XOfY,
                                mkrMessage.Stage,
                                mkrMessage.OfStage);
                    }
                    _footerText = mkrMessage.FooterText;
                }
            }
            else {
                var webMessage
                    = (e.UserState as CreateNotifyInfo);
                if (webMessage != null) {
                    if (!string.IsNullOrEmpty(webMessage.ProgressText)
                        || !string.IsNullOrEmpty(webMessage.FooterText)) {
                        _footerText = webMessage.FooterText;
                    }
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread after the worker ends and decides how the wizard leaves
        /// processing. Any exception raised here goes to the host's exception notification instead
        /// of escaping the async void method.
        /// </summary>
        private
            async void processingBackgroundWorker_RunWorkerCompleted(
            object sender,
            RunWorkerCompletedEventArgs e)
        {
            try {
                // Stopping the timer first keeps it from overwriting the heading and footer after
                // processing ends.
                timer1.Stop();
                // A cancellation, a cancellation exception or a confirmed cancel all take this
                // branch. With _wantOpen the project browser opens, and the form closes with
                // Cancel only when browseAndOpenProject returns false; otherwise closing is left
                // to performOpen, which closes only when the loader succeeds.
                if (e.Cancelled
                    || CancelHelper
                        .IsOperationCanceledException(e
                            .Error)
                    || _closeOnCancel) {
                    if (_wantOpen) {
                        if (!await browseAndOpenProject()) {
                            DialogResult
                                = DialogResult.Cancel;
                            Close();
                        }
                    }
                    else {
                        DialogResult = DialogResult.Cancel;
                        Close();
                    }
                }
                else {
                    // Errors are unwound and shown on the error page, with the full exception kept
                    // for the DETAILS button.
                    if (e.Error != null) {
                        _exception
                            = ExceptionHelper
                              .CheckUnwindAutomatially(
                                  e.Error);
                        errorTextMemoEdit.Text
                            = ExceptionHelper
                                  .CleanupSoapExceptionMessage(
                                      ExceptionHelper
                                          .CheckUnwindAutomatially(
                                              e.Error))
                              ?? string.Empty;
                        tabControl.SelectedTabPage
                            = errorOccurredTabPage;
                        PerformUpdateUI();
                    }
                    else {
                        // Success closes with OK, after which ProjectFileOrFolderPath reports the
                        // created or imported project.
                        DialogResult = DialogResult.OK;
                        Close();
                    }
                }
            }
            catch (Exception ex) {
#pragma warning disable CS0436
                MainHost.Instance
                    .NotifyAboutException(ex);
#pragma warning restore CS0436
            }
        }


        /// <summary>
        /// Requests cancellation of a busy worker. Returns true only when a cancel was requested
        /// without waiting; with wait set it pumps messages every 200 ms until the worker finishes
        /// and returns false; an idle worker gives false.
        /// </summary>
        private
            bool checkStopImportBackgroundWorker(
            bool wait)
        {
            if (processingBackgroundWorker.IsBusy) {
                processingBackgroundWorker
                    .CancelAsync();
                if (wait) {
                    while (processingBackgroundWorker.IsBusy
                    ) {
                        Thread.Sleep(200);
                        Application.DoEvents();
                    }
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// A user close while either worker is busy is refused; if the cancel button is visible,
        /// its handler runs to offer the cancel prompt. Other closes first cancel and wait for busy
        /// workers, pumping messages every 500 ms so their completion events can run.
        /// </summary>
        private
            void NewWebsiteWizardForm_FormClosing(
            object sender,
            FormClosingEventArgs e)
        {
            if (
                (processingBackgroundWorker.IsBusy
                 && e.CloseReason ==
                 CloseReason.UserClosing)
                || (checkPreviousVersionsBackgroundWorker
                        .IsBusy
                    && e.CloseReason ==
                    CloseReason.UserClosing)) {
                if (cancelButton.Visible) {
                    cancelButton_Click(
                        null,
                        EventArgs.Empty);
                }
                e.Cancel = true;
            }
            else {
                if (processingBackgroundWorker.IsBusy) {
                    processingBackgroundWorker
                        .CancelAsync();
                    while (processingBackgroundWorker.IsBusy) {
                        Thread.Sleep(500);
                        Thread.Sleep(0);
                        Application.DoEvents();
                    }
                }
                if (checkPreviousVersionsBackgroundWorker
                    .IsBusy) {
                    checkPreviousVersionsBackgroundWorker
                        .CancelAsync();
                    while (checkPreviousVersionsBackgroundWorker
                        .IsBusy) {
                        Thread.Sleep(500);
                        Thread.Sleep(0);
                        Application.DoEvents();
                    }
                }
                // After a successful download-only import the downloaded folder is opened in the
                // shell, because ProjectFileOrFolderPath then has no project to report.
                if (DialogResult == DialogResult.OK
                    && WasImport) {
                    var dir = _webProjectImportResult;
                    if (dir != null
                        && dir.DownloadOnlyNoImport
                        && Directory.Exists(
                            _webProjectImportResult
                               .DownloadedToFolderPath)) {
                        var prs
                            = new
                                System.Diagnostics
                                      .ProcessStartInfo(
                                          _webProjectImportResult
                                             .DownloadedToFolderPath) {
                                    UseShellExecute
                                        = true
                                };
                        System.Diagnostics
                              .Process.Start(prs);
                    }
                }
                // Window placement is saved only when it differs from the main form's size, state
                // or location and lifetime storage exists.
                var form
                    = MainHost.Instance
                              .ApplicationContext
                              ?.MainForm;
                if (form != null
                    && ( Size != form.Size
                         || WindowState !=
                         form.WindowState
                         || Location != form.Location)) {
                    var storage
                        = MainHost.Instance
                                  .ApplicationLifetimeStorage;
                    if (storage != null) {
                        WinFormsPersistanceHelper
                            .SaveState(storage, this);
                    }
                }
            }
        }

        /// <summary>
        /// Recomputes Next's enabled state as the title changes.
        /// </summary>
        private
            void titleTextEdit_EditValueChanged(
            object sender,
            EventArgs e)
        {
            PerformUpdateUI();
        }

        /// <summary>
        /// Shows the stored exception as a full trace in a modal text box; the dialog is disposed
        /// when it closes.
        /// </summary>
        private
            void mySimpleButton1_Click(
            object sender,
            EventArgs e)
        {
            string exMessage
                = Logger.MakeTraceMessage(_exception);
            using (var dlg = new TextBoxForm(exMessage, Resources.SR_ErrorMessage))
                dlg.ShowDialog(this);
        }

        /// <summary>
        /// Opens the project picker starting in the projects folder, or with an empty start path
        /// when none is configured. Returns true only when the picker was confirmed and performOpen
        /// accepted the chosen folder.
        /// </summary>
        private async Task<bool> browseAndOpenProject()
        {
            var browseProjectsFolder
                = MainHost
                    .Instance
                    .FolderStorageManager
                   .ProjectsFolder?.FullName;
            var helper
                = new SelectWebProjectHelper(
                    this,
                    browseProjectsFolder
                    ?? string.Empty);
            bool success = helper.ShowDialog()
                           == DialogResult.OK;
            if (success) {
                if (await
                    performOpen(
                        new ZspFileOrDirectoryInfo(
                            helper.FolderPath)))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Opens a project path. A null, missing or invalid path shows a not-found message and
        /// returns false. A valid path is handed to the load delegate with an overlay holder whose
        /// Use flag is false; if the delegate reports success, the wizard closes with Cancel rather
        /// than OK. Returns true for any valid path, whether or not loading succeeded.
        /// </summary>
        private async Task<bool> performOpen(
            ZspFileOrDirectoryInfo fp)
        {
            if (fp is
                {
                    Exists: true
                }
                && new WebProjectHelper()
                    .IsValidWebPath(fp)) {
                using var formHolder
                    = new MyOverlayFormHolder(
                        new MyOverlayFormHolderConfiguration {
                            Owner = this,
                            Use = false
                        });
                if (_loadProject != null
                    && await _loadProject(
                        this,
                        fp,
                        formHolder)) {
                    DialogResult
                        = DialogResult.Cancel;
                    Close();
                }

                return true;
            }
            MainHost.Instance.MessageBoxShow(
                this,
                Resources
                    .WelcomeForm_performOpen_NotFound,
                RuntimeBaseConfiguration
                    .ApplicationTitle,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
            return false;
        }


        /// <summary>
        /// After first-start work finishes and the list gets focus, the open mode picks the
        /// starting point: FileOpenDialog queues the project browser, ImportWebsite and NewWebsite
        /// select their tree node, and any other mode keeps the initial selection. Each path ends
        /// with a UI refresh.
        /// </summary>
        private
            async void NewWebsiteWizardForm_Shown(
            object sender,
            EventArgs e)
        {
            var firstStart
                = new FirstStartPerformer();
            await firstStart.PerformAsync();
            projectTemplateOrMruSelectControl
                .SelectAndFocus();

            if (_openMode
                == NewWebsiteWizard3OpenMode.FileOpenDialog) {
                WasImport = false;

                MainHost.Instance
                    .IdleQueueProcessor
                    .AddAsync(
                        "NewWebsiteWizardForm_Shown_FileOpenDialog",
                        async () => {
                            await
                                browseAndOpenProject();
                        });
                PerformUpdateUI();
            }
            else if (_openMode
                     == NewWebsiteWizard3OpenMode
                         .ImportWebsite) {
                selectNode(TagNodeType.Import);
                PerformUpdateUI();
            }
            else if (_openMode
                     == NewWebsiteWizard3OpenMode
                         .NewWebsite) {
                selectNode(TagNodeType.NewWebsite);
                PerformUpdateUI();
            }
            else {
                PerformUpdateUI();
            }
        }

        private
            void selectNode(
            TagNodeType nodeType)
        {
            tagSelectControl.SelectNodeByType(nodeType);
        }

        /// <summary>
        /// Only applies the culture on its thread; completion refreshes the buttons, and
        /// FormClosing still waits for it while it is busy.
        /// </summary>
        private
            void checkPreviousVersionsBackgroundWorker_DoWork(
            object sender,
            DoWorkEventArgs e)
        {
            MainHost
                .Instance.ApplyCulture();
        }

        private
            void checkPreviousVersionsBackgroundWorker_RunWorkerCompleted(
            object sender,
            RunWorkerCompletedEventArgs e)
        {
            PerformUpdateUI();
        }

        /// <summary>
        /// Paints progress every 500 ms, the interval set in the designer. Nothing changes during
        /// the first second. After that, with stage text T and stage-of label S the heading reads
        /// "duration – T (S)", without S it reads "duration – T", and without T it keeps its
        /// current text. The footer label shows _footerText and is hidden when that is empty.
        /// </summary>
        private
            void timer1_Tick(
            object sender,
            EventArgs e)
        {
            var span = DateTime.Now - _startedTime;
            if (span.TotalSeconds > 1d) {
                string duration
                    = WebProjectImportController
                        .formatDelta(span);
                string? text;
                if (string.IsNullOrEmpty(_stageText)) {
                    text = null;
                }
                else {
                    text = string.IsNullOrEmpty(_stageOf)
                        ? duration + " – " + _stageText
                        : $"{duration} – {_stageText} ({_stageOf})";
                }
                if (!string.IsNullOrEmpty(text)) {
                    myLargeLabelControl3.Text = text;
                }

                if (string.IsNullOrEmpty(_footerText)) {
                    progressLabel.Visible = false;
                }
                else {
                    progressLabel.Text = _footerText;
                    progressLabel.Visible = true;
                }
            }
        }

        /// <summary>
        /// Acts only while the button is enabled and processing runs; otherwise the button's
        /// designer DialogResult of Cancel takes effect. While busy, a confirmed prompt, whose
        /// default answer is No, asks the worker to cancel, sets _closeOnCancel so completion
        /// closes the form, and disables the button. Setting DialogResult to None keeps the form
        /// open until the worker reports back, both after a cancel and when the prompt is declined.
        /// </summary>
        private
            void cancelButton_Click(
            object sender,
            EventArgs e)
        {
            if (cancelButton.Enabled
                && processingBackgroundWorker.IsBusy) {
                if (!_closeOnCancel
                    && MainHost
                           .Instance.MessageBoxShow(
                               this,
                               Resources.ConfirmCancel,
                               RuntimeBaseConfiguration
                                   .ApplicationTitle,
                               MessageBoxButtons
                                   .YesNo,
                               MessageBoxIcon.Question,
                               MessageBoxDefaultButton
                                   .Button2)
                       == DialogResult.Yes) {
                    if (checkStopImportBackgroundWorker(false)) {
                        _closeOnCancel = true;
                        DialogResult
                            = DialogResult.None;
                        cancelButton.Enabled = false;
                    }
                }
                else {
                    DialogResult = DialogResult.None;
                }
            }
        }

        private
            void tagSelectControl_NeedUpdateUI(
            object sender,
            EventArgs e)
        {
            PerformUpdateUI();
        }

        /// <summary>
        /// Swaps the right-hand content to match the chosen node and sets WasImport. The Ctrl
        /// watcher timer is stopped first and restarted only for Open, so the clear-history button
        /// is polled only while recent projects are listed. Import shows the import panel over the
        /// hidden template list, NewWebsite refills templates for the node's tag, Open loads recent
        /// projects, and OpenBrowse queues the project browser and refreshes again when it returns.
        /// Other node types change nothing here.
        /// </summary>
        private
            void
            tagSelectControl_NodeSelected(
            object sender,
            NodeSelectedEventArgs e)
        {
            keyTimer.Stop();
            switch (e.NodeType) {
                default:
                    break;
                case TagNodeType.Import:
                    getImportSelectControl().Visible = true;
                    projectTemplateOrMruSelectControl.Visible = false;
                    getImportSelectControl().ClaimFocus();
                    WasImport = true;
                    PerformUpdateUI();
                    break;
                case TagNodeType.NewWebsite:
                    fillProjectTemplates( e.Tag);
                    projectTemplateOrMruSelectControl.Visible = true;
                    getImportSelectControl().Visible = false;
                    WasImport = false;
                    PerformUpdateUI();
                    break;
                case TagNodeType.Open:
                    keyTimer.Start();
                    fillMruProjects();
                    projectTemplateOrMruSelectControl.Visible = true;
                    getImportSelectControl().Visible = false;
                    WasImport = false;
                    PerformUpdateUI();
                    break;
                case TagNodeType.OpenBrowse:
                    WasImport = false;
                    MainHost.Instance.IdleQueueProcessor.AddAsync(
                        "tagSelectControl_NodeSelected_OpenBrowse",
                        async () => {
                            await browseAndOpenProject();
                            PerformUpdateUI();
                        });
                    PerformUpdateUI();

                    break;
            }
        }

        /// <summary>
        /// Typing in the search box lists templates across all tags by name and leaves import mode.
        /// </summary>
        private
            void tagSelectControl_FilterChanged(
            object sender,
            FilterChangedEventArgs e)
        {
            fillProjectTemplates( null, e.Filter);
            projectTemplateOrMruSelectControl.Visible = true;
            getImportSelectControl().Visible = false;
            WasImport = false;
            PerformUpdateUI();
        }

        /// <summary>
        /// Refreshes first so Next's enabled state reflects the double-clicked item, then clicks
        /// Next only when allowed, hiding tooltips so none stays over the next page.
        /// </summary>
        private
            void layoutSelectControl_LayoutDoubleClick(
            object sender,
            LayoutItemEventArgs e)
        {
            PerformUpdateUI();
            if (buttonNext.Enabled) {
                projectTemplateOrMruSelectControl
                    .HideTooltips();
                buttonNext.PerformClick();
            }
        }

        /// <summary>
        /// Opens the template's preview page in the shell, built from a fixed base address plus the
        /// template's UrlPart; the event item is cast to ProjectTemplateInfo3.
        /// </summary>
        private
            void layoutSelectControl_LayoutPreviewClick(
            object sender,
            LayoutItemEventArgs e)
        {
            var projectTemplateInfo
                = (ProjectTemplateInfo3) e.Layout;
            var layout
                = projectTemplateInfo?
                    .ProjectTemplate;
            string url
                = "https://content.vendor.example/layouts/"
                  + layout
                      ?.Configuration.UrlPart;
            MainHost.Instance.ShellExecute(url);
        }

        /// <summary>
        /// The context menu is offered only for recent-project items; the item is stored on the
        /// menu's first link, the folder button, so its click handler can read it back.
        /// </summary>
        private
            void projectTemplateOrMruSelectControl_LayoutRightClick(
            object sender,
            LayoutItemRightClickEventArgs e)
        {
            if (e.Item is MruProjectInfo3 fileInfo) {
                popupMenu1.ItemLinks[0].Data
                    = fileInfo;
                popupMenu1.ShowPopup(e.ScreenPos);
            }
        }

        private
            void layoutSelectControl_NeedUpdateUI_1(
            object sender,
            EventArgs e)
        {
            PerformUpdateUI();
        }

        /// <summary>
        /// Polled while the Open node is active, with keyTimer at the WinForms default interval.
        /// The clear-history button shows only while Ctrl alone is held, the wizard is the
        /// foreground window and Open is still selected.
        /// </summary>
        private
            void keyTimer_Tick(
            object sender,
            EventArgs e)
        {
            clearMruButton.Visible
                = ModifierKeys == Keys.Control
                  && IsForegroundWindow
                  && tagSelectControl
                          .SelectedNodeType.GetValueOrDefault() ==
                      TagNodeType.Open;
        }

        /// <summary>
        /// Clears the recent-project list if a controller exists, then reloads the list and
        /// refreshes the buttons.
        /// </summary>
        private
            void clearMruButton_Click(
            object sender,
            EventArgs e)
        {
            var mruController
                = MainHost.Instance.MruController;
            mruController?.Clear();
            fillMruProjects();
            PerformUpdateUI();
        }

        /// <summary>
        /// Reads the recent-project item stored by the right-click handler and opens its directory
        /// in the shell.
        /// </summary>
        private
            void
            buttonShowFolderInExplorer_ItemClick(
            object sender,
            ItemClickEventArgs e)
        {
            var info
                = (MruProjectInfo3)e.Link.Data;
            MainHost
                .Instance
                .ShellExecute(info
                    .ProjectPath.EffectiveDirectory
                    ?.FullName);
        }

        /// <summary>
        /// Forwards the info link's command to the host.
        /// </summary>
        private
            void tagSelectControl_InfoLinkClicked(
            object sender,
            InfoLinkClickedEventArgs e)
        {
            MainHost
                .Instance.ExecuteOnlineCommand(
                    e.Command,
                    null);
        }

        /// <summary>
        /// One footer button entry for repositionButtons; a Width of 0 keeps the button's current
        /// width and column size.
        /// </summary>
        private sealed
            class ReposInfo
        {
            public
                MySimpleButton Button { get; init; }

            public
                int Width { get; init; }
        }
    }
}
