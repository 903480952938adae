/*
 * Hosts a browser-based syntax coloring editor in a panel and keeps its text and syntax language
 * in step with the page script. Once the handle exists, initialize creates and binds the browser.
 * The editor counts as ready only when three things hold: this control is initialized, the browser
 * reports successful initialization, and the page script has reported itself initialized through
 * HandleInitialized. Values set before then are buffered in _preInitText and
 * _preInitSyntaxLanguage. checkHandlePreInitText flushes them after setup, after browser
 * initialization and after the script's report. HandleTextChanged compares the script's text with
 * the last text sent to derive the modified flag.
 */
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.SyntaxColoringEditor.EditorBrowser;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.SyntaxColoringEditor.EditorBrowserScriptCommunication;
using NorvoFen.RuntimeGui.MiscControls;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.SyntaxColoringEditor
{
	public class BrowserBasedSyntaxColoringEditor : HtmlEditorHolderPanel, IModifyAware
	{
        /// <summary>
        /// Set from HandleTextChanged and cleared each time a value is sent to the editor.
        /// </summary>
        private bool _isModified = false;
        private string _initialText = null;

        private bool _isInitialized = false;

		/// <summary>
		/// Set only by the script's initialized callback; until then every setter buffers its
		/// value.
		/// </summary>
		private bool _editorInitialized = false;
        #region Construction and Destruction

        public BrowserBasedSyntaxColoringEditor()
		{
			this.InitializeComponent();
			if (DesignModeHelper.IsDesignMode)
			{
				return;
			}
		}

        /// <summary>
        /// Setup waits for the handle and is skipped in design mode; initialize runs its body once
        /// even if the handle is recreated.
        /// </summary>
        protected override void OnHandleCreated(System.EventArgs e)
		{
			base.OnHandleCreated(e);

			if (DesignModeHelper.IsDesignMode)
			{
				return;
			}

			initialize();
		}

		private void initialize()
        {
	        if (_isInitialized)
		        return;

	        // May be null; CreateAndBind and BindDevToolsF12 then skip their form-level bindings.
	        var frm = this.FindForm();

	        this.BrowserInfo = SyntaxEditorBrowserHelper.CreateAndBind(this, frm, this, useCustomMenu: false);
	        // Added after the handler inside CreateAndBind, so it runs after the host object is
	        // registered.
	        BrowserInfo.Browser.CoreWebView2InitializationCompleted += (_, a) =>
	        {
		        if (a.IsSuccess)
		        {
			        // Damit wird sichergestellt, dass man beim Browser-Control korrekt weiß, ob es bereits
			        // initialisiert ist. Die betreffende Eigenschaft am Browser-Control selbst hat sich
			        // als nicht verlässlich herausgestellt.
			        BrowserInfo.IsBrowserInitialized = true;
			        checkHandlePreInitText();
		        }
	        };
	        SyntaxEditorBrowserHelper.BindDevToolsF12(this, frm);

	        if (frm != null)
	        {
		        frm.KeyPreview = true;
	        }

	        _isInitialized = true;
	        checkHandlePreInitText();
        }

        private string _preInitText = null;

        private string _preInitSyntaxLanguage = null;

        /// <summary>
        /// Each buffer is cleared before its value is sent; if the editor still isn't ready,
        /// setControlValue or SetSyntaxLanguage stores the value again, so nothing is lost. Empty
        /// buffered values are skipped, so setting an empty text before readiness leaves the page's
        /// own content.
        /// </summary>
        private void checkHandlePreInitText()
        {
	        if (!string.IsNullOrEmpty(_preInitText))
	        {
		        var value = _preInitText;
		        _preInitText = null;

		        this.setControlValue(value);
	        }

	        if (!string.IsNullOrEmpty(_preInitSyntaxLanguage))
            {
	            var value = _preInitSyntaxLanguage;
	            _preInitSyntaxLanguage = null;

	            this.SetSyntaxLanguage(value);
            }
        }

        public void SetSyntaxLanguage(
	        string value
	    )
        {
	        // When ready, sends {"language": value} to the script's setSyntaxLanguage procedure
	        // without waiting; null becomes an empty string.
	        if (_isInitialized && this.BrowserInfo is { IsBrowserInitialized: true } && _editorInitialized)
	        {
		        this._initialText = value;
		        _isModified = false;

		        var sc = new SyntaxEditorGetSetScriptCommunicator(this);

		        var p3 = new { language = value ?? string.Empty };
		        var jp3 = Newtonsoft.Json.JsonConvert.SerializeObject(p3);

		        sc.CallScriptProcedure("setSyntaxLanguage", jp3);

		        return;
	        }

	        // Vorspeichern, dann muss der Inhalt beim nächsten Mal auch nicht geladen werden:

	        _preInitSyntaxLanguage = value ?? string.Empty;
        }
        #endregion

        bool IModifyAware.IsModified
        {
	        get => this._isModified;
	        set => this._isModified = value;
        }

        #region Inhalts-Informationen

        /// <summary>
        /// Ready: calls the script's getText and decodes the result as a JSON string, so "a\nb"
        /// becomes a and b on two lines; empty, {}, null or undefined results give an empty string.
        /// Not ready: returns the buffered text or an empty string.
        /// </summary>
        public async Task<string> GetControlValueAsync()
        {
	        if (this.BrowserInfo is { IsBrowserInitialized: true } && this._isInitialized && _editorInitialized)
	        {
		        var sc = new SyntaxEditorGetSetScriptCommunicator(this);
		        var txt = await sc.CallScriptFunctionAsync("getText", null);
		        if (string.IsNullOrEmpty(txt) || txt == "{}" || txt == "null" || txt == "undefined")
		        {
			        return string.Empty;
		        }

		        var raw = (Newtonsoft.Json.JsonConvert.DeserializeObject<string>(txt) ?? string.Empty)!;
		        return raw;
	        }

	        return this._preInitText ?? string.Empty;
        }

        /// <summary>
        /// Values are trimmed both for sending and for _initialText, so after setting " abc " a
        /// reported text of abc counts as unmodified.
        /// </summary>
        public async Task SetControlValueAsync(string value)
        {
	        if (this._isInitialized && this.BrowserInfo is { IsBrowserInitialized: true } && this._editorInitialized)
	        {
		        this._initialText = (value ?? string.Empty).Trim();
		        _isModified = false;

		        var sc = new SyntaxEditorGetSetScriptCommunicator(this);

		        var p2 = new { text = (value ?? string.Empty).Trim() };
		        var jp2 = Newtonsoft.Json.JsonConvert.SerializeObject(p2);

		        await sc.CallScriptProcedureAsync("setText", jp2);
	        }
	        else
	        {
		        // Vorspeichern, dann muss der Inhalt beim nächsten Mal auch nicht geladen werden:
		        _preInitText = (value ?? string.Empty).Trim();
	        }
        }

        private void setControlValue(string value)
        {
	        if (this._isInitialized && this.BrowserInfo is { IsBrowserInitialized: true } && this._editorInitialized)
	        {
		        this._initialText = (value ?? string.Empty).Trim();
		        _isModified = false;

		        var sc = new SyntaxEditorGetSetScriptCommunicator(this);

		        var p2 = new { text = (value ?? string.Empty).Trim() };
		        var jp2 = Newtonsoft.Json.JsonConvert.SerializeObject(p2);

		        sc.CallScriptProcedure("setText", jp2);
	        }
	        else
	        {
		        // Vorspeichern, dann muss der Inhalt beim nächsten Mal auch nicht geladen werden:
		        _preInitText = (value ?? string.Empty).Trim();
	        }
        }
        #endregion

        internal SyntaxEditorBrowserInstanceInformation BrowserInfo { get; private set; }

        /// <summary>
        /// Called on the UI thread for each textChanged from the script; the comparison is exact
        /// and case-sensitive, so editing back to the sent text clears the flag again.
        /// </summary>
        public void HandleTextChanged(string text)
        {
	        this._isModified = !string.Equals(text, this._initialText);
        }

        public void HandleInitialized()
        {
	        this._editorInitialized = true;
	        this.checkHandlePreInitText();
        }

        #region Designer code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ImageSelectionFromUnsplashControl
            // 
            this.Name = "ImageSelectionFromUnsplashControl";
            this.Size = new System.Drawing.Size(480, 410);
            this.ResumeLayout(false);

        }
        #endregion
	}
}
