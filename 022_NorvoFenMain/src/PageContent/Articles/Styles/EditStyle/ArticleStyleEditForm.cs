/*
 * A dialog for editing an article style that works on a cloned copy and splits the editing across
 * four content controls: widget, dialog, advanced and more. Initialize takes the style and hands
 * this form to each control. Load restores the saved window state, fills the lists, then pushes
 * the item into the controls. OK writes the controls back into the copy and stores it, and only on
 * success copies the result into the original. When a content control raises NeedUpdateUI, the
 * whole form refreshes through DoUpdateUI.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

using System.Threading.Tasks;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using Zeta.VoyagerLibrary.Core;
using Zeta.VoyagerLibrary.Core.WinForms.Persistance;

using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomGroup;
using NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.ArrowImage;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using System.IO;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using ZetaShortPaths;
using NorvoFen.Main.Tools;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.Properties;

#endregion


namespace NorvoFen.Main.PageContent.Articles.Styles.EditStyle;

public class ArticleStyleEditForm : DevExpressXtraFormBase
{
    public ArticleStyleEditForm()
    {
        InitializeComponent();

        // The handlers are attached only at runtime. moreControl gets no such hook, so its changes
        // do not trigger a form refresh.
        if (!DesignModeHelper.IsDesignMode)
        {
            widgetContent.NeedUpdateUI += (a, b) => { PerformUpdateUI(); };
            dialogContent.NeedUpdateUI += (a, b) => { PerformUpdateUI(); };
            advancedContent.NeedUpdateUI += (a, b) => { PerformUpdateUI(); };
        }
    }

    internal OpenFor _openFor { get; set; }
    internal WebArticleStyle? _styleWorkingCopy { get; set; }

    public void Initialize(WebArticleStyle style, OpenFor openFor)
    {
        OriginalStyle = style;
        // Edits go to a clone, so the caller's style stays untouched until a successful store. A
        // null style leaves the working copy null.
        _styleWorkingCopy = style?.Clone();
        _openFor = openFor;

        // Only new styles get the minimum app version and the current build version; existing
        // styles keep their values.
        if (openFor == OpenFor.New && _styleWorkingCopy != null)
        {
            _styleWorkingCopy.MinAppVersion =
                Upgrading.ClientLibrary.Helper.VersionNumbers.WarnIfWidgetsOlderThanVersion;
            _styleWorkingCopy.Version = ProducerAssemblyInformation.ApplicationBuildVersion;
        }

        widgetContent.Initialize(this);
        dialogContent.Initialize(this);
        advancedContent.Initialize(this);
        moreControl.Initialize(this);
    }

    public override void DoUpdateUI(UpdateUIInformation? information)
    {
        // Refreshes are skipped whenever the UuiController reports that updating is not currently
        // allowed.
        if (!information.CanDoUpdateUI(UuiController))
            return;

        base.DoUpdateUI(information);

        widgetContent.PerformUpdateUI();
        dialogContent.PerformUpdateUI();
        advancedContent.PerformUpdateUI();

        // Only the widget control decides whether OK is enabled. While OmitUpdate is set, the
        // button keeps its previous state.
        if (!widgetContent.OmitUpdate)
            buttonOK.Enabled = widgetContent.CanOK();
    }

    /// <summary>
    /// The base runs first, then the content controls in the same fixed order used by the fill
    /// methods below.
    /// </summary>
    protected override async Task InitiallyFillLists()
    {
        await base.InitiallyFillLists();
        widgetContent.InitiallyFillLists();
        dialogContent.InitiallyFillLists();
        advancedContent.InitiallyFillLists();
        moreControl.InitiallyFillLists();
    }

    protected override async Task FillItemToControls()
    {
        await base.FillItemToControls();
        widgetContent.FillItemToControls();
        dialogContent.FillItemToControls();
        advancedContent.FillItemToControls();
        moreControl.FillItemToControls();
    }

    protected override async Task FillControlsToItem()
    {
        await base.FillControlsToItem();
        widgetContent.FillControlsToItem();
        dialogContent.FillControlsToItem();
        advancedContent.FillControlsToItem();
        moreControl.FillControlsToItem();
    }

    /// <summary>
    /// Returns null when the user cancels. The last folder is remembered separately per size flag,
    /// with keys ending in ".True" or ".False".
    /// </summary>
    internal static FileInfo? BrowseForImageFile(IWin32Window owner, bool small = false, bool allowSvg = false)
    {
        using var dlg = new OpenFileDialog();
        dlg.Filter = Resources.Str_UIPageItems_ImageFiles +
                     "|*.bmp;*.jpg;*.jpeg;*.jpe;*.png;*.gif";

        // SVG is added to the same pattern list, so it shares the single image filter entry.
        if (allowSvg)
            dlg.Filter += ";*.svg";

        dlg.FilterIndex = 0;

        // Falls back to My Pictures until a folder has been saved.
        dlg.InitialDirectory = (string)PersistanceHelper.RestoreValue(
            "PageItemStyleEditForm.InitialDirectory." + small,
            Environment.GetFolderPath(Environment.SpecialFolder.MyPictures));

        if (dlg.ShowDialog(owner) == DialogResult.OK)
        {
            PersistanceHelper.SaveValue(
                "PageItemStyleEditForm.InitialDirectory." + small,
                ZspPathHelper.GetDirectoryPathNameFromFilePath(dlg.FileName));

            return new FileInfo(dlg.FileName);
        }

        return null;
    }

    /// <summary>
    /// Lists are filled before the item so the controls have their choices ready. The selector is
    /// bound only after the tabs are populated. Because the handler is async void, exceptions are
    /// reported here instead of escaping.
    /// </summary>
    private async void PageItemStyleEditForm_Load(object sender, EventArgs e)
    {
        try
        {
            if (!DesignModeHelper.IsDesignMode)
            {
                WinFormsPersistanceHelper.RestoreState(MainHost.Instance.ApplicationLifetimeStorage, this);

                CenterToParent();

                await InitiallyFillLists();
                await FillItemToControls();

                pageConfigurationTabPageSelectorControl.EffectiveListBox?.BindToTabControl(tabControl);

                advancedContent.NotifyPostLoad();

                PerformUpdateUI();
            }
        }
        catch (Exception ex)
        {
            MainHost.Instance.NotifyAboutException(ex);
        }
    }

    private void PageItemStyleEditForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        var storage = MainHost.Instance.ApplicationLifetimeStorage;

        // Window state is saved only when the lifetime storage exists.
        if (storage != null)
            WinFormsPersistanceHelper.SaveState(storage, this);
    }

    /// <summary>
    /// The button's DialogResult is held back as None so the form stays open while values are
    /// validated and stored.
    /// </summary>
    private async void buttonOK_Click(object sender, EventArgs e)
    {
        try
        {
            var retVal = DialogResult;

            DialogResult = DialogResult.None;

            try
            {
                await FillControlsToItem();
                // The result is restored only after every control has written its values into the
                // copy.
                DialogResult = retVal;
            }
            catch (ValidationException)
            {
                // On a validation error the form stays open, and the outer catch reports the
                // error.
                DialogResult = DialogResult.None;
                throw;
            }

            // If storing fails, the form stays open and the original is not changed.
            if (!ArticleStyleStorer.Store(_styleWorkingCopy, _openFor, out var location))
            {
                DialogResult = DialogResult.None;
                return;
            }

            // The original is updated in place, so callers holding a reference see the saved
            // values.
            OriginalStyle?.CopyFrom(_styleWorkingCopy);

            StoreLocation = location;
        }
        catch (Exception ex)
        {
            MainHost.Instance.NotifyAboutException(ex);
        }
    }

    /// <summary>
    /// Set only after a successful store on OK.
    /// </summary>
    public FolderScope? StoreLocation { get; private set; }
    public WebArticleStyle? OriginalStyle { get; private set; }


    /// <summary>
    /// Only the dialog control is told that the form is closing.
    /// </summary>
    private void PageItemStyleEditForm_FormClosed(object sender, FormClosedEventArgs e)
    {
        dialogContent.NotifyClosing();
    }

    #region designer stuff

    private IContainer? components;
    private MySimpleButton buttonOK;
    private MySimpleButton buttonCancel;
    private MyHelperXtraTabControl tabControl;
    private MyHelperXtraTabPage xtraTabPage1;
    private MyHelperXtraTabPage advancedTabPage;
    private FormBottomPanel formBottomPanel1;
    private MyArrowImageListBoxWithPaddingControl pageConfigurationTabPageSelectorControl;
    private MyGroupControlForArrowDialogs groupControl2;
    private MyGroupControlForArrowDialogs myGroupControl2;
    private MyHelperXtraTabPage advanced2TabPage;
    private MyGroupControlForArrowDialogs myGroupControl3;
    private FormTopHorizontalLine formTopHorizontalLine;
    private ArticleStyleEditWidgetContentControl widgetContent;
    private ArticleStyleEditDialogContentControl dialogContent;
    private ArticleStyleEditAdvancedContentControl advancedContent;
    private MyFooterTablePanel tablePanel1;
    private MyHelperXtraTabPage myHelperXtraTabPage1;
    private MyGroupControlForArrowDialogs myGroupControlForArrowDialogs1;
    private ArticleStyleEditMoreContentControl moreControl;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
            components.Dispose();

        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout: four tab pages each hold a group with one content control, and the left
    /// list box switches between them. OK and Cancel sit in a footer table and double as the Enter
    /// and Esc buttons.
    /// </summary>
    private void InitializeComponent()
    {
        tabControl = new MyHelperXtraTabControl();
        xtraTabPage1 = new MyHelperXtraTabPage();
        groupControl2 = new MyGroupControlForArrowDialogs();
        widgetContent = new ArticleStyleEditWidgetContentControl();
        advancedTabPage = new MyHelperXtraTabPage();
        myGroupControl2 = new MyGroupControlForArrowDialogs();
        dialogContent = new ArticleStyleEditDialogContentControl();
        advanced2TabPage = new MyHelperXtraTabPage();
        myGroupControl3 = new MyGroupControlForArrowDialogs();
        advancedContent = new ArticleStyleEditAdvancedContentControl();
        pageConfigurationTabPageSelectorControl = new MyArrowImageListBoxWithPaddingControl();
        buttonOK = new MySimpleButton();
        buttonCancel = new MySimpleButton();
        formBottomPanel1 = new FormBottomPanel();
        tablePanel1 = new MyFooterTablePanel();
        formTopHorizontalLine = new FormTopHorizontalLine();
        myHelperXtraTabPage1 = new MyHelperXtraTabPage();
        myGroupControlForArrowDialogs1 = new MyGroupControlForArrowDialogs();
        moreControl = new ArticleStyleEditMoreContentControl();
        ((ISupportInitialize)tabControl).BeginInit();
        tabControl.SuspendLayout();
        xtraTabPage1.SuspendLayout();
        ((ISupportInitialize)groupControl2).BeginInit();
        groupControl2.SuspendLayout();
        advancedTabPage.SuspendLayout();
        ((ISupportInitialize)myGroupControl2).BeginInit();
        myGroupControl2.SuspendLayout();
        advanced2TabPage.SuspendLayout();
        ((ISupportInitialize)myGroupControl3).BeginInit();
        myGroupControl3.SuspendLayout();
        ((ISupportInitialize)pageConfigurationTabPageSelectorControl).BeginInit();
        formBottomPanel1.SuspendLayout();
        ((ISupportInitialize)tablePanel1).BeginInit();
        tablePanel1.SuspendLayout();
        myHelperXtraTabPage1.SuspendLayout();
        ((ISupportInitialize)myGroupControlForArrowDialogs1).BeginInit();
        myGroupControlForArrowDialogs1.SuspendLayout();
        SuspendLayout();
        // 
        // tabControl
        // 
        tabControl.Dock = DockStyle.Fill;
        tabControl.Location = new Point(139, 1);
        tabControl.Name = "tabControl";
        tabControl.SelectedTabPage = xtraTabPage1;
        tabControl.Size = new Size(545, 616);
        tabControl.TabIndex = 0;
        tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[]
            { xtraTabPage1, advancedTabPage, advanced2TabPage, myHelperXtraTabPage1 });
        // 
        // xtraTabPage1
        // 
        xtraTabPage1.Appearance.PageClient.BackColor = Color.FromArgb(235, 236, 239);
        xtraTabPage1.Appearance.PageClient.Options.UseBackColor = true;
        xtraTabPage1.Controls.Add(groupControl2);
        xtraTabPage1.Margin = new Padding(0);
        xtraTabPage1.Name = "xtraTabPage1";
        xtraTabPage1.Size = new Size(543, 602);
        // 
        // groupControl2
        // 
        groupControl2.Controls.Add(widgetContent);
        groupControl2.Dock = DockStyle.Fill;
        groupControl2.Location = new Point(0, 0);
        groupControl2.Name = "groupControl2";
        groupControl2.Size = new Size(543, 602);
        groupControl2.TabIndex = 3;
        groupControl2.Text = "Widget";
        // 
        // widgetContent
        // 
        widgetContent.Appearance.BackColor = Color.Transparent;
        widgetContent.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        widgetContent.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
        widgetContent.Appearance.Options.UseBackColor = true;
        widgetContent.Appearance.Options.UseFont = true;
        widgetContent.Appearance.Options.UseForeColor = true;
        widgetContent.AutoScrollPositionX = 0;
        widgetContent.AutoScrollPositionY = 0;
        widgetContent.Dock = DockStyle.Fill;
        widgetContent.Location = new Point(40, 40);
        widgetContent.Name = "widgetContent";
        widgetContent.Size = new Size(462, 521);
        widgetContent.TabIndex = 8;
        // 
        // advancedTabPage
        // 
        advancedTabPage.Appearance.PageClient.BackColor = Color.FromArgb(235, 236, 239);
        advancedTabPage.Appearance.PageClient.Options.UseBackColor = true;
        advancedTabPage.Controls.Add(myGroupControl2);
        advancedTabPage.Margin = new Padding(0);
        advancedTabPage.Name = "advancedTabPage";
        advancedTabPage.Size = new Size(543, 602);
        // 
        // myGroupControl2
        // 
        myGroupControl2.Controls.Add(dialogContent);
        myGroupControl2.Dock = DockStyle.Fill;
        myGroupControl2.Location = new Point(0, 0);
        myGroupControl2.Name = "myGroupControl2";
        myGroupControl2.Size = new Size(543, 602);
        myGroupControl2.TabIndex = 3;
        myGroupControl2.Text = "Dialog";
        // 
        // dialogContent
        // 
        dialogContent.Appearance.BackColor = Color.Transparent;
        dialogContent.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        dialogContent.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
        dialogContent.Appearance.Options.UseBackColor = true;
        dialogContent.Appearance.Options.UseFont = true;
        dialogContent.Appearance.Options.UseForeColor = true;
        dialogContent.AutoScrollPositionX = 0;
        dialogContent.AutoScrollPositionY = 0;
        dialogContent.Dock = DockStyle.Fill;
        dialogContent.Location = new Point(40, 40);
        dialogContent.Name = "dialogContent";
        dialogContent.Size = new Size(462, 521);
        dialogContent.TabIndex = 9;
        // 
        // advanced2TabPage
        // 
        advanced2TabPage.Appearance.PageClient.BackColor = Color.FromArgb(235, 236, 239);
        advanced2TabPage.Appearance.PageClient.Options.UseBackColor = true;
        advanced2TabPage.Controls.Add(myGroupControl3);
        advanced2TabPage.Margin = new Padding(0);
        advanced2TabPage.Name = "advanced2TabPage";
        advanced2TabPage.Size = new Size(543, 602);
        // 
        // myGroupControl3
        // 
        myGroupControl3.Controls.Add(advancedContent);
        myGroupControl3.Dock = DockStyle.Fill;
        myGroupControl3.Location = new Point(0, 0);
        myGroupControl3.Name = "myGroupControl3";
        myGroupControl3.Size = new Size(543, 602);
        myGroupControl3.TabIndex = 4;
        myGroupControl3.Text = "Erweitert";
        // 
        // advancedContent
        // 
        advancedContent.Appearance.BackColor = Color.Transparent;
        advancedContent.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        advancedContent.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
        advancedContent.Appearance.Options.UseBackColor = true;
        advancedContent.Appearance.Options.UseFont = true;
        advancedContent.Appearance.Options.UseForeColor = true;
        advancedContent.AutoScrollPositionX = 0;
        advancedContent.AutoScrollPositionY = 0;
        advancedContent.Dock = DockStyle.Fill;
        advancedContent.Location = new Point(40, 40);
        advancedContent.Name = "advancedContent";
        advancedContent.Size = new Size(462, 521);
        advancedContent.TabIndex = 17;
        // 
        // pageConfigurationTabPageSelectorControl
        // 
        pageConfigurationTabPageSelectorControl.Dock = DockStyle.Left;
        pageConfigurationTabPageSelectorControl.Location = new Point(0, 1);
        pageConfigurationTabPageSelectorControl.Margin = new Padding(3, 3, 3, 9);
        pageConfigurationTabPageSelectorControl.Name = "pageConfigurationTabPageSelectorControl";
        pageConfigurationTabPageSelectorControl.Size = new Size(139, 616);
        pageConfigurationTabPageSelectorControl.TabIndex = 2;
        // 
        // buttonOK
        // 
        buttonOK.Appearance.Font =
            new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
        buttonOK.Appearance.Options.UseFont = true;
        buttonOK.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        buttonOK.AppearanceDisabled.Options.UseForeColor = true;
        tablePanel1.SetColumn(buttonOK, 1);
        buttonOK.DialogResult = DialogResult.OK;
        buttonOK.Dock = DockStyle.Fill;
        buttonOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
        buttonOK.InternalCaptionOffset = new Point(0, 0);
        buttonOK.InternalImageOffset = new Point(0, 0);
        buttonOK.Location = new Point(463, 0);
        buttonOK.Margin = new Padding(0, 0, 5, 0);
        buttonOK.Name = "buttonOK";
        tablePanel1.SetRow(buttonOK, 0);
        buttonOK.Size = new Size(93, 26);
        buttonOK.TabIndex = 0;
        buttonOK.Text = "OK";
        buttonOK.WantDrawFocusRectangle = true;
        buttonOK.Click += buttonOK_Click;
        // 
        // buttonCancel
        // 
        buttonCancel.Appearance.Font =
            new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
        buttonCancel.Appearance.Options.UseFont = true;
        buttonCancel.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
        tablePanel1.SetColumn(buttonCancel, 2);
        buttonCancel.DialogResult = DialogResult.Cancel;
        buttonCancel.Dock = DockStyle.Fill;
        buttonCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
        buttonCancel.InternalCaptionOffset = new Point(0, 0);
        buttonCancel.InternalImageOffset = new Point(0, 0);
        buttonCancel.Location = new Point(561, 0);
        buttonCancel.Margin = new Padding(0);
        buttonCancel.Name = "buttonCancel";
        tablePanel1.SetRow(buttonCancel, 0);
        buttonCancel.Size = new Size(93, 26);
        buttonCancel.TabIndex = 1;
        buttonCancel.Text = "ABBRECHEN";
        buttonCancel.WantDrawFocusRectangle = true;
        // 
        // formBottomPanel1
        // 
        formBottomPanel1.Controls.Add(tablePanel1);
        formBottomPanel1.Dock = DockStyle.Bottom;
        formBottomPanel1.Font = new Font("Segoe UI", 13F, FontStyle.Regular, GraphicsUnit.Point);
        formBottomPanel1.Location = new Point(0, 617);
        formBottomPanel1.Name = "formBottomPanel1";
        formBottomPanel1.Size = new Size(684, 44);
        formBottomPanel1.TabIndex = 1;
        // 
        // tablePanel1
        // 
        tablePanel1.Appearance.BackColor = Color.Transparent;
        tablePanel1.Appearance.Options.UseBackColor = true;
        tablePanel1.AutoSize = false;
        tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[]
            {
                new DevExpress.Utils.Layout.TablePanelColumn(
                    DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute,
                    98F),
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F)
            });
        tablePanel1.Controls.Add(buttonOK);
        tablePanel1.Controls.Add(buttonCancel);
        tablePanel1.Dock = DockStyle.Fill;
        tablePanel1.Location = new Point(15, 9);
        tablePanel1.Name = "tablePanel1";
        tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[]
        {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)
        });
        tablePanel1.Size = new Size(654, 26);
        tablePanel1.TabIndex = 0;
        // 
        // formTopHorizontalLine
        // 
        formTopHorizontalLine.Dock = DockStyle.Top;
        formTopHorizontalLine.Font = new Font("Segoe UI Semibold", 13F, FontStyle.Regular, GraphicsUnit.Point);
        formTopHorizontalLine.Location = new Point(0, 0);
        formTopHorizontalLine.Name = "formTopHorizontalLine";
        formTopHorizontalLine.Size = new Size(684, 1);
        formTopHorizontalLine.TabIndex = 7;
        // 
        // myHelperXtraTabPage1
        // 
        myHelperXtraTabPage1.Controls.Add(myGroupControlForArrowDialogs1);
        myHelperXtraTabPage1.Name = "myHelperXtraTabPage1";
        myHelperXtraTabPage1.Size = new Size(543, 602);
        // 
        // myGroupControlForArrowDialogs1
        // 
        myGroupControlForArrowDialogs1.Controls.Add(moreControl);
        myGroupControlForArrowDialogs1.Dock = DockStyle.Fill;
        myGroupControlForArrowDialogs1.Location = new Point(0, 0);
        myGroupControlForArrowDialogs1.Name = "myGroupControlForArrowDialogs1";
        myGroupControlForArrowDialogs1.Size = new Size(543, 602);
        myGroupControlForArrowDialogs1.TabIndex = 5;
        myGroupControlForArrowDialogs1.Text = "Mehr";
        // 
        // moreControl
        // 
        moreControl.Appearance.BackColor = Color.Transparent;
        moreControl.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        moreControl.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
        moreControl.Appearance.Options.UseBackColor = true;
        moreControl.Appearance.Options.UseFont = true;
        moreControl.Appearance.Options.UseForeColor = true;
        moreControl.AutoScrollPositionX = 0;
        moreControl.AutoScrollPositionY = 0;
        moreControl.Dock = DockStyle.Fill;
        moreControl.Location = new Point(40, 40);
        moreControl.Name = "moreControl";
        moreControl.Size = new Size(462, 521);
        moreControl.TabIndex = 18;
        // 
        // ArticleStyleEditForm
        // 
        AcceptButton = buttonOK;
        Appearance.BackColor = Color.FromArgb(250, 250, 250);
        Appearance.ForeColor = Color.FromArgb(54, 59, 67);
        Appearance.Options.UseBackColor = true;
        Appearance.Options.UseFont = true;
        Appearance.Options.UseForeColor = true;
        AutoScaleDimensions = new SizeF(7F, 17F);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = buttonCancel;
        ClientSize = new Size(684, 661);
        Controls.Add(tabControl);
        Controls.Add(pageConfigurationTabPageSelectorControl);
        Controls.Add(formBottomPanel1);
        Controls.Add(formTopHorizontalLine);
        MaximizeBox = false;
        MinimizeBox = false;
        MinimumSize = new Size(686, 693);
        Name = "ArticleStyleEditForm";
        ShowIcon = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "Widget";
        FormClosing += PageItemStyleEditForm_FormClosing;
        FormClosed += PageItemStyleEditForm_FormClosed;
        Load += PageItemStyleEditForm_Load;
        ((ISupportInitialize)tabControl).EndInit();
        tabControl.ResumeLayout(false);
        xtraTabPage1.ResumeLayout(false);
        ((ISupportInitialize)groupControl2).EndInit();
        groupControl2.ResumeLayout(false);
        advancedTabPage.ResumeLayout(false);
        ((ISupportInitialize)myGroupControl2).EndInit();
        myGroupControl2.ResumeLayout(false);
        advanced2TabPage.ResumeLayout(false);
        ((ISupportInitialize)myGroupControl3).EndInit();
        myGroupControl3.ResumeLayout(false);
        ((ISupportInitialize)pageConfigurationTabPageSelectorControl).EndInit();
        formBottomPanel1.ResumeLayout(false);
        formBottomPanel1.PerformLayout();
        ((ISupportInitialize)tablePanel1).EndInit();
        tablePanel1.ResumeLayout(false);
        myHelperXtraTabPage1.ResumeLayout(false);
        ((ISupportInitialize)myGroupControlForArrowDialogs1).EndInit();
        myGroupControlForArrowDialogs1.ResumeLayout(false);
        ResumeLayout(false);
    }

    #endregion
}
