/*
 * Hosts a WebView2-based HTML editor page inside a WinForms panel and gives the host access to its
 * text, a second language value and a modified flag. The page can be used only after three steps.
 * First, the handle is created and initialize builds the browser. Second, the browser core
 * finishes initializing. Third, the page script reports "initialized" through the communicator.
 * Until all three hold, setters stash their value in _preInitText or _preInitLanguage2, and
 * getters return that stash; checkHandlePreInitText replays the stash after each step. IsModified
 * compares the text the page reports against the last text sent to it.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

using Newtonsoft.Json;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.HtmlWysiwygEditor.EditorBrowser;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.HtmlWysiwygEditor.EditorBrowserScriptCommunication;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeGui.MiscControls;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.HtmlWysiwygEditor;

public class BrowserBasedHtmlEditor : HtmlEditorHolderPanel, IModifyAware
{
    #region Fields

    /// <summary>
    /// Backs both IsModified implementations. HandleTextChanged sets it, and sending text or
    /// Language2 to the page clears it.
    /// </summary>
    private bool _isModified;

    /// <summary>
    /// Trimmed text last sent to the page. HandleTextChanged compares the page's text with it using
    /// an exact, case-sensitive comparison.
    /// </summary>
    private string _initialText;

    /// <summary>
    /// Set at the end of initialize, so the browser is created only once even if the handle is
    /// created again.
    /// </summary>
    private bool _isInitialized;

    /// <summary>
    /// Set only by HandleInitialized, when the page script reports that it is ready. Until then no
    /// setText, getText or setLanguage2 call is sent.
    /// </summary>
    private bool _editorInitialized;

    /// <summary>
    /// Trimmed text waiting for the page. An empty or null stash is not replayed, so setting empty
    /// text before the page is ready sends nothing.
    /// </summary>
    private string _preInitText;

    private string _preInitLanguage2;

    private System.ComponentModel.IContainer components;

    #endregion Fields

    #region Constructors

    public BrowserBasedHtmlEditor()
    {
        InitializeComponent();
    }

    #endregion Constructors

    #region Properties

    public int ArticleID
    {
        get;
        set;
    }

    [System.ComponentModel.DefaultValue(false)]
    public bool MinimalEditor
    {
        get;
        set;
    }

    public WebStyleFieldDefinitionBase FieldDefinition
    {
        get;
        set;
    }

    #endregion Properties

    #region Methods

    protected override void OnHandleCreated(
        EventArgs e)
    {
        base.OnHandleCreated(e);
        // In design mode no browser is ever created.
        if (!DesignModeHelper.IsDesignMode)
            initialize();
    }

    private void initialize()
    {
        if (_isInitialized)
            return;
       
        // FindForm returns null if the control is not yet on a form, and CreateAndBind then throws
        // ArgumentNullException.
        var form = FindForm();

        BrowserInfo = HtmlEditorBrowserHelper.CreateAndBind(this, form, this, false, ArticleID, MinimalEditor, FieldDefinition);
        // A second handler on this event. Besides marking the browser ready, it retries the
        // replay, which still only re-stashes until the page reports initialized.
        BrowserInfo.Browser.CoreWebView2InitializationCompleted += (_, a) =>
                                                            {
                                                                if (a.IsSuccess)
                                                                {
                                                                    BrowserInfo.IsBrowserInitialized = true;
                                                                    checkHandlePreInitText();
                                                                }
                                                            };

        HtmlEditorBrowserHelper.BindDevToolsF12(this, form);

        if (form is not null)
            form.KeyPreview                 = true;

        _isInitialized = true;

        // _editorInitialized is still false here, so this call only puts the stashed values back.
        checkHandlePreInitText();
    }

    /// <summary>
    /// A replay sends text first and then Language2. Only the text sets _initialText, the baseline
    /// for IsModified.
    /// </summary>
    private void checkHandlePreInitText()
    {
        if (string.IsNullOrEmpty(_preInitText) == false)
        {
            var text = _preInitText;
            // The stash is cleared before replaying because setControlValue writes the value back
            // into _preInitText while the page is not ready.
            _preInitText = null;
            setControlValue(text);
        }

        if (string.IsNullOrEmpty(_preInitLanguage2) == false)
        {
            var l2 = _preInitLanguage2;
            _preInitLanguage2 = null;
            Language2 = l2;
        }
    }

    #endregion Methods

    /// <summary>
    /// This explicit interface property and IsModified below read and write the same _isModified
    /// field.
    /// </summary>
    bool IModifyAware.IsModified
    {
        get => _isModified;
        set => _isModified = value;
    }

    public bool IsModified
    {
        get => _isModified;
        set => _isModified = value;
    }

    /// <summary>
    /// Example: the page answers getText with the JSON string "\"&lt;p&gt;a&lt;/p&gt;\"", which
    /// deserializes to &lt;p&gt;a&lt;/p&gt;. An empty answer or "{}" gives string.Empty.
    /// </summary>
    public async Task<string> GetControlValueAsync()
    {
        if (BrowserInfo is not null && _isInitialized && BrowserInfo.IsBrowserInitialized && _editorInitialized)
        {
            var json = await new HtmlEditorGetSetScriptCommunicator(this).CallScriptFunctionAsync("getText");
            if (string.IsNullOrEmpty(json) || json == "{}")
                return string.Empty;

            var text = JsonConvert.DeserializeObject<string>(json) ?? string.Empty;
            return text;
        }
        else
        {
            // Before the page is ready this returns the stash, so a value set early reads back
            // trimmed.
            return _preInitText ?? string.Empty;
        }
    }

    /// <summary>
    /// Example: "  &lt;p&gt;Hi&lt;/p&gt; " is trimmed to "&lt;p&gt;Hi&lt;/p&gt;", stored as the
    /// baseline and sent as {"text":"&lt;p&gt;Hi&lt;/p&gt;"}, and IsModified becomes false. Before
    /// the page is ready, only the stash is written.
    /// </summary>
    public async Task SetControlValueAsync(
        string value)
    {
        if (_isInitialized && BrowserInfo is { IsBrowserInitialized: true } && _editorInitialized)
        {
            _initialText = (value ?? string.Empty).Trim();
            _isModified = false;

            await new HtmlEditorGetSetScriptCommunicator(this).CallScriptProcedureAsync(
                "setText",
                JsonConvert.SerializeObject(new { text = (value ?? string.Empty).Trim(), }));
        }
        else
        {
            _preInitText = (value ?? string.Empty).Trim();
        }
    }

    /// <summary>
    /// Synchronous form of SetControlValueAsync, used by the replay. The script call is
    /// fire-and-forget, so this returns before the page has applied the text.
    /// </summary>
    private void setControlValue(
        string value)
    {
        if (_isInitialized && BrowserInfo is { IsBrowserInitialized: true } && _editorInitialized)
        { 
            _initialText = (value ?? string.Empty).Trim();
            _isModified = false;

            new HtmlEditorGetSetScriptCommunicator(this).CallScriptProcedure(
                "setText",
                JsonConvert.SerializeObject(new { text = (value ?? string.Empty).Trim(), }));
        }
        else
        {
            _preInitText = (value ?? string.Empty).Trim();
        }
    }

    internal HtmlEditorBrowserInstanceInformation BrowserInfo
    {
        get;
        private set;
    }

    /// <summary>
    /// Write-only. The value is sent untrimmed, with null turned into empty. Sending it clears
    /// IsModified but leaves _initialText unchanged.
    /// </summary>
    public string Language2
    {
        set
        {
            if (BrowserInfo is not null && _isInitialized && BrowserInfo.IsBrowserInitialized && _editorInitialized)
            {
                _isModified = false;

                new HtmlEditorGetSetScriptCommunicator(this).CallScriptProcedure("setLanguage2", JsonConvert.SerializeObject(new { text = value ?? string.Empty, }));
            }
            else
            {
                _preInitLanguage2 = value ?? string.Empty;
            }
        }
    }

    /// <summary>
    /// The communicator sets this to true when the page reports fontsChanged. Nothing in this class
    /// resets it.
    /// </summary>
    public bool FontsChanged
    {
        get;
        set;
    }

    #region Implementation of HtmlEditorGetSetScriptCommunicator

    /// <summary>
    /// The communicator calls this on the UI thread for each textChanged message. Example: with
    /// baseline "&lt;p&gt;Hi&lt;/p&gt;", page text "&lt;p&gt;Hi!&lt;/p&gt;" gives true, and going
    /// back to "&lt;p&gt;Hi&lt;/p&gt;" gives false again.
    /// </summary>
    public void HandleTextChanged(
        string text)
    {
        _isModified = !string.Equals(text, _initialText);
    }

    /// <summary>
    /// Called when the page script reports that it is ready. This is the replay that actually
    /// reaches the page, sending the stashed text first and then Language2.
    /// </summary>
    public void HandleInitialized()
    {
        _editorInitialized = true;
        checkHandlePreInitText();
    }

    #endregion Implementation of HtmlEditorGetSetScriptCommunicator

    public void SetAdditionalToolBarButtons(PreparedEditorToolBarButton[] preparedToolBarButtons)
    {

    }

    #region Overrides of Control

    protected override void Dispose(
        bool disposing)
    {
        if (disposing && (components is not null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        SuspendLayout();
        // 
        // ImageSelectionFromUnsplashControl
        // 
        Name           = "ImageSelectionFromUnsplashControl";
        Size           = new System.Drawing.Size(480, 410);
        ResumeLayout(false);
    }
    #endregion Overrides of Control
}
