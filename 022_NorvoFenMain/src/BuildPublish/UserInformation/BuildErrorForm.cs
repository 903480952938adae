/*
 * Shows one build error to the user and lets them act on it. Initialize must run before the form
 * is shown: it stores the error info, decides whether to show the dialog at all, fills and sizes
 * the message label and sets up the menu items. The static hash of the last shown trace text is
 * set in Initialize and cleared on FormClosing, so an identical error is suppressed while the
 * previous dialog is still open. The footer drop-down menu and the Ctrl+C/Q/O/E keys lead to the
 * same handlers, and these handlers read the stored error info.
 */
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Logging;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.TextMeasurement;
using NorvoFen.ExtendedControls.Core.Skinning.CustomBar;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomDropDownButton.Footer;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomListBox;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.BuildPublish.StatusIndicator;
using NorvoFen.Main.ErrorHandling;
using NorvoFen.Main.Logging;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Tools;
using NorvoFen.Main.Tools.Splash;
using NorvoFen.RuntimeBusinessLogic.Rendering.Scripting.ErrorHandling;
using ZetaShortPaths;

namespace NorvoFen.Main.BuildPublish.UserInformation
{

    /// <summary>
    /// Wird immer im Hauptthread aufgerufen
    /// </summary>
    public partial class BuildErrorForm : DevExpressXtraFormBase
    {
        /// <summary>
        /// Null until Initialize runs, which is why every handler reaches it through the
        /// null-conditional operator.
        /// </summary>
        private BuildErrorMessageInfo? _emi;
        /// <summary>
        /// When null, Initialize hides the log menu item, so the handler never has anything to
        /// call.
        /// </summary>
        private ShowLogWindowDelegate? _showLogWindow;
        /// <summary>
        /// Set when Initialize runs before the window handle exists; BuildErrorForm_Load then does
        /// the sizing once and clears the flag.
        /// </summary>
        private bool _needAdjustSize;
        /// <summary>
        /// Filled lazily by getfullErrorMessage on first use and reused by the details dialog.
        /// </summary>
        private string? _fullErrorMessage;
        /// <summary>
        /// Static, so all instances share it; 0 means no dialog is currently holding a hash.
        /// </summary>
        private static int _previousFullErrorTextHash;
        public delegate void ShowLogWindowDelegate();

        public BuildErrorForm()
        {
            InitializeComponent();

            if (!DesignModeHelper.IsDesignMode)
            {
                // Set only at runtime, so the designer keeps the base-class default.
                WantAutoCloseOnLoadException = false;
            }
        }

        /// <summary>
        /// Nicht das Hammer-Icon verwenden, sondern ein falsches, um den Unterschied hervorzuheben.
        /// </summary>
        protected override bool UseSharedIcon => false;

