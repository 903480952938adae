/*
 * Base form for article edit dialogs, which drives a fixed lifecycle around the edited article. On
 * load it checks the widget version, applies sizing from the style, then restores the saved
 * geometry and centres the form. It then fills lists and controls while IsDuringInitialFill is set
 * and refreshes the UI once. On OK it copies control values into the article, validates them and
 * raises OKClick. On closing with Cancel it rolls back the article according to its editing mode,
 * then persists the window geometry. MinimumSize combines the style's resize permission with the
 * minimums that were computed during sizing.
 */
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.WinForms.Persistance;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.PageContent.Symlink;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeApp.AppHost;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Usage;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.StyleCompatibilityAdapters;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Files;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Editing;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeGui.MiscTools;
using NorvoFen.Upgrading.ClientLibrary.Helper;
using Version = System.Version;

namespace NorvoFen.Main.PageContent.Articles.Helper
{
    public class ArticleEditFormBase : DevExpressXtraFormBase
    {
        #region fields

        /// <summary>
        /// Filled by ApplyZoomAndResizeStuff from the style's width value: the zoom percent, or the
        /// DPI-scaled absolute width when that one qualifies. Zero means unset.
        /// </summary>
        private Int32 _minWidth;
        private Int32 _minHeight;

        private WebArticle _article;

        #endregion

        #region properties and indexers

        /// <summary>
        /// In design mode the base value passes through unchanged. For resizable dialogs each axis
        /// is the larger of a DPI-scaled 350 and the stored minimum; for example, if the scaled
        /// base is 350, a _minWidth of 200 gives 350 and a _minWidth of 500 gives 500. Otherwise
        /// the stored pair is used when either value is nonzero, so a zero on the other axis is
        /// returned as zero.
        /// </summary>
        public override Size MinimumSize
        {
            get
            {
                if (DesignModeHelper.IsDesignMode)
                {
                    return base.MinimumSize;
                }

                // A null Style makes this comparison false, so control falls through to the stored
                // or base values.
                if (Style?.UserCanResizeDialog == true)
                {
                    var dialogMinWidth = Math.Max(HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, 350F, 0F), _minWidth);
                    var dialogMinHeight = Math.Max(HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, 350F, 0F), _minHeight);

                    return new Size(dialogMinWidth, dialogMinHeight);
                }

                if (_minWidth > 0 || _minHeight > 0)
                {
                    return new Size(_minWidth, _minHeight);
                }

                return base.MinimumSize;
            }

