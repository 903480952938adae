/*
 * Lets the user pick a photo in an embedded Unsplash browser page and turns that pick into a local
 * image file for the generic image selection form. The owning form calls Initialize(owner,
 * parameters) and then NotifyAfterFirstVisible, which pings the web service for the download
 * permission and access key, checks connectivity and binds the browser. The browser reports each
 * pick through NotifySelectAndDownloadImage, which stores the id and URLs in fields. FillResult
 * then downloads the stored image behind a progress display, saves it to the temp directory and
 * queues a ping of the Unsplash download event URL.
 */
namespace NorvoFen.Main.Assets.Images.GenericSelection.FromUnsplash;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Windows.Forms;
using NorvoFen.BackendRuntime.Code;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.Assets.Images.GenericSelection.FromOnline;
using NorvoFen.Main.Assets.Images.GenericSelection.FromUnsplash.SelectBrowser;
using NorvoFen.Main.Tools;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeBase;
using NorvoFen.RuntimeBase.Http;
using NorvoFen.RuntimeBase.TemporaryFiles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Core;
using NorvoFen.RuntimeGui.Progress;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using Zeta.VoyagerLibrary.Core.WinForms;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using Zeta.VoyagerLibrary.Core;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using ZetaShortPaths;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.Main.Main.RightPreviewing.Helper;
using ServiceReferenceMiscHelper;
using NorvoFen.Main.Html;

public class ImageSelectionFromUnsplashControl : DevExpressXtraUserControlBase
{
    #region Fields

    private GenericImageSelectionForm? _owningForm;
    private GenericImageSelectionParameters? _parameters;
    private UnsplashBrowserInstanceInformation? _browserInfo;
    /// <summary>
    /// Set together by NotifySelectAndDownloadImage and read by FillResult; CanOK depends only on
    /// the download URL.
    /// </summary>
    private string? _imageId;
    private string? _imageDownloadUrl;
    private string? _imagePingEventUrl;
    /// <summary>
    /// Comes from the web service ping in NotifyAfterFirstVisible and is null before it; sent as
    /// the Client-ID authorization header of the ping.
    /// </summary>
    private string? _unsplashAccessKey;
    private IContainer? components;

    #endregion

    #region Constructors and Destructor

    public ImageSelectionFromUnsplashControl()
    {
        this.InitializeComponent();
    }

    #endregion

    #region Methods

    /// <summary>
    /// Fills result with at most one item, the downloaded temp file. The tab is set to Unsplash
    /// even when nothing was downloaded, and Results is an empty array when tempFilePath stays
    /// null.
    /// </summary>
    public void FillResult(GenericImageSelectionResult result)
    {
        result.SelectedTab = GenericImageSelectionTab.Unsplash;

        List<GenericImageSelectionResultItem> resultItems = [];
        // Assigned inside the worker lambda and read after the progress block, so the result
        // depends on the worker having run by then.
        FileInfo? tempFilePath = null;

        BackgroundWorkerLongProgressGuiParameters parameters = new()
        {
            Worker = (_, _) =>
            {   
                // Copy
                ProxyProtect.DoProxyProtect<MiscHelper>(WebServiceManager.Current.MiscHelperWS, this, () =>
                {
                    using (WebClientEnhanced wc = WebServiceManager.Current.NewWebClient())
                    {
                        LogAndTraceHelper.LogInfo("Downloading image with ID „" + _imageId + "“ from URL „" + _imageDownloadUrl + "“.");
                        wc.Headers.Add("user-agent", WebFontsUserAgentController.DefaultUserAgent);
                        // Download sync.
                        Byte[] data = wc.DownloadData(_imageDownloadUrl!);
                        // For example, an id of abc gives photo-abc.jpg in the temp directory, so
                        // picking the same id again targets the same path.
                        tempFilePath = ZspIOHelper.GetTempDirectory().CombineFile("photo-" + _imageId + ".jpg");
                        tempFilePath?.WriteAllBytes(data);
                   }

                    // Ping to count download count of image (https://help.unsplash.com/en/articles/2511258-guideline-triggering-a-download)
                    ThreadPoolManager.Instance.QueueWorkItem("Pinging Unsplash URL „" + _imagePingEventUrl + "“.", x =>
                    {
                        using (WebClientEnhanced wc = WebServiceManager.Current.NewWebClient())
                        {
                            LogAndTraceHelper.LogInfo("Pinging Unsplash URL „" + _imagePingEventUrl + "“.");
                            wc.Headers.Add("Authorization", "Client-ID " + _unsplashAccessKey);
                            wc.Headers.Add("user-agent", WebFontsUserAgentController.DefaultUserAgent);
                            string response = wc.DownloadString(_imagePingEventUrl!);
                            LogAndTraceHelper.LogInfo("Received result from Unsplash: „" + response + "“.");
                        }
                    });
                });

                return Task.CompletedTask;
            },

            Text = "Downloade Bild…",

            ShowIfWorksLongerThan = BackgroundWorkerLongProgressGuiParameters.DefaultShowDelay,
            CancellationMode = BackgroundWorkerLongProgressCancellationMode.NoCancellation
        };

        // The worker is handed only to this progress GUI; the empty block just disposes it again.
        using (new BackgroundWorkerLongProgressGui(parameters))
        {
            
        }

        
        if (tempFilePath is not null)
        {
            TemporaryFileManager.Instance.Remember(tempFilePath);

            resultItems.Add(new GenericImageSelectionResultItem
            {
                SelectedFilePath = tempFilePath,
            });
        }

        result.Results = resultItems.ToArray();
    }