        /// <summary>
        /// Returns false when the dialog should not be shown. The caller is expected to show the
        /// form only when the result is true.
        /// </summary>
        public bool Initialize(BuildErrorMessageInfo errorMessageInfo, ShowLogWindowDelegate? showLogWindow)
        {
            _emi = errorMessageInfo;
            // This is the first call to getfullErrorMessage on this instance, so it builds the
            // trace text from the error info that was just assigned and caches it.
            int newHash = getfullErrorMessage().GetHashCode();
            // A stored hash of 0 counts as "nothing pending", so an error whose text happens to
            // hash to 0 is never suppressed.
            if (_previousFullErrorTextHash != 0 &&
                _previousFullErrorTextHash == newHash)
            {
                // Wenn die letzte angezeigte Fehlermeldung exakt gleich war, dann nur loggen und dann nix anzeigen. Betrifft aber nur BuildErrors.

                LogAndTraceHelper.LogInfo("Überspringe exakt gleiche Fehlermeldung und zeige Build-Error-Dialog nicht erneut an.");
                return false;
            }

            if (BackgroundBuildPublishLogForm.CheckIsVisibleAndActivate() == true)
            {
                LogAndTraceHelper.LogInfo("Zeige Build-Error-Dialog nicht an weil BackgroundBuildPublishLogForm schon angezeigt wird.");
                return false;
            }

            // The hash is recorded only after both early returns have been passed, so a suppressed
            // error does not replace it.
            _previousFullErrorTextHash = newHash;

            // Both file items depend on the source file existing now; popupMenu1_BeforePopup later
            // narrows the visibility of the edit item further.
            buttonShowFile.Visibility = buttonEditFile.Visibility = ZspSafeFileOperations.SafeFileExists(errorMessageInfo.GetSourceFilePath()) ? BarItemVisibility.Always : BarItemVisibility.Never;

             textControl.Text = errorMessageInfo.GetPrintableMessage() ?? string.Empty;
            if (string.IsNullOrWhiteSpace(textControl.Text))
            {
                textControl.Text = "Unbekannter Fehler.";
            }
            // Sizing compares the text against the form's current size, so without a handle it
            // waits until Load.
            if (this.IsHandleCreated)
            {
                adjustSize();
            }
            else
            {
                _needAdjustSize = true;
            }

            // Looks for a visible ancestor of the active form; BuildErrorForm_Load calls
            // CenterToScreen again later in any case.
            var parent=checkForm(Form.ActiveForm);
            if(parent==null)
            {
                this.CenterToScreen();
            }
            else
            {
                this.CenterToParent();
            }
            this.ShowInTaskbar = true;
            buttonProtocolWindow.SetVisible( showLogWindow != null);
            _showLogWindow = showLogWindow;
            return true;
        }

