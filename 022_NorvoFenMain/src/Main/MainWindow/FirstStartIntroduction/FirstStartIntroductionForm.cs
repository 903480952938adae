/*
 * Hosts the first-start introduction page in a WebView2 browser inside a fixed dialog, and lets
 * that page control the dialog through a script-callable host object. The constructor stores the
 * introduction URL as pending. On Load, the form sizes itself, then initialize creates the browser
 * with that URL. Once core initialization succeeds, initialize registers ScriptTarget as
 * norvoFenCallerAsync and replays any navigation requested in the meantime. Navigate either
 * navigates at once or parks the URL in _preInitNavigateTo for that replay. ScriptTarget
 * dispatches calls by function name, marshals UI work to the form's thread with blocking invokes,
 * and bounds resize requests with GetDpiAwareMinMaxValues.
 */
namespace NorvoFen.Main.Main.MainWindow.FirstStartIntroduction
{
    using Microsoft.Win32;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Windows.Forms;
    using NorvoFen.ExtendedControls.Core;
    using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
    using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
    using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
    using NorvoFen.Main.Html.CefSharp;
    using NorvoFen.Main.Main.MainWindow.FirstStartIntroduction.Browser;
    using NorvoFen.Main.Main.RightPreviewing.InternalPreviewControlCefSharp;
    using Microsoft.Web.WebView2.Core;
    using Microsoft.Web.WebView2.WinForms;
    using NorvoFen.Main.WebAccess;
    using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.SyntaxColoringEditor.EditorBrowserScriptCommunication;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using Zeta.VoyagerLibrary.Core.Logging;
    using Zeta.VoyagerLibrary.Core.WinForms.Common;
    using Zeta.VoyagerLibrary.Core.Tools.Storage;
    using NorvoFen.Main.Main.RightPreviewing.Helper;
    using Zeta.VoyagerLibrary.Core.Common;

