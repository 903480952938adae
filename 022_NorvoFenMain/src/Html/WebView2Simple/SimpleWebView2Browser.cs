/*
 * A panel hosting a WebView2 browser that accepts navigation before the browser is ready. The
 * browser is created and bound once, when the handle first exists outside design mode. Until the
 * core reports successful initialization, Navigate stores its target in _preInitNavigateTo, and
 * the completion handler replays it. The field starts as about:blank, which is passed to the
 * creation helper.
 */
using System.ComponentModel;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.Main.Html.WebView2Simple.Browser;
using NorvoFen.Main.PageContent.ColumnView.Implementation;

namespace NorvoFen.Main.Html.WebView2Simple
{
    public class SimpleWebView2Browser : HtmlEditorHolderPanel
    {
        private string? _preInitNavigateTo = "about:blank";
        private bool _isInitialized;

        public SimpleWebView2Browser()
        {
            InitializeComponent();

            if (!DesignModeHelper.IsDesignMode)
            {
                this.SetDoubleBuffered(true);
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (!DesignModeHelper.IsDesignMode)
            {
                initialize();
            }
        }

        private void initialize()
        {
            if (_isInitialized)
                return;

            var form = this.FindForm();
            var preInitNavigateTo = _preInitNavigateTo;
            // Cleared before creation so that only targets requested after this point are replayed
            // by checkHandlePreInitText; the earlier value goes to CreateAndBind instead.
            _preInitNavigateTo = null;

            this.BrowserInfo = BrowserHelper.CreateAndBind(this, form, this, false, preInitNavigateTo);

            if (BrowserInfo.Browser != null)
            {
                var browser = BrowserInfo.Browser;

                // A failed initialization leaves IsBrowserInitialized false, so later Navigate
                // calls keep being stored instead of sent.
                browser.CoreWebView2InitializationCompleted += (_, a) =>
                {
                    if (a.IsSuccess)
                    {
                        BrowserInfo.IsBrowserInitialized = true;
                        this.checkHandlePreInitText();
                    }
                };
            }

            if (form != null)
            {
                // Binds F12 to developer tools on the enclosing form and turns on KeyPreview so
                // the form sees key events before its child controls.
                BrowserHelper.BindDevToolsF12(this, form);
                form.KeyPreview = true;
            }

            _isInitialized = true;
        }

        private void checkHandlePreInitText()
        {
            if (!string.IsNullOrEmpty(_preInitNavigateTo))
            {
                var browserNavigateTo = _preInitNavigateTo;
                _preInitNavigateTo = null;

                Navigate(browserNavigateTo);
            }
        }

        internal BrowserInstanceInformation? BrowserInfo { get; private set; }

        public void Navigate(string url)
        {
            LogAndTraceHelper.LogInfo($"Starte Navigation zu '{url}',");

            if (_isInitialized)
            {
                if (BrowserInfo?.IsBrowserInitialized ?? false)
                {
                    // Blank or whitespace-only input such as "  " becomes about:blank; any other
                    // URL is trimmed before navigating.
                    if (string.IsNullOrWhiteSpace(url))
                    {
                        url = "about:blank";
                    }

                    LogAndTraceHelper.LogInfo($"Navigiere JETZT zu '{url}',");
                    BrowserInfo.Browser?.CoreWebView2?.Navigate(url.Trim());
                    return;
                }
            }

            LogAndTraceHelper.LogInfo($"Merke mir Navigation für später zu '{url}',");
            // A null url is stored as empty, which checkHandlePreInitText treats as nothing
            // pending; each call overwrites the previous target, so only the last is replayed.
            _preInitNavigateTo = url ?? string.Empty;
        }

        private IContainer? components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();

            // IMAGESELECTIONFROMUNSPLASH CONTROL
            Name = "ImageSelectionFromUnsplashControl";
            Size = new Size(480, 410);

            ResumeLayout(false);
        }
    }
}
