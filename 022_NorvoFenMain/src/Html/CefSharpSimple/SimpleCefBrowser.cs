/*
 * Panel that hosts one WebView2 browser, created when the panel's window handle exists, and queues
 * navigation requests until that browser is ready. A URL requested before creation becomes the
 * browser's start address. A URL requested after creation but before initialization completes is
 * navigated once the success event fires.
 */
#nullable enable
#pragma warning disable CS0169
#pragma warning disable CS8618
using System;
using System.ComponentModel;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.Main.Html.CefSharpSimple.Browser;

namespace NorvoFen.Main.Html.CefSharpSimple;

public class SimpleCefBrowser : HtmlEditorHolderPanel
{
    public SimpleCefBrowser()
    {
        InitializeComponent();

        if (!DesignModeHelper.IsDesignMode)
        {
            Main.RightAreaSection.General.ControlExtensions.SetDoubleBuffered(this, true);
        }
    }

    private bool _isInitialized;

    private IContainer? components;

    /// <summary>
    /// Pending navigation target; it starts as "about:blank" and is cleared once it is handed to
    /// the browser or navigated.
    /// </summary>
    private string? _preInitNavigateTo = "about:blank";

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
        // Prevents a second browser from being created if the handle is recreated.
        if (_isInitialized)
        {
            return;
        }

        var form = FindForm();

        // The pending URL is taken and cleared before creation, so it is used once as the start
        // address and is not navigated again after initialization.
        var preInitNavigateTo = _preInitNavigateTo;
        _preInitNavigateTo = null;

        BrowserInfo = BrowserHelper.CreateAndBind(
            this,
            form,
            this,
            false,
            preInitNavigateTo);

        // Both this handler and the one attached inside CreateAndBind set the ready flag; this one
        // also navigates to any URL queued while WebView2 was starting.
        BrowserInfo.Browser.CoreWebView2InitializationCompleted += (_, a) =>
            {
                if (a.IsSuccess)
                {
                    BrowserInfo.IsBrowserInitialized = true;
                    checkHandlePreInitText();
                }
            };
        BrowserHelper.BindDevToolsF12(this, form);

        if (form is { } f)
        {
            f.KeyPreview = true;
        }

        _isInitialized = true;

    }

    private void checkHandlePreInitText()
    {
        if (!string.IsNullOrEmpty(_preInitNavigateTo))
        {
            var url = _preInitNavigateTo;
            _preInitNavigateTo = null;

            Navigate(url);
        }
    }

    internal BrowserInstanceInformation? BrowserInfo { get; private set; }

    public void Navigate(string url)
    {
        Zeta.VoyagerLibrary.Core.Logging.LogCentral.SafeLogInfo($"Starte Navigation zu '{url}',");
        if (_isInitialized)
        {
            if (BrowserInfo?.IsBrowserInitialized == true)
            {
                if (string.IsNullOrWhiteSpace(url))
                {
                    url = "about:blank";
                }

                Zeta.VoyagerLibrary.Core.Logging.LogCentral.SafeLogInfo($"Navigiere JETZT zu '{url}',");
                BrowserInfo.Browser?.CoreWebView2?.Navigate(url.Trim());
                return;
            }
        }

        Zeta.VoyagerLibrary.Core.Logging.LogCentral.SafeLogInfo($"Merke mir Navigation für später zu '{url}',");
        // A null URL is stored as empty; after creation, checkHandlePreInitText ignores an empty
        // entry, while a whitespace-only one still navigates to "about:blank".
        _preInitNavigateTo = url ?? string.Empty;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }


    private void InitializeComponent()
    {
        this.SuspendLayout();

        Name = "ImageSelectionFromUnsplashControl";
        Size = new System.Drawing.Size(480, 410);

        this.ResumeLayout(false);
    }

}
