/*
 * Shows an article editing dialog whose main editor is an HTML page in a WebView2 control, served
 * by the app's preview web server through a widget URL handler rooted at the article style's
 * folder. On load it connects the inline advanced-settings controller, registers that handler,
 * navigates to editor.html and starts the browser core. Once the core is ready, a script object
 * named "bridge" gives the page access to this form and the current article. On saving, the base
 * fill runs first and then the page's fillControlsToItem script. The handler is removed when the
 * form closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Layout;
using DevExpress.Utils.Svg;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.FooterCheck;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Articles.Core;
using NorvoFen.Main.PageContent.Articles.Helper;
using NorvoFen.Main.PageContent.Symlink;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using ZetaShortPaths;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.GenericHtmlArticleEditor;

public class GenericHtmlArticleEditForm : ArticleEditFormBase, IAdvancedArticleSettingsHolder
{
    /// <summary>
    /// Created only outside design mode, so it stays null in the designer; Load therefore calls it
    /// with a null-conditional.
    /// </summary>
    private readonly InlineAdvancedArticleSettingsController _advancedArticleSettingsController;
    /// <summary>
    /// Assigned in Load. If Load throws before the assignment, FormClosing still passes null to
    /// RemoveUrlHandler.
    /// </summary>
    private WidgetUrlHandler _urlHandler = null!;
    private IContainer components;

    public GenericHtmlArticleEditForm()
    {
        InitializeComponent();

        if (!DesignModeHelper.IsDesignMode)
        {
            _advancedArticleSettingsController = new InlineAdvancedArticleSettingsController();

            // Subscribed in the constructor, before Load calls EnsureCoreWebView2Async, so the
            // completion event cannot be missed. The bridge is added only when initialization
            // succeeded.
            webBrowser.CoreWebView2InitializationCompleted += (_, a) =>
            {
                if (a.IsSuccess)
                {
                    // Passes a delegate rather than the article itself, so the script side reads
                    // whatever Article holds at call time.
                    var scriptInterface = new ScriptInterface(this, () => Article);
                    webBrowser.CoreWebView2.AddHostObjectToScript("bridge", scriptInterface);
                }
            };
        }
    }

    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override WebArticle Article { protected get => base.Article; set => base.Article = value; }

    private async void GenericHtmlArticleEditForm_Load(object sender, EventArgs e)
    {
        try
        {
            _advancedArticleSettingsController?.Connect(this);

            PerformUpdateUI();

            // Falls back to an empty path when the article has no style or the style has no folder
            // path.
            _urlHandler = new WidgetUrlHandler(new DirectoryInfo(Article.ArticleStyle?.LoadedFromJsonFolderPath ?? string.Empty));
            // The handler is registered before navigation so the server can answer the request for
            // editor.html.
            MainHost.Instance.PreviewWebServer.AddUrlHandler(_urlHandler);
            var baseUrl = ZspPathHelper.CombineVirtual(WidgetUrlHandler.BaseUrl, "editor.html");
            webBrowser.Source = new Uri(baseUrl);
            await webBrowser.EnsureCoreWebView2Async();
        }
        catch (Exception ex)
        {
            MainHost.Instance.NotifyAboutException(ex);
        }
    }

    protected override async Task FillControlsToItem()
    {
        await base.FillControlsToItem();
        try
        {
            if (webBrowser != null)
            {
                // Any exception from the script call is swallowed, so a failing page does not
                // block saving. The base fill has already completed by this point.
                await webBrowser.ExecuteScriptAsync("fillControlsToItem()");
            }
        }
        catch (Exception)
        {
        }
    }

    private async void buttonOK_Click(object sender, EventArgs e)
    {
        try
        {
            // buttonOK sets DialogResult to OK, which would close the form at once. The value is
            // captured and reset to None so the form stays open while the async handling runs.
            var dialogResult = DialogResult;
            DialogResult = DialogResult.None;
            await DoHandleButtonOKClick(dialogResult);
        }
        catch (Exception ex)
        {
            MainHost.Instance.NotifyAboutException(ex);
        }
    }

    private void GenericHtmlArticleEditForm_Shown(object sender, EventArgs e)
    {
        Activate();
        Focus();
        Select();
        // Gives keyboard focus to the embedded editor page rather than the footer buttons.
        webBrowser.Focus();
    }

    private void GenericHtmlArticleEditForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        MainHost.Instance.PreviewWebServer.RemoveUrlHandler(_urlHandler);
    }

    WebArticle IAdvancedArticleSettingsHolder.Article => Article;
    MyFormFooterCheckButton IAdvancedArticleSettingsHolder.ButtonShowHideMore => buttonOptions;
    ArticleEditFormBase IAdvancedArticleSettingsHolder.Form => this;
    PageTemplateAreaInfo IAdvancedArticleSettingsHolder.AreaInfo => AreaInfo;
    MyCheckEdit IAdvancedArticleSettingsHolder.RssCheckEdit => advancedArticleSettingsControl.RssCheckEdit;
    MyHyperLinkEdit IAdvancedArticleSettingsHolder.MoreLinkEdit => advancedArticleSettingsControl.MoreLinkEdit;

    void IAdvancedArticleSettingsHolder.InitiallyCollapse(bool hasRssCheckEdit)
    {
        (advancedArticleSettingsPanel as Control).Visible = false;

        if (!hasRssCheckEdit)
        {
            // The panel uses GrowOnly auto-sizing and will not shrink on its own, so it is reduced
            // by the height the control lost. For example, 54 before and 30 after shrinks the
            // panel by 24.
            int oh = advancedArticleSettingsControl.Height;
            advancedArticleSettingsControl.HideRssCheckEdit();
            int h = advancedArticleSettingsControl.Height;
            advancedArticleSettingsPanel.Height -= (oh - h);
        }
    }

    void IAdvancedArticleSettingsHolder.Expand()
    {
        (advancedArticleSettingsPanel as Control).Visible = true;
    }

    void IAdvancedArticleSettingsHolder.Collapse()
    {
        (advancedArticleSettingsPanel as Control).Visible = false;
    }

    Task<DialogResult> IAdvancedArticleSettingsHolder.ShowMoreDialog()
    {
        // The modal dialog runs synchronously and is disposed on return, so its result is wrapped
        // in an already completed Task. Any non-OK result is reported as Cancel.
        using var caaSettingsDialog = new ArticleEditFormAdvanced();
        caaSettingsDialog.Initialize(Article, null, null);
        if (caaSettingsDialog.ShowDialog(this) == DialogResult.OK)
        {
            // Refreshes the form after the advanced dialog has accepted its changes.
            PerformUpdateUI();
            return Task.FromResult(DialogResult.OK);
        }
        return Task.FromResult(DialogResult.Cancel);
    }

    public void NotifyCloseWithOK()
    {
        // Goes through the button click so the normal OK path runs, including the button's
        // DialogResult.OK.
        buttonOK.PerformClick();
    }

    // Form overrides dispose to clean up the component list.
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    // Required method for Designer support - do not modify
    // the contents of this method with the code editor.
    private void InitializeComponent()
    {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GenericHtmlArticleEditForm));
            webBrowser = new WebView2();
            formBottomPanel1 = new FormBottomPanel();
            tablePanel2 = new MyFooterTablePanel();
            buttonOptions = new MyFormFooterCheckButton();
            buttonOK = new MySimpleButton();
            buttonCancel = new MySimpleButton();
            advancedArticleSettingsPanel = new MyPanelControl();
            separator2 = new LineUserControl();
            advancedArticleSettingsControl = new AdvancedArticleSettingsUserControl();
            formTopHorizontalLine = new FormTopHorizontalLine();
            symlinkInfoControl1 = new SymlinkInfoControl();
            ((ISupportInitialize)webBrowser).BeginInit();
            formBottomPanel1.SuspendLayout();
            ((ISupportInitialize)tablePanel2).BeginInit();
            tablePanel2.SuspendLayout();
            ((ISupportInitialize)advancedArticleSettingsPanel).BeginInit();
            advancedArticleSettingsPanel.SuspendLayout();
            SuspendLayout();
            // 
            // webBrowser
            // 
            webBrowser.AllowExternalDrop = true;
            webBrowser.CreationProperties = null;
            webBrowser.DefaultBackgroundColor = Color.White;
            webBrowser.Dock = DockStyle.Fill;
            webBrowser.Location = new Point(0, 34);
            webBrowser.Name = "webBrowser";
            webBrowser.Size = new Size(484, 380);
            webBrowser.TabIndex = 0;
            webBrowser.ZoomFactor = 1D;
            // 
            // formBottomPanel1
            // 
            formBottomPanel1.Controls.Add(tablePanel2);
            formBottomPanel1.Dock = DockStyle.Bottom;
            formBottomPanel1.Font = new Font("Segoe UI", 10F);
            formBottomPanel1.Location = new Point(0, 468);
            formBottomPanel1.Name = "formBottomPanel1";
            formBottomPanel1.Size = new Size(484, 44);
            formBottomPanel1.TabIndex = 14;
            // 
            // tablePanel2
            // 
            tablePanel2.Appearance.BackColor = Color.Transparent;
            tablePanel2.Appearance.Options.UseBackColor = true;
            tablePanel2.AutoSize = false;
            tablePanel2.Columns.AddRange(new TablePanelColumn[] { new TablePanelColumn(TablePanelEntityStyle.Absolute, 31F), new TablePanelColumn(TablePanelEntityStyle.Share, 100F), new TablePanelColumn(TablePanelEntityStyle.Absolute, 98F), new TablePanelColumn(TablePanelEntityStyle.Absolute, 93F) });
            tablePanel2.Controls.Add(buttonOptions);
            tablePanel2.Controls.Add(buttonOK);
            tablePanel2.Controls.Add(buttonCancel);
            tablePanel2.Dock = DockStyle.Fill;
            tablePanel2.Location = new Point(15, 9);
            tablePanel2.Name = "tablePanel2";
            tablePanel2.Rows.AddRange(new TablePanelRow[] { new TablePanelRow(TablePanelEntityStyle.Absolute, 26F), new TablePanelRow(TablePanelEntityStyle.Share, 100F) });
            tablePanel2.Size = new Size(454, 26);
            tablePanel2.TabIndex = 7;
            // 
            // buttonOptions
            // 
            buttonOptions.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            buttonOptions.Appearance.Options.UseFont = true;
            tablePanel2.SetColumn(buttonOptions, 0);
            buttonOptions.Dock = DockStyle.Fill;
            buttonOptions.ImageOptions.AllowGlyphSkinning = DefaultBoolean.False;
            buttonOptions.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            buttonOptions.ImageOptions.SvgImage = (SvgImage)resources.GetObject("buttonOptions.ImageOptions.SvgImage");
            buttonOptions.InternalCaptionOffset = new Point(0, 0);
            buttonOptions.InternalImageOffset = new Point(0, 0);
            buttonOptions.Location = new Point(0, 0);
            buttonOptions.Margin = new Padding(0, 0, 5, 0);
            buttonOptions.Name = "buttonOptions";
            tablePanel2.SetRow(buttonOptions, 0);
            buttonOptions.ShowFocusRectangle = DefaultBoolean.True;
            buttonOptions.Size = new Size(26, 26);
            buttonOptions.TabIndex = 6;
            buttonOptions.TabStop = false;
            buttonOptions.ToolTip = "Weitere Einstellungen";
            // 
            // buttonOK
            // 
            buttonOK.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            buttonOK.Appearance.Options.UseFont = true;
            buttonOK.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            buttonOK.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel2.SetColumn(buttonOK, 2);
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Dock = DockStyle.Fill;
            buttonOK.ImageOptions.AllowGlyphSkinning = DefaultBoolean.False;
            buttonOK.InternalCaptionOffset = new Point(0, 0);
            buttonOK.InternalImageOffset = new Point(0, 0);
            buttonOK.Location = new Point(263, 0);
            buttonOK.Margin = new Padding(0, 0, 5, 0);
            buttonOK.Name = "buttonOK";
            tablePanel2.SetRow(buttonOK, 0);
            buttonOK.Size = new Size(93, 26);
            buttonOK.TabIndex = 4;
            buttonOK.Text = "OK";
            buttonOK.WantDrawFocusRectangle = true;
            buttonOK.Click += buttonOK_Click;
            // 
            // buttonCancel
            // 
            buttonCancel.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            buttonCancel.Appearance.Options.UseFont = true;
            buttonCancel.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel2.SetColumn(buttonCancel, 3);
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Dock = DockStyle.Fill;
            buttonCancel.ImageOptions.AllowGlyphSkinning = DefaultBoolean.False;
            buttonCancel.InternalCaptionOffset = new Point(0, 0);
            buttonCancel.InternalImageOffset = new Point(0, 0);
            buttonCancel.Location = new Point(361, 0);
            buttonCancel.Margin = new Padding(0);
            buttonCancel.Name = "buttonCancel";
            tablePanel2.SetRow(buttonCancel, 0);
            buttonCancel.Size = new Size(93, 26);
            buttonCancel.TabIndex = 5;
            buttonCancel.Text = "ABBRECHEN";
            buttonCancel.WantDrawFocusRectangle = true;
            // 
            // advancedArticleSettingsPanel
            // 
            advancedArticleSettingsPanel.Appearance.BackColor = Color.Transparent;
            advancedArticleSettingsPanel.Appearance.Options.UseBackColor = true;
            advancedArticleSettingsPanel.AutoSize = true;
            advancedArticleSettingsPanel.AutoSizeMode = AutoSizeMode.GrowOnly;
            advancedArticleSettingsPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            advancedArticleSettingsPanel.Controls.Add(separator2);
            advancedArticleSettingsPanel.Controls.Add(advancedArticleSettingsControl);
            advancedArticleSettingsPanel.Dock = DockStyle.Bottom;
            advancedArticleSettingsPanel.Location = new Point(0, 414);
            advancedArticleSettingsPanel.Name = "advancedArticleSettingsPanel";
            advancedArticleSettingsPanel.Size = new Size(484, 54);
            advancedArticleSettingsPanel.TabIndex = 15;
            // 
            // separator2
            // 
            separator2.Dock = DockStyle.Top;
            separator2.Location = new Point(0, 0);
            separator2.Margin = new Padding(0);
            separator2.Name = "separator2";
            separator2.Size = new Size(484, 1);
            separator2.TabIndex = 10;
            // 
            // advancedArticleSettingsControl
            // 
            advancedArticleSettingsControl.Appearance.BackColor = Color.FromArgb(250, 250, 250);
            advancedArticleSettingsControl.Appearance.Font = new Font("Segoe UI", 10F);
            advancedArticleSettingsControl.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            advancedArticleSettingsControl.Appearance.Options.UseBackColor = true;
            advancedArticleSettingsControl.Appearance.Options.UseFont = true;
            advancedArticleSettingsControl.Appearance.Options.UseForeColor = true;
            advancedArticleSettingsControl.AutoScrollPositionX = 0;
            advancedArticleSettingsControl.AutoScrollPositionY = 0;
            advancedArticleSettingsControl.AutoSize = true;
            advancedArticleSettingsControl.AutoSizeMode = AutoSizeMode.GrowOnly;
            advancedArticleSettingsControl.Dock = DockStyle.Fill;
            advancedArticleSettingsControl.Location = new Point(0, 0);
            advancedArticleSettingsControl.MaximumSize = new Size(0, 54);
            advancedArticleSettingsControl.Name = "advancedArticleSettingsControl";
            advancedArticleSettingsControl.Padding = new Padding(16);
            advancedArticleSettingsControl.Size = new Size(484, 54);
            advancedArticleSettingsControl.TabIndex = 9;
            // 
            // formTopHorizontalLine
            // 
            formTopHorizontalLine.Dock = DockStyle.Top;
            formTopHorizontalLine.Font = new Font("Segoe UI Semibold", 13F);
            formTopHorizontalLine.Location = new Point(0, 0);
            formTopHorizontalLine.Name = "formTopHorizontalLine";
            formTopHorizontalLine.Size = new Size(484, 1);
            formTopHorizontalLine.TabIndex = 16;
            // 
            // symlinkInfoControl1
            // 
            symlinkInfoControl1.BackColor = Color.White;
            symlinkInfoControl1.DidAdjustHeight = false;
            symlinkInfoControl1.Dock = DockStyle.Top;
            symlinkInfoControl1.Location = new Point(0, 1);
            symlinkInfoControl1.Margin = new Padding(0);
            symlinkInfoControl1.Name = "symlinkInfoControl1";
            symlinkInfoControl1.Size = new Size(484, 33);
            symlinkInfoControl1.TabIndex = 17;
            symlinkInfoControl1.TabStop = false;
            // 
            // GenericHtmlArticleEditForm
            // 
            Appearance.BackColor = Color.White;
            Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new Size(484, 512);
            Controls.Add(webBrowser);
            Controls.Add(symlinkInfoControl1);
            Controls.Add(advancedArticleSettingsPanel);
            Controls.Add(formBottomPanel1);
            Controls.Add(formTopHorizontalLine);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            IconOptions.Icon = (Icon)resources.GetObject("GenericHtmlArticleEditForm.IconOptions.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "GenericHtmlArticleEditForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Artikel bearbeiten";
            FormClosing += GenericHtmlArticleEditForm_FormClosing;
            Load += GenericHtmlArticleEditForm_Load;
            Shown += GenericHtmlArticleEditForm_Shown;
            ((ISupportInitialize)webBrowser).EndInit();
            formBottomPanel1.ResumeLayout(false);
            formBottomPanel1.PerformLayout();
            ((ISupportInitialize)tablePanel2).EndInit();
            tablePanel2.ResumeLayout(false);
            ((ISupportInitialize)advancedArticleSettingsPanel).EndInit();
            advancedArticleSettingsPanel.ResumeLayout(false);
            advancedArticleSettingsPanel.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

    #endregion

    private WebView2 webBrowser;
    private FormBottomPanel formBottomPanel1;
    private MyFormFooterCheckButton buttonOptions;
    private MySimpleButton buttonCancel;
    private MySimpleButton buttonOK;
    private MyPanelControl advancedArticleSettingsPanel;
    private AdvancedArticleSettingsUserControl advancedArticleSettingsControl;
    private LineUserControl separator2;
    private FormTopHorizontalLine formTopHorizontalLine;
    private SymlinkInfoControl symlinkInfoControl1;
    private MyFooterTablePanel tablePanel2;
}