    public class FirstStartIntroductionForm
        : DevExpressXtraFormBase
    {
        /// <summary>
        /// <see cref="Size"/>
        /// </summary>
        private static readonly Size initialDefaultSize = new Size(700, 650);

        /// <summary>
        /// Designer components.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Script target.
        /// </summary>
        [ClassInterface(ClassInterfaceType.AutoDual)]
        [ComVisible(true)]
        public sealed class ScriptTarget
        {
            /// <summary>
            /// tooOftenCallInfos.
            /// </summary>
            private readonly List<TooOftenCallInfo> _tooOftenCallInfos;

            /// <summary>
            /// form.
            /// </summary>
            private FirstStartIntroductionForm form;

            /// <summary>
            /// Create a new instance.
            /// </summary>
            /// <param name="form">Form.</param>
            public ScriptTarget(FirstStartIntroductionForm form)
            {
                // form and Form point to the same instance; the private field is used only for the
                // DPI size conversion in ResizeWindow.
                this.form = form;
                // Per-name call records, created on first use by checkCalledTooOften; there is one
                // entry per distinct function name, and entries are never removed.
                this._tooOftenCallInfos = new List<TooOftenCallInfo>();

                this.Form = this.form;
            }

            /// <summary>
            /// Dispatch a script command.
            /// </summary>
            /// <param name="function">Function name.</param>
            /// <param name="key">Key/Value data.</param>
            /// <returns>Result (if any). Empty string if no return value is necessary.</returns>
            /// <exception cref="UnhandledHostApiCallException">Unexpected function name.</exception>
            public string? DispatchScriptCall(string function, string? key)
            {
                // Every call is logged with its raw argument before dispatch, including calls that
                // later fail.
                LogCentral.SafeLogInfo($"[FirstStartIntroductionForm] Skript-Aufruf für Funktion '{function}' und folgendem Wert erhalten: '{key}'.");

                // Any exception from the dispatched function, including unknown names and JSON
                // parse errors, is logged together with the function name and raw argument, then
                // rethrown to the script caller.
                try
                {
                    // All functions go through the per-name call tracking; every call runs the
                    // switch.
                    return this.checkCalledTooOften(function, () =>
                    {
                        switch (function)
                        {
                            case "Close":
                                {
                                    // Close and SetTitle block until the UI thread has made the
                                    // change, so the script call returns only afterwards.
                                    FormHelper.InvokeBlockingOnUiThread(this.Form, () => this.Form.Close());
                                }
                                return string.Empty;

                            case "SetTitle":
                                {
                                    FormHelper.InvokeBlockingOnUiThread(this.Form, () => this.Form.Text = key);
                                }
                                return string.Empty;

                            case "OpenUrl":
                                {
                                    // Only absolute http, https or mailto URIs are opened, and
                                    // they are handed to the shell's default handler through
                                    // UseShellExecute. Anything else, including a null key, is
                                    // ignored, and the call still returns an empty string.
                                    if (Uri.TryCreate(key, UriKind.Absolute, out var uri)
                                        && (uri.Scheme == Uri.UriSchemeHttp
                                            || uri.Scheme == Uri.UriSchemeHttps
                                            || uri.Scheme == Uri.UriSchemeMailto))
                                    {
                                        var processStartInfo = new ProcessStartInfo(uri.AbsoluteUri)
                                        {
                                            UseShellExecute = true,
                                        };
                                        Process.Start(processStartInfo);
                                    }
                                }
                                return string.Empty;

                            case "GetDesktopSize":
                                {
                                    // The local is written inside the blocking invoke and read
                                    // after it returns, so by then it holds the working area (the
                                    // screen minus taskbars) of the screen showing the form.
                                    Size desktopSize = Size.Empty;
                                    FormHelper.InvokeBlockingOnUiThread(this.Form, () =>
                                    {
                                        var screen = Screen.FromControl(this.Form);
                                        desktopSize = screen.WorkingArea.Size;
                                    });

                                    return JsonConvert.SerializeObject(desktopSize);
                                }

                            case "GetWindowSize":
                                {
                                    // This is the form's outer size including borders, whereas the
                                    // resize functions set ClientSize.
                                    Size windowSize = Size.Empty;
                                    FormHelper.InvokeBlockingOnUiThread(this.Form, () =>
                                    {
                                        windowSize = this.Form.Size;
                                    });

                                    return JsonConvert.SerializeObject(windowSize);
                                }

                            case "GetDpiScaleFactor":
                                {
                                    // Read on the UI thread like the sizes above, and serialized
                                    // as a bare JSON number.
                                    float scaleFactor = 0;
                                    FormHelper.InvokeBlockingOnUiThread(this.Form, () =>
                                    {
                                        scaleFactor = HighDpiFormCalculationHelper.DpiScaleFactor(this.Form);
                                    });

                                    return JsonConvert.SerializeObject(scaleFactor);
                                }

                            case "ResizeWindow":
                                {
                                    // key must be a JSON object such as
                                    // {"width":600,"height":500}. A null or malformed key makes
                                    // JObject.Parse throw, which the catch above logs and
                                    // rethrows.
                                    JObject jObject = JObject.Parse(key);
                                    int width = ConvertHelper.ToInt32(jObject["width"]);
                                    int height = ConvertHelper.ToInt32(jObject["height"]);

                                    FormHelper.InvokeBlockingOnUiThread(this.Form, () =>
                                    {
                                        // Both values are converted with CalculateDpiAwareSize
                                        // before the bounds check. ResizeWindowUnscaled below
                                        // skips this conversion but is checked against the same
                                        // converted bounds.
                                        this.resizeWindow(HighDpiFormCalculationHelper.CalculateDpiAwareSize(this.form, (float)width, 0f), HighDpiFormCalculationHelper.CalculateDpiAwareSize(this.form, (float)height, 0f));
                                    });
                                }
                                return string.Empty;

                            case "ResizeWindowUnscaled":
                                {
                                    JObject jObject = JObject.Parse(key);
                                    int width = ConvertHelper.ToInt32(jObject["width"]);
                                    int height = ConvertHelper.ToInt32(jObject["height"]);

                                    FormHelper.InvokeBlockingOnUiThread(this.Form, () =>
                                    {
                                        this.resizeWindow(width, height);
                                    });
                                }
                                return string.Empty;

                            case "Log":
                                {
                                    // The page's message goes to the application log with a [Log]
                                    // tag; the raw argument was already logged once when the call
                                    // arrived.
                                    LogCentral.SafeLogInfo($"[FirstStartIntroductionForm] [Log] {key}");
                                }
                                return string.Empty;

                            default:
                                // Unknown names throw on every call.
                                throw new UnhandledHostApiCallException(function);
                        }
                    });
                }
                catch (Exception ex)
                {
                    LogCentral.SafeLogError(ex, $"Error during JavaScript script call dispatching of function „{function}“, parameters „{key}“.");

                    throw;
                }
            }

            /// <summary>
            /// Gets the form.
            /// </summary>
            public FirstStartIntroductionForm Form { get; }

            /// <summary>
            /// Runs a function on every call for its name; Count and LastCall are kept up to date
            /// but do not change the outcome.
            /// </summary>
            private string? checkCalledTooOften(string function, Func<string?> func)
            {
                // Times are local. A gap under 1000 ms since the previous call of the same name
                // raises Count; a longer gap resets it to 1. Example: calls at 0 ms, 300 ms and
                // 1800 ms give counts 1, 2 and 1.
                DateTime now = DateTime.Now;
                // Linear search by exact, case-sensitive name, so the list grows by one entry for
                // each new name called.
                TooOftenCallInfo? ii = this._tooOftenCallInfos.FirstOrDefault(i => i.Function == function);
                if (ii is null)
                {
                    // The first call's result is stored in Result, which later calls neither read
                    // nor update.
                    ii = new TooOftenCallInfo()
                    {
                        LastCall = now,
                        Count = 1,
                        Function = function,
                        Result = func(),
                    };
                    this._tooOftenCallInfos.Add(ii);
                    return ii.Result;
                }

                if ((now - ii.LastCall).TotalMilliseconds < 1000)
                {
                    ii.Count++;
                }
                else
                {
                    ii.Count = 1;
                }

                ii.LastCall = now;

                // Later calls run the function again so their effects and results are current.
                return func();
            }

            /// <summary>
            /// Record kept per function name by checkCalledTooOften.
            /// </summary>
            private sealed class TooOftenCallInfo
            {
                /// <summary>
                /// Gets or sets the timestamp of last call.
                /// </summary>
                public DateTime LastCall { get; set; }

                /// <summary>
                /// Gets or sets the call count for <see cref="Function"/>.
                /// </summary>
                public int Count { get; set; }

                /// <summary>
                /// Gets the function string.
                /// </summary>
                public string Function { get; init; }

                /// <summary>
                /// Gets prior result of function call.
                /// </summary>
                public string Result { get; init; }
            }

            /// <summary>
            /// Must run on the UI thread, as both callers ensure. The size is applied only when
            /// both dimensions lie strictly between the bounds from GetDpiAwareMinMaxValues, and
            /// the form is then recentred; otherwise the request is dropped without notice. If the
            /// bounds come out as 400 and 4000, a width of 400 is rejected and 401 is accepted.
            /// </summary>
            private void resizeWindow(int width, int height)
            {
                this.Form.GetDpiAwareMinMaxValues(out var minHeight, out var minWidth, out var maxHeight, out var maxWidth);
                if (width > minWidth && height > minHeight && width < maxWidth && height < maxHeight)
                {
                    var size = new Size(width, height);
                    this.Form.ClientSize = size;
                    this.Form.Center();
                }
            }
        }

        /// <summary>
        /// Create a new instance.
        /// </summary>
        public FirstStartIntroductionForm()
        {
            // The entry URL stays pending until initialize hands it to the browser as Source; a
            // Navigate call made before then overwrites it.
            this._preInitNavigateTo = FirstStartIntroductionHelper.GetUrl();

            this.InitializeComponent();

            if (!DesignModeHelper.IsDesignMode)
            {
                // The skin colour is applied only outside design mode.
                this.BackColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogBackgroundColor;
            }
        }

        /// <summary>
        /// Gets the browser information.
        /// </summary>
        internal BrowserInstanceInformation? BrowserInfo { get; private set; }

        /// <summary>
        /// Getting min max values.
        /// </summary>
        /// <param name="minHeight">Min-Height.</param>
        /// <param name="minWidth">Min-Width.</param>
        /// <param name="maxHeight">Max-Height.</param>
        /// <param name="maxWidth">Max-Width.</param>
        public void GetDpiAwareMinMaxValues(out int minHeight, out int minWidth, out int maxHeight, out int maxWidth)
        {
            // Width and height share the same limits: 400 and 4000, each passed through
            // CalculateDpiAwareSize for this form.
            minHeight = HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, 400, 0f);
            minWidth = HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, 400, 0f);
            maxHeight = HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, 4000, 0f);
            maxWidth = HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, 4000, 0f);
        }

        /// <summary>
        /// Method <see cref="FirstStartIntroductionForm_Load"/>.
        /// </summary>
        private void initialize()
        {
            // The guard makes repeated calls do nothing, so only one browser control is created
            // per form.
            if (this._isInitialized)
            {
                return;
            }

            var c = this;

            var url = this._preInitNavigateTo;
            // The pending URL is cleared once it becomes the browser's Source, so
            // checkHandlePreInitText does not navigate to it a second time.
            this._preInitNavigateTo = null;

            // The form is passed as the controlling form, the closing form and the parent, so the
            // browser fills the form itself and the custom context menu is enabled.
            this.BrowserInfo = BrowserHelper.CreateAndBind(
                this,
                c,
                this,
                true,
                url);

            this.BrowserInfo.Browser.CoreWebView2InitializationCompleted += (object? _, CoreWebView2InitializationCompletedEventArgs a) =>
            {
                if (a.IsSuccess)
                {
                    // The same flag is also set by the handler in BrowserHelper; Navigate
                    // navigates directly only once it is true.
                    this.BrowserInfo.IsBrowserInitialized = true;

                    // Exposes a new ScriptTarget to page script under the name
                    // norvoFenCallerAsync. WebView2 host objects must be COM-visible, which the
                    // attributes on ScriptTarget provide. Each successful initialization creates a
                    // fresh ScriptTarget with empty call records.
                    this.BrowserInfo?.Browser?.CoreWebView2?.AddHostObjectToScript("norvoFenCallerAsync", new ScriptTarget(this));

                    // Replays a Navigate call that arrived between initialize and the end of core
                    // initialization.
                    this.checkHandlePreInitText();
                }
            };

            // Bound after BrowserInfo is assigned, because BindDevToolsF12 reads the browser from
            // it only once.
            BrowserHelper.BindDevToolsF12(this, c);
            c.KeyPreview = true;

            this._isInitialized = true;
        }

        private bool _isInitialized = false;

        private string? _preInitNavigateTo;

        private void checkHandlePreInitText()
        {
            // An empty pending value, which Navigate stores for a null URL, counts as nothing to
            // replay.
            if (!string.IsNullOrEmpty(this._preInitNavigateTo))
            {
                var url = this._preInitNavigateTo;
                this._preInitNavigateTo = null;
                this.Navigate(url);
            }
        }

        /// <summary>
        /// Navigate to a url.
        /// </summary>
        /// <param name="url">Url. Can be null for the default introduction url.</param>
        public void Navigate(string? url)
        {
            // Direct navigation needs both initialize to have run and the core to be ready; in
            // every other case the URL is parked for later.
            if (this._isInitialized)
            {
                if (this.BrowserInfo?.IsBrowserInitialized ?? false)
                {
                    // A null, empty or whitespace URL means the default introduction page; any
                    // other URL is trimmed before navigating.
                    if (string.IsNullOrWhiteSpace(url))
                    {
                        url = FirstStartIntroductionHelper.GetUrl();
                    }

                    this.BrowserInfo?.Browser?.CoreWebView2?.Navigate(url?.Trim());
                    return;
                }
            }

            // A null URL is stored as empty, so it is not replayed. A later call overwrites an
            // earlier pending one, and before initialize the parked value becomes the browser's
            // entry URL.
            this._preInitNavigateTo = url ?? string.Empty;
        }

        /// <summary>
        /// Method <see cref="Center"/>.
        /// </summary>
        private void Center()
        {
            // Private, but callable from the nested ScriptTarget, which recentres the form through
            // it after a resize.
            this.CenterToParent();
        }

        private void FirstStartIntroductionForm_Load(object sender, EventArgs e)
        {
            if (!DesignModeHelper.IsDesignMode)
            {
                // The DPI-converted default comes first; a valid persisted size replaces it below.
                this.ClientSize = HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, initialDefaultSize, null);

                // The stored value is expected as width|height, for example 800|600. A value that
                // does not split into exactly two parts is ignored. Each part is DPI-converted and
                // applied only if it lies strictly inside the bounds; otherwise the default stays.
                string? initialClientSize = PersistanceHelper.RestoreValue("firstStartIntroductionForm.initialClientSize")?.ToString();
                if (!string.IsNullOrEmpty(initialClientSize))
                {
                    string[] parts = initialClientSize.Split('|');
                    if (parts.Length == 2)
                    {
                        int w = HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, ConvertHelper.ToInt32(parts[0]), 0f);
                        int h = HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, ConvertHelper.ToInt32(parts[1]), 0f);
                        this.GetDpiAwareMinMaxValues(out var minHeight, out var minWidth, out var maxHeight, out var maxWidth);
                        if (w > minWidth
                            && h > minHeight
                            && w < maxWidth
                            && h < maxHeight)
                        {
                            var clientSize = new Size(w, h);
                            this.ClientSize = clientSize;
                            this.CenterToParent();
                        }
                    }
                }

                // The browser is created only after sizing, and the form is centred again for
                // whichever size was finally set.
                this.initialize();
                this.CenterToParent();
            }
        }

        private void FirstStartIntroductionForm_Shown(object sender, EventArgs e)
        {
            // Activation and form focus come first; the browser's Focus call comes last, so the
            // browser ends up with keyboard focus.
            this.Activate();
            this.Focus();
            this.Select();
            this.BrowserInfo?.Browser?.Focus();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The ClientSize set here is replaced in Load outside design mode, and
        /// this is where the Load and Shown handlers are wired.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(FirstStartIntroductionForm));
            this.SuspendLayout();
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new Size(484, 512);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FirstStartIntroductionForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "NorvoFen";
            this.Load += new EventHandler(this.FirstStartIntroductionForm_Load);
            this.Shown += new EventHandler(this.FirstStartIntroductionForm_Shown);
            this.ResumeLayout(false);
        }
    }
}