            // Assignments made in design mode are dropped; at run time they go to the base.
            set
            {
                if (!DesignModeHelper.IsDesignMode)
                {
                    base.MinimumSize = value;
                }
            }
        }

        #region AreaInfo
                
        /// <summary>
        /// Ermittelt das Layoutelement für
        /// diesen Artikel und liefert die Strukturinformationen
        /// des entsprechenden Systemelements zurück.
        /// </summary>

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        [System.ComponentModel.DesignerSerializationVisibility(
            System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        protected PageTemplateAreaInfo AreaInfo
        {
            // Returns null when there is no article or no area name. Otherwise it looks up the
            // template of the article's page and returns the first area whose name matches
            // exactly, or null if the template, its area list or a match is missing.
            get
            {
                if (String.IsNullOrEmpty(Article?.AreaName))
                {
                    return null;
                }

                var pageTemplateInfo = PageTemplateFileManager.GetPageTemplateInfo(Article.Page);

                return pageTemplateInfo?.AreaInfos?.FirstOrDefault(i => i.Name == Article.AreaName);
            }
        }

        #endregion
      
        /// <summary>
        /// Derived dialogs override this to supply their style. Null turns off all style-driven
        /// sizing, leaves window persistence enabled and makes MinimumSize use only the stored or
        /// base values.
        /// </summary>
        protected virtual WebArticleStyle Style => null;
                
        /// <summary>
        /// Liefert einen Wert, ob von diesem Artikeleditierdialog
        /// die Unterstützung für die Sicherung und Restaurierung der
        /// Fenstergröße und -position gefordert wird (im Normalfall: Ja).
        /// </summary>

        protected internal virtual Boolean CanSaveRestoreWindowInformation
        {
            get
            {
                if (DesignModeHelper.IsDesignMode)
                {
                    return false;
                }

                // Only an explicit false from the style blocks persistence; a null style counts as
                // true.
                return Style?.UserCanResizeDialog != false;
            }
        }

        /// <summary>
        /// A derived form can return false to skip the zoom and absolute sizing from the style; the
        /// saved geometry is still restored.
        /// </summary>
        protected virtual Boolean CanChangeDialogSizeByCode => true;

        #endregion

        #region event handling
        
        protected override void OnHandleCreated(EventArgs e)
        {
            Trace.TraceInformation("Handle created.");
            base.OnHandleCreated(e);
        }

        /// <summary>
        /// The order is needed: the version check runs first so an outdated widget aborts before
        /// any filling. Sizing and restore come before CenterToParent so centring uses the final
        /// size. Lists are filled before item values are written into the controls. Because the
        /// awaits come first, base.OnLoad runs only after both fill steps have finished.
        /// </summary>
        protected override async void OnLoad(System.EventArgs e)
        {
            if (!DesignModeHelper.IsDesignMode)
            {
                SizeGripStyle = SizeGripStyle.Hide;

                checkThrowWidgetVersion();

                ApplyZoomAndResizeStuff();

                // Wichtig, wegen den Steuerelementen, die andere als
                // die voreingestellte Darstellungsmöglichkeit verwenden
                // (beispielsweise Datum und Zahlen):
                CenterToParent();

                // Wichtig, dass während OnLoad unterbunden wird,
                //   da in OnLoad beispielsweise Sprache und -variante
                //   gefüllt werden, wenn die Wahl der Sprache/-variante 
                //   ein Neu-Füllen der Varianten-ComboBox und die Auswertung,
                //   ob die Sprachen überhaupt angezeigt werden sollen, 
                //   ausgelöst werden.
                IsDuringInitialFill = true;

                await InitiallyFillLists();

                await FillItemToControls();

                IsDuringInitialFill = false;

                // A single UI refresh, with no triggering control, after the flag is cleared.
                PerformUpdateUI(null);
            }

            base.OnLoad(e);
        }

        /// <summary>
        /// Returns at once when configuration turns the check off. Otherwise it compares the
        /// style's MinAppVersion with the required version; a missing style or version counts as
        /// 0.0, so it is too old whenever the minimum is above 0.0. A too-old widget sets the
        /// result to Cancel, closes the dialog and throws a MessageBoxException that carries both
        /// versions in its Data.
        /// </summary>
        private void checkThrowWidgetVersion()
        {
            if (!WidgetStyleCompatibilityConfiguration.ShouldCheckWidgetVersionTooOld)
            {
                return;
            }

            // The form's own Style wins; the article's style is the fallback.
            var info = Style ?? Article?.GetStyle();

            var minVersionNeeded = VersionNumbers.WarnIfWidgetsOlderThanVersion;
            var widgetVersion = info?.MinAppVersion ?? new Version();

            if (widgetVersion < minVersionNeeded)
            {
                DialogResult = DialogResult.Cancel;

                Close(); // Direkt Dialog schliessen ...

                var msg = $"Die Widget-Version vom Widget „{info?.UINameIntelligent}“ ist zu alt. " +
                        $"Bitte aktualisieren Sie das Widget.\r\n\r\n" +
                        $"<href={RuntimeAppBaseHost.GetOnlineCommandUrl("WidgetTooOldMoreInformation")}>Weitere Informationen</href>";

                var ex = new MessageBoxException(msg, MessageBoxButtons.OK, MessageBoxIcon.Error)
                {
                    Data =
                    {
                        ["Ist-Version"] = widgetVersion.ToString(),
                        ["Minimum-Version"] = minVersionNeeded.ToString()
                    }
                };

                throw ex;
            }
        }

        /// <summary>
        /// Repeats the version check once the form is visible, then brings the window to the front.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            if (!DesignModeHelper.IsDesignMode)
            {
                checkThrowWidgetVersion();

                ActivationHelper.Activate(this);
            }
        }

        #endregion
                
        #region zoom and restore window stuff

        /// <summary>
        /// True only while OnLoad awaits the two fill steps. Derived handlers can check it to tell
        /// changes caused by that filling from user input.
        /// </summary>
        protected bool IsDuringInitialFill { get; private set; }

        /// <summary>
        /// Handles only the Zoom and Absolute size types. For Zoom, a RestoreInformation without
        /// ratio keeping gets the percent on each zoom axis and 0 on the others; those percents
        /// become the minimums and the form is zoomed. For Absolute, an axis applies only if its
        /// DPI-scaled value is below the screen's working area on that axis; for example, 800 on a
        /// work area 1920 wide applies, but 2000 does not. Applied values become both the minimum
        /// and the size. The saved-geometry restore always runs last.
        /// </summary>
        protected virtual void ApplyZoomAndResizeStuff()
        {
            if (!DesignModeHelper.IsDesignMode)
            {
                var style = Style;

                if (style != null && CanChangeDialogSizeByCode)
                {
                    if (style.UseDialogWidth || style.UseDialogHeight)
                    {
                        if (style.DialogWidthType == DialogSizeType.Zoom
                            || style.DialogHeightType == DialogSizeType.Zoom)
                        {
                            var suggestion = new RestoreInformation
                            {
                                RespectWindowRatio = false,
                                SuggestZoomPercentHorizontal = style?.UseDialogWidth == true
                                                               && style.DialogWidthType == DialogSizeType.Zoom
                                    ? style.DialogWidthValue
                                    : 0,
                                SuggestZoomPercentVertical = style?.UseDialogHeight == true
                                                             && style.DialogHeightType == DialogSizeType.Zoom
                                    ? style.DialogHeightValue
                                    : 0,
                            };

                            _minWidth = suggestion.SuggestZoomPercentHorizontal;
                            _minHeight = suggestion.SuggestZoomPercentVertical;

                            WinFormsPersistanceHelper.ZoomForm(this, suggestion);
                        }

                        var applyWidthSetting = style?.UseDialogWidth == true
                                                && style.DialogWidthType == DialogSizeType.Absolute
                                                && HighDpiFormCalculationHelper.CalculateDpiAwareSize(
                                                    this, style.DialogWidthValue, 0F) <
                                                Screen.FromControl(this).WorkingArea.Width;

                        var applyHeightSetting = style?.UseDialogHeight == true
                                                 && style.DialogHeightType == DialogSizeType.Absolute
                                                 && HighDpiFormCalculationHelper.CalculateDpiAwareSize(
                                                     this, style.DialogHeightValue, 0F) <
                                                 Screen.FromControl(this).WorkingArea.Height;

                        if (applyWidthSetting)
                        {
                            // Soll Mindestgröße sein
                            _minWidth = HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, style.DialogWidthValue, 0F);
                        }

                        if (applyHeightSetting)
                        {
                            // Soll Mindestgröße sein
                            _minHeight = HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, style.DialogHeightValue, 0F);
                        }

                        // When both axes qualify they are set in one Size assignment; otherwise
                        // only the qualifying axis changes.
                        if (applyWidthSetting && applyHeightSetting)
                        {
                            Size = new Size(
                                HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, style.DialogWidthValue, 0F),
                                HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, style.DialogHeightValue, 0F)
                            );
                        }
                        else
                        {
                            if (applyWidthSetting)
                            {
                                Width = HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, style.DialogWidthValue, 0F);
                            }

                            if (applyHeightSetting)
                            {
                                Height = HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, style.DialogHeightValue, 0F);
                            }
                        }
                    }
                }

                // Letzten Facts wiederherstellen
                RestoreResult = this.RestoreWindowSize();
            }
        }

        /// <summary>
        /// The outcome of the last restore from ApplyZoomAndResizeStuff; RestoreResult.Empty when
        /// persistence was skipped.
        /// </summary>
        public RestoreResult RestoreResult { get; set; }

        #endregion

        #region event handling
        
        /// <summary>
        /// A Cancel result rolls the article back before the base closing handlers run. The
        /// geometry is saved after them, but only while IsThrowing is not set. In design mode
        /// nothing in this body runs.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (!DesignModeHelper.IsDesignMode)
            {
                if (DialogResult == DialogResult.Cancel)
                {
                    CancelEditing();
                }

                // Letzten Facts speichern
                base.OnFormClosing(e);

                if (!IsThrowing)
                {
                    this.PersistWindowSize();
                }
            }
        }

        /// <summary>
        /// The base handler runs first; the notification is skipped in design mode or while
        /// IsThrowing is set.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);

            if (!DesignModeHelper.IsDesignMode)
            {
                if (!IsThrowing)
                {
                    NotifyInlineEditingToCancelHighlighting();
                }
            }
        }

        public static void NotifyInlineEditingToCancelHighlighting()
        {
        }

        #endregion

        #region events

        /// <summary>
        /// Raised only by DoHandleButtonOKClick, and only after the control values are in the
        /// article and both validation steps have passed.
        /// </summary>
        public event EventHandler OKClick;

        #endregion

        #region public methods

        /// <summary>
        /// Hook for checks specific to a derived form. A ValidationException thrown here keeps the
        /// dialog open, because DoHandleButtonOKClick then sets DialogResult to None.
        /// </summary>
        protected virtual void DoValidate()
        {
        }

        #region IsNew

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        [System.ComponentModel.DesignerSerializationVisibility(
            System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public Boolean IsNew { get; set; }

        #endregion

        #region Article

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        [System.ComponentModel.DesignerSerializationVisibility(
            System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual WebArticle Article
        {
            protected get => _article;
            // Each assignment re-evaluates the symlink info control and reads
            // EditContextInformation while doing so. InitializeTheForm therefore has to run before
            // this setter for the context to count.
            set
            {
                _article = value;
                showHideSymlinkControl();
            }
        }

        /// <summary>
        /// Searches the whole control tree for a SymlinkInfoControl and does nothing if there is
        /// none. The control gets true if the article is a symlink or a symlink target, or if the
        /// edit context lies inside a symlink parent. A null article or context counts as false.
        /// </summary>
        private void showHideSymlinkControl()
        {
            var control = FormHelper.DeepFindControlOfType<SymlinkInfoControl>(this);
            if (control != null)
            {
                control.Initialize(
                    _article?.IsSymlink == true 
                    || _article?.IsTarget == true 
                    || EditContextInformation?.IsInsideSymlinkParent() == true
                );
            }
        }

        #endregion

        #region WantEditArticle

        public WebArticle WantEditArticle { get; private set; }

        /// <summary>
        /// Derived forms can replace this; the default shows the dialog modally for the given owner
        /// and returns its result.
        /// </summary>
        public virtual DialogResult DoShowDialog(IWin32Window owner)
        {
            return ShowDialog(owner);
        }

        #endregion

        #region DecideAndStore

        /// <summary>
        /// Stores the passed article and adjusts its page extension first. When FontsChanged is set
        /// and the Article property has a web project, it checks for changed web fonts and asks to
        /// show the page in the preview.
        /// </summary>
        public virtual void DecideAndStore(WebArticle article)
        {
            // Speichern
            article.Store();

            // Seitenerweiterung zu Inhalt passen lassen
            WebArticleManager.CheckChangePageExtensionToMatchItemTemplate(article);

            if (FontsChanged)
            {
                if (Article?.WebProject != null)
                {
                    var controller = new FontsUsageController(Article.WebProject);
                    controller.CheckNotifyPossibleWebFontsChanged(false, true);

                    UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.ShowPageInPreview,
                        new UICommandArgs().SetValue("page", article?.Page));
                }
            }
        }

        /// <summary>
        /// Read only by DecideAndStore, where it decides whether the font check and the preview
        /// refresh run.
        /// </summary>
        public virtual Boolean FontsChanged { get; set; }

        #endregion

        #region DoHandleButtonOKClick

        /// <summary>
        /// Copies control values into the article, runs the form validation and then the article
        /// validation, raises OKClick and finally puts back the DialogResult passed in. A
        /// ValidationException sets None, which keeps a modal dialog open, and is rethrown. Other
        /// exceptions pass through unchanged. After success the autosave of a non-empty article is
        /// cleared.
        /// </summary>
        protected async Task DoHandleButtonOKClick(DialogResult before)
        {
            if (!DesignModeHelper.IsDesignMode)
            {
                try
                {
                    // Einfüllen ...
                    await FillControlsToItem();

                    // Validieren ...
                    DoValidate();

                    Article?.Validate(true);

                    // ... dann das Provide-Ereignis werfen
                    OKClick?.Invoke(this, EventArgs.Empty);

                    DialogResult = before;
                }
                catch (ValidationException)
                {
                    DialogResult = DialogResult.None;
                    throw;
                }

                // Hack: Bei eingefügten Artikeln den Autosave placebo-/dummyhaft
                //       initialisieren, da es sonst zu HotRecover kommt:
                if (Article != null && !Article.IsEmpty)
                {
                    new WebArticleAutoSaveController(Article).Clear();
                }
            }
        }

        #endregion

        #region CancelEditing

        /// <summary>
        /// Rolls back by EditingMode. None does nothing. A minimal insert deletes the article, then
        /// the paragraph column and paragraph that were read before that deletion. An edit restores
        /// the previously serialized state and stores it. Both rollback cases rebuild the current
        /// page for preview, and any other mode throws ArgumentOutOfRangeException.
        /// </summary>
        protected void CancelEditing()
        {
            if (Article != null)
            {
                switch (Article.EditingMode)
                {
                    case EditingMode.None:
                        break;

                    case EditingMode.InsertingWithMinimumSetting:
                    {
                        var paragraph = Article.Paragraph;
                        var paragraphColumn = Article.ParagraphColumn;

                        Article?.Delete();

                        paragraphColumn?.Delete();

                        paragraph?.Delete();

                        UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteCurrentPage,
                            new UICommandArgs()
                                .SetValue("article", Article)
                                .SetValue("outputFlavor", OutputFlavor.PreviewStarter));
                        break;
                    }
                    case EditingMode.Editing:
                    {
                        EditingModeHelper.DeserializePreviousSelf(Article);

                        Article?.Store();

                        UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteCurrentPage,
                            new UICommandArgs()
                                .SetValue("article", Article)
                                .SetValue("outputFlavor", OutputFlavor.PreviewStarter));

                        break;
                    }

                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        #endregion

        #region CheckApplyBorder

        /// <summary>
        /// Sets a fixed border only for styles that forbid resizing; a null style or a resizable
        /// style leaves the border as it is.
        /// </summary>
        public void CheckApplyBorder()
        {
            var style = Style;

            if (style != null && !style.UserCanResizeDialog)
            {
                FormBorderStyle = FormBorderStyle.FixedDialog;
            }
        }

        #endregion

        #region FormFieldID

        /// <summary>
        /// The only way to set FormFieldID from outside the class.
        /// </summary>
        public void SetFormFieldID(long formFieldID)
        {
            FormFieldID = formFieldID;
        }

        // ReSharper disable once MemberCanBePrivate.Global
        protected long FormFieldID { get; private set; }

        #endregion

        #endregion

        #region csl state

        /// <summary>
        /// Has to be called before Article is assigned if the symlink display should take this
        /// context into account.
        /// </summary>
        public void InitializeTheForm(ArticleEditFormContextInformation info)
        {
            EditContextInformation = info;
        }

        public ArticleEditFormContextInformation EditContextInformation { get; private set; }

        #endregion
    }
}