        /// <summary>
        /// The handlers ignore their arguments, so null is passed in. Ctrl+O falls through to the
        /// base class when the file item is hidden, while Ctrl+E always calls the edit handler,
        /// which does nothing without a path.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Control | Keys.C:
                    {
                        copyToClipboard();
                        return true;
                    }
                case Keys.Control | Keys.Q:
                    {
                        buttonQuit_ItemClick(null!, null!);
                        return true;
                    }
                case Keys.Control | Keys.O:
                    {
                        if (buttonShowFile.IsVisible())
                        {
                            buttonOpenFile_ItemClick(null!, null!);
                            return true;
                        }
                        break;
                    }
                case Keys.Control | Keys.E:
                    {
                        buttonEditFile_ItemClick(null!, null!);
                        return true;
                    }
            }
            return base.ProcessDialogKey(keyData);
        }

        private void copyToClipboard()
        {
            using (new WaitCursor(this))
            {
                // Uses the same text as the details view, preferring the interpreter exception
                // when GetInterpreterException returns one.
                System.Windows.Forms.Clipboard.SetText(Logger.MakeTraceMessage(_emi?.Exception?.GetInterpreterException() ?? _emi?.Exception));
            }
        }

        /// <summary>
        /// Walks ParentForm upward until it reaches a form that has a handle and is visible;
        /// returns null when the chain runs out.
        /// </summary>
        private static IWin32Window? checkForm(Form? form)
        {
            if(form is null)
            {
                return null;
            }

            if(form.IsHandleCreated==false || form.Visible==false)
            {
                return checkForm(form.ParentForm);
            }
            return form;
        }

        /// <summary>
        /// Only grows the form. Example: a maximum width of 800 with Width 261 and a label width of
        /// 172 leaves 89 pixels of chrome, so maxTextWidth is 711; a measured text width of 400
        /// adds 228, giving Width 489.
        /// </summary>
        private void adjustSize()
        {
            if (string.IsNullOrEmpty(textControl.Text) == false)
            {
                int maxWidth = MyMessageBoxTemplateForm.GetMaximumFormWidthScaled(this);
                int maxTextWidth = maxWidth - (Width - textControl.Width);
                int maxHeight = MyMessageBoxTemplateForm.GetMaximumFormHeightScaled(this);
                int maxTextHeight = maxHeight - (Height - textControl.Height);
                var valuePlus = TextMeasuringController.MeasureText(new MeasureTextInformation() { Text = textControl.Text, Control = textControl, Font = ProducerSkinManager.Instance.Common.DialogNormalControlFont, MaxWidth = maxTextWidth, MaxHeight = maxTextHeight });

                int addedw = valuePlus.Size.Width - textControl.Width;
                // When the measured text is narrower than the label, the difference is negative
                // and the form keeps its designer size.
                if (addedw > 0)
                {
                    this.Width = this.Width + addedw;
                }
                int addedh = valuePlus.Size.Height - textControl.Height;
                if (addedh > 0)
                {
                    this.Height = this.Height + addedh;
                }
            }
        }

        private void BuildErrorForm_Shown(object sender, EventArgs e)
        {
        }

        private void BuildErrorForm_Load(object sender, EventArgs e)
        {
            if (_needAdjustSize)
            {
                _needAdjustSize = false;
                adjustSize();
            }

            // The splash screen is hidden first so the error dialog can come to the front.
            SplashScreenController.HideSplashScreen();
            CenterToScreen();
            this.TopLevel = true;
            this.BringToFront();
            this.Activate();
            this.Select();
        }

        private void BuildErrorForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Clearing the hash lets the same error be shown again after this dialog closes.
            _previousFullErrorTextHash = 0;
        }

        private void buttonProtocolWindow_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _showLogWindow?.Invoke();
        }

        private void buttonReportError_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Passes the stored exception, which may be null, to the log file manager.
            LogFileManager.SendLogFilesToElteVan(_emi?.Exception);
        }

        private void buttonQuit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ImmediateQuitter.DoQuit(this);
        }

        private void buttonOpenFile_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The path is not checked for existence again here; Initialize checked it when it set
            // the item's visibility.
            var file = _emi?.GetSourceFilePath();
            if (file != null)
            {
                MainHost.Instance.OpenExplorerAndSelectFile(new FileInfo(file));
            }
        }

        private string getfullErrorMessage()
            => _fullErrorMessage??= Logger.MakeTraceMessage(_emi?.Exception?.GetInterpreterException() ?? _emi?.Exception);


        private void buttonDetails_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Disposed by using after the modal dialog returns; this form is passed as the owner.
            using var f = new TextBoxForm(getfullErrorMessage(), Resources.SR_ErrorMessage);
            f.Initialize(true);
            f.ShowDialog(this);
        }

        private void popupMenu1_BeforePopup(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Only Shift alone or Control alone matches; a combination such as Ctrl+Shift falls to
            // the default case and hides the shortcut hints and the edit item.
            switch (ModifierKeys)
            {
                case Keys.Shift:
                case Keys.Control:
                    {
                        buttonShowFile.ShortcutKeyDisplayString = "Strg+O";
                        buttonEditFile.ShortcutKeyDisplayString = "Strg+E";
                        buttonQuit.ShortcutKeyDisplayString = "Strg+Q";
                        buttonEditFile.SetVisible(buttonShowFile.IsVisible());
                        break;
                    }
                default:
                    {

                        buttonShowFile.ShortcutKeyDisplayString = string.Empty;
                        buttonEditFile.ShortcutKeyDisplayString = string.Empty;
                        buttonQuit.ShortcutKeyDisplayString = string.Empty;
                        buttonEditFile.SetVisible(false);

                        break;
                    }
            }
        }

        private void buttonEditFile_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var file = _emi?.GetSourceFilePath();
            if (file != null)
            {
                // UseShellExecute opens the file with the application associated with its type.
                Process.Start(new ProcessStartInfo(file) { UseShellExecute = true });
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // button1 is both AcceptButton and CancelButton, so Enter, Escape and a click all
            // reach this handler, and the caller receives Cancel.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