    /// <summary>
    /// Supplies the access key the ping needs, so it must run before FillResult. The ping result is
    /// stored before the connectivity checks, which may throw, and if they do the browser is never
    /// bound.
    /// </summary>
    public void NotifyAfterFirstVisible()
    {
        FromOnline.WebServiceHelper.PingResult pingResult = FromOnline.WebServiceHelper.Ping(this);
        CanDownloadImages = pingResult.CanDownloadUnsplashImages;
        _unsplashAccessKey = pingResult.UnsplashAccessKey;

        InternetConnectionCheckerHelper.CheckOrThrowIfNotConnected("Für die Nutzung der Unsplash-Bilder müssen Sie mit dem Internet verbunden sein.", true, false);
        InternetConnectionCheckerHelper.CheckOrThrowZetaWebServerNotAvailable("Für die Nutzung der Unsplash-Bilder müssen Sie mit dem Internet verbunden sein.", true, false);

        Initialize();
    }

    /// <summary>
    /// genericSelectForm is null when another form type hosts the control; only the KeyPreview step
    /// is skipped then.
    /// </summary>
    private void Initialize()
    {
        GenericImageSelectionForm? genericSelectForm = this.FindForm() as GenericImageSelectionForm;
        _browserInfo = UnsplashBrowserHelper.CreateAndBind(this, genericSelectForm, this);
        UnsplashBrowserHelper.BindDevToolsF12(this, genericSelectForm);

        if (genericSelectForm is not null)
        {
            // Lets the form see key presses before its child controls do.
            genericSelectForm.KeyPreview = true;
        }
    }
    
    #endregion

    #region Properties

    public bool? CanDownloadImages {get; private set;}

    public bool CanOK => !string.IsNullOrEmpty(_imageDownloadUrl);
    internal UnsplashBrowserInstanceInformation BrowserInfo => _browserInfo!;

    /// <inheritdoc/>
    public override void DoUpdateUI(UpdateUIInformation information)
    {
        if (information.CanDoUpdateUI(base.UuiController) == false)
        {
            return;
        }

        base.DoUpdateUI(information);

        _owningForm?.PerformUpdateUI();
    }

    #endregion

    #region Events and Event Handling

    /// <summary>
    /// The fields are stored before the UI refresh so CanOK already sees the new URL. _owningForm
    /// is dereferenced only on a double click, which therefore needs Initialize(owner, parameters)
    /// to have run first.
    /// </summary>
    public Task NotifySelectAndDownloadImage(string id, string url, string pingEventUrl, bool doubleClick)
    {
        this._imageId = id;
        this._imageDownloadUrl = url;
        this._imagePingEventUrl = pingEventUrl;

        this.PerformUpdateUI();

        if (doubleClick && _owningForm!.GetCanOK())
        {
            _owningForm.CloseWithOK();
        }

        return Task.CompletedTask;
    }

    /// <inheritdoc/>
    public void Initialize(GenericImageSelectionForm owner, GenericImageSelectionParameters parameters)
    {
        _owningForm = owner;
        _parameters = parameters;
    }

    #endregion

    #region Methods

    /// <inheritdoc/>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        SuspendLayout();
        // 
        // ImageSelectionFromUnsplashControl
        // 
        AutoScaleMode = AutoScaleMode.Font;
        Name = "ImageSelectionFromUnsplashControl";
        Size = new Size(480, 410);
        ResumeLayout(false);
    }

    #endregion
}
