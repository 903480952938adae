/*
 * Edits a page's search-engine settings: keywords, title, description, folder, file name, file
 * type and sitemap inclusion, all held on the owning PageEditForm's PageToEdit. Initialize must
 * run before the fill methods, because every read and write goes through _owner.
 * FillItemToControls records each initial value and loads the controls; FillControlsToItem writes
 * them back through checkSetMod, which raises _didChangeSomething whenever a value differs.
 * Editing events rebuild the search-result preview from values recalculated on the page.
 * NotifyAfterOKClick uses the change flag to decide whether to ask the main shell to rerun its SEO
 * check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Layout;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomMemoEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.Main.Pages.Counting;
using NorvoFen.LicensingV16;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;
using NorvoFen.RuntimeBusinessLogic.Rendering.Sitemaps;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.Main.Shell.MainWindow;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;
using NorvoFen.Main.Tools;
using Zeta.VoyagerLibrary.Core.Common;

namespace NorvoFen.Main.Pages.Edit;

public partial class PageEditSeoContentControl : DevExpressXtraUserControlBase
{
    #region Fields

    /// <summary>
    /// Set to true again by NotifyNameChanged; cleared once QueryPopUp has refilled the folder
    /// list, so the list is rebuilt at most once per name change.
    /// </summary>
    private bool _needFillFolderNameDropDown = true;

    /// <summary>
    /// Folder names from the project's page manager, loaded on the first popup and kept for the
    /// control's lifetime; a name change does not clear it.
    /// </summary>
    private object[]? _cacheForDistinctFolderNames;

    /// <summary>
    /// Calculated parent folder path, cached like the folder names; it is added after them as the
    /// last list entry when it is non-empty.
    /// </summary>
    private string? _cacheForParentFolderNameHierarchy;

    private string? _initialFileName;

    private PageEditForm _owner;

    /// <summary>
    /// Reset at the start of each FillControlsToItem, so it only reflects the most recent
    /// write-back.
    /// </summary>
    private bool _didChangeSomething = false;

    /// <summary>
    /// The _initial fields hold the page's values as FillItemToControls found them; checkSetMod
    /// compares each new value against them.
    /// </summary>
    private string? _initialDescription;

    private string? _initialSeoKeywords;

    private string? _initialTitle;

    private string? _initialFileType;

    private string? _initialFolderName;

    private bool _initialSitemapFlag;

    #endregion


    #region Construction

    public PageEditSeoContentControl()
    {
        InitializeComponent();

        if (!DesignModeHelper.IsDesignMode)
        {
            // Without the GenerateSitemap license feature, the sitemap checkbox stays hidden for
            // this control's whole lifetime.
            if (false== LicenseManager.Instance.HasFeature(FeatureTypes.GenerateSitemap))
            {
                this.sitemapFlagCheckBox.Visible = false;
            }

            // Skipped in the designer, where the license manager and runtime settings are not
            // used.
            descriptionTextBox.HideScrollbarsIfContentMatches = true;
        }
    }

    #endregion


    #region Methods

    public void Initialize(PageEditForm owner)
    {
        _owner = owner;
    }

    public override void DoUpdateUI(UpdateUIInformation information)
    {
        // Forwards the update only when the information object allows it for this control's update
        // controller.
        if (information.CanDoUpdateUI(base.UuiController))
        {
            base.DoUpdateUI(information);
        }
    }

    public override void InitiallyFillLists()
    {
        base.InitiallyFillLists();

        // False keeps the file-name suggestion from writing the controls to the page first,
        // because the controls are not filled yet.
        fillFileNameList(false);

        fileTypeComboBox.Properties.Items.Clear();
        fileTypeComboBox.Properties.Items.Add(".php");
        fileTypeComboBox.Properties.Items.Add(".html");
        fileTypeComboBox.Properties.Items.Add(".aspx");
        fileTypeComboBox.Properties.Items.Add(".asp");
        fileTypeComboBox.Properties.Items.Add(".jsp");
        fileTypeComboBox.Properties.Items.Add(".phtml");
        fileTypeComboBox.Properties.Items.Add(".shtml");
        fileTypeComboBox.Properties.Items.Add(".pl");

        descriptionCountingLabel.Attach(descriptionTextBox);
        titleCountingLabelControl.Attach(titleComboBox);

        // The attribute is resolved through inheritance. A missing or empty value counts as
        // allowed; any value that converts to false disables the checkbox for this page.
        string? allowString = _owner?.PageToEdit?.GetInheritedAttributeValue("sitemap_allow");
        if (string.IsNullOrEmpty(allowString) || ConvertHelper.ToBoolean(allowString) )
        {
            ProjectSitemapGenerationOption? option = _owner?.PageToEdit?.WebProject?.SettingsGeneral.SitemapGenerationOption;
            // When the project or its settings cannot be reached, option is null and the default
            // branch throws.
            switch (option)
            {
                case ProjectSitemapGenerationOption.Off:
                    this.sitemapFlagCheckBox.Enabled = false;
                    this.sitemapFlagCheckBox.Checked = true;
                    this.sitemapFlagCheckBox.Text = NorvoFen.Main.Properties.Resources.PageEditForm_InitiallyFillLists__Sitemap_generation_is_disabled_;
                    break;
                case ProjectSitemapGenerationOption.On:
                    this.sitemapFlagCheckBox.Enabled = true;
                    this.sitemapFlagCheckBox.Text = NorvoFen.Main.Properties.Resources.PageEditForm_InitiallyFillLists_Do_include_in_sitemap;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
        else
        {
            this.sitemapFlagCheckBox.Enabled = false;
            this.sitemapFlagCheckBox.Checked = true;
            this.sitemapFlagCheckBox.Text = NorvoFen.Main.Properties.Resources.PageEditForm_InitiallyFillLists__Sitemap_generation_is_disabled_for_the_page_;
        }
    }

    public override void FillItemToControls()
    {
        base.FillItemToControls();

        if (_owner != null)
        {
            // Captured before the controls are set, so later edits can be compared with what the
            // page held when the form opened.
            _initialDescription = _owner.PageToEdit?.Description;
            _initialSeoKeywords = _owner.PageToEdit?.SeoKeywords;
            _initialTitle = _owner.PageToEdit?.Title;
            _initialFileName = _owner.PageToEdit?.FileName;
            _initialFileType = _owner.PageToEdit?.FileType;
            _initialFolderName = _owner.PageToEdit?.FolderName;
            _initialSitemapFlag = _owner.PageToEdit?.SitemapFlag ?? false;

            descriptionTextBox.Text = _owner.PageToEdit?.Description ?? string.Empty;
            metaKeywordsTextBox.Text = _owner.PageToEdit?.SeoKeywords ?? string.Empty;
            titleComboBox.Text = _owner.PageToEdit?.Title ?? string.Empty;
            fileNameComboBox2.Text = _owner.PageToEdit?.FileName ?? string.Empty;
            fileTypeComboBox.Text = _owner.PageToEdit?.FileType ?? string.Empty;
            folderNameComboBox.Text = _owner.PageToEdit?.FolderName ?? string.Empty;
            // The checkbox is the inverse of SitemapFlag while generation is On. For example,
            // SitemapFlag false gives Checked true. This also overwrites any Checked value
            // InitiallyFillLists set, and throws when the option is null.
            this.sitemapFlagCheckBox.Checked = _owner?.PageToEdit?.WebProject?.SettingsGeneral.SitemapGenerationOption switch
            {
                ProjectSitemapGenerationOption.Off => false,
                ProjectSitemapGenerationOption.On => !_owner.PageToEdit.SitemapFlag,
                _ => throw new ArgumentOutOfRangeException()
            };
        }
    }

    public override void FillControlsToItem()
    {
        base.FillControlsToItem();

        // Cleared here so that only differences found by this write-back count.
        _didChangeSomething = false;

        if (_owner?.PageToEdit != null)
        {
            _owner.PageToEdit.Description = checkSetMod(_initialDescription, ProducerStringHelper.MakeSingleLine(descriptionTextBox.Text.Trim()));
            _owner.PageToEdit.SeoKeywords = checkSetMod(_initialSeoKeywords, metaKeywordsTextBox.Text.Trim());
            _owner.PageToEdit.Title = checkSetMod(_initialTitle, titleComboBox.Text.Trim());
            _owner.PageToEdit.FileName = checkSetMod(_initialFileName, fileNameComboBox2.Text.Trim());
            _owner.PageToEdit.FileType = checkSetMod(_initialFileType, fileTypeComboBox.Text.Trim());
            _owner.PageToEdit.FolderName = checkSetMod(_initialFolderName, folderNameComboBox.Text.Trim());
            // Reverses the inversion used when filling: with generation On, an unchecked box
            // stores SitemapFlag true; with it Off, false is always stored.
            _owner.PageToEdit.SitemapFlag = checkSetMod(_initialSitemapFlag,
                _owner.PageToEdit.WebProject?.SettingsGeneral.SitemapGenerationOption switch
                {
                    ProjectSitemapGenerationOption.Off => false,
                    ProjectSitemapGenerationOption.On => !this.sitemapFlagCheckBox.Checked,
                    _ => throw new ArgumentOutOfRangeException()
                });
        }
    }

    /// <summary>
    /// Returns nev unchanged in every case except when both are null, and only records whether it
    /// differs from cur. For example, an initial null description with an empty text box counts as
    /// a change, because Trim yields "" and not null.
    /// </summary>
    private T checkSetMod<T>(T? cur, T nev)
    {
        if (cur == null && nev == null)
        {
            return default(T);
        }
        if (cur == null || nev == null)
        {
            _didChangeSomething = true;
            return nev;
        }
        // Both sides are non-null here, so the type's own Equals decides; for strings this is an
        // ordinal, case-sensitive comparison.
        if (!cur.Equals(nev))
        {
            _didChangeSomething = true;
        }
        return nev;
    }

    /// <summary>
    /// Rebuilds the file-name suggestions from the calculated file name plus "index". When fill is
    /// true, the current controls are written to the page first, so the calculation sees unsaved
    /// edits.
    /// </summary>
    private void fillFileNameList(bool fill)
    {
        WebPageValueCalculationController wrapper = new WebPageValueCalculationController(_owner?.PageToEdit?.WebProject);
        WebPageValueCalculationInformation info = collectInfo(fill);

        // Clearing Items can change the editor's text, so the typed value is saved and put back
        // afterwards.
        string fileName = fileNameComboBox2.Text.Trim();
        fileNameComboBox2.Properties.Items.Clear();

        fileNameComboBox2.Properties.Items.Add(wrapper.CalculateFileName(info));
        fileNameComboBox2.Properties.Items.Add("index");

        fileNameComboBox2.Text = fileName;
    }

    #endregion


    #region Events

    private void folderNameComboBox_SelectedIndexChanged(object? sender, EventArgs e)
    {
        checkDoFillSearchEngineResultItemPreview();
    }

    private void folderNameComboBox_TextUpdate(object? sender, EventArgs e)
    {
        checkDoFillSearchEngineResultItemPreview();
    }

    private void fileTypeComboBox_SelectedIndexChanged(object? sender, EventArgs e)
    {
        checkDoFillSearchEngineResultItemPreview();
    }

    private void fileTypeComboBox_TextUpdate(object? sender, EventArgs e)
    {
        checkDoFillSearchEngineResultItemPreview();
    }

    private void checkDoFillSearchEngineResultItemPreview()
    {
        // Skips updates while the owner is loading controls, so every Text assignment in
        // FillItemToControls does not rebuild the preview; NotifyLoad builds it once afterwards.
        if (_owner is { DuringFillItemToControls: false } && DesignModeHelper.IsDesignMode==false)
        {
            fillSearchEngineResultItemPreview();

            PerformUpdateUI(null);
        }
    }

    private void folderNameComboBox_QueryPopUp(object? sender, System.ComponentModel.CancelEventArgs e)
    {
        if (!DesignModeHelper.IsDesignMode)
        {
            // Refills the list only when a name change has marked it stale, not on every popup.
            if (_owner is { DuringFillItemToControls: false } && this._needFillFolderNameDropDown)
            {
                WebPageValueCalculationController wrapper = new WebPageValueCalculationController(_owner.PageToEdit?.WebProject);
                // Passing true writes the current control values to the page, so the parent
                // hierarchy is calculated from unsaved edits.
                WebPageValueCalculationInformation info = collectInfo(true);

                this._needFillFolderNameDropDown = false;

                this.folderNameComboBox.Properties.Items.Clear();

                _cacheForDistinctFolderNames ??= _owner.PageToEdit.WebProject.PageManager
                    .GetDistinctEnteredFolderNames().Cast<object?>().ToArray();
                if (_cacheForDistinctFolderNames.Length > 0)
                {
                    this.folderNameComboBox.Properties.Items.AddRange(_cacheForDistinctFolderNames);
                }

                _cacheForParentFolderNameHierarchy ??= wrapper.CalculateParentFolderHierarchy(info);
                if (!string.IsNullOrEmpty(_cacheForParentFolderNameHierarchy))
                {
                    this.folderNameComboBox.Properties.Items.Add(_cacheForParentFolderNameHierarchy);
                }
            }
        }
    }

    public void NotifyLoad()
    {
        this.fillSearchEngineResultItemPreview();
    }

    private void titleComboBox_TextChanged(object? sender, EventArgs e)
    {
        checkDoFillSearchEngineResultItemPreview();
    }

    private void descriptionTextBox_TextChanged(object? sender, EventArgs e)
    {
        checkDoFillSearchEngineResultItemPreview();
    }

    internal void fillSearchEngineResultItemPreview()
    {
        // collectInfo(true) runs the owner's full FillControlsToItem, which also resets and
        // recomputes _didChangeSomething on every preview refresh.
        WebPageValueCalculationController wrapper = new WebPageValueCalculationController(_owner?.PageToEdit.WebProject);
        WebPageValueCalculationInformation info = collectInfo(true);

        this.searchEngineResultItemPreviewControl.Fill(
            wrapper.CalculateNameOrTitle(info),
            wrapper.CalculateRelativeUrl(info),
            this.descriptionTextBox.Text.Trim());
    }

    private void fileNameComboBox2_TextChanged(object? sender, EventArgs e)
    {
        if (_owner is { DuringFillItemToControls: false } && DesignModeHelper.IsDesignMode == false)
        {
            if (_owner.PageToEdit != null)
            {
                // The page's ObjectID is recalculated from the current controls whenever the file
                // name text changes outside of loading.
                _owner.PageToEdit.ObjectID = new WebPageValueCalculationController(_owner?.PageToEdit?.WebProject).CalculateObjectID(collectInfo(true));
            }

            checkDoFillSearchEngineResultItemPreview();
        }
    }

    private WebPageValueCalculationInformation collectInfo(bool fill)
    {
        if (fill)
        {
            // Writes every control value to the page through the owner, so the calculations below
            // work on what the user currently sees.
            _owner?.DoFillControlsToItem();
        }

        WebPageValueCalculationInformation info = new WebPageValueCalculationInformation
        {
            CalculationContext = WebPageValueCalculationContext.PageProperty,
            ElementToEdit = _owner?.PageToEdit,
        };
        return info;
    }

    public void NotifyNameChanged(string name)
    {
        // Marks the folder list as stale; the two caches stay as they are and are only added to
        // the list again.
        _needFillFolderNameDropDown = true;

        // The new name becomes the only title suggestion, and the user's current title text is put
        // back after the items are cleared.
        string s = titleComboBox.Text;
        titleComboBox.Properties.Items.Clear();
        titleComboBox.Properties.Items.Add(name);
        titleComboBox.Text = s;

        fillFileNameList(true);

        fillSearchEngineResultItemPreview();
    }

    public bool NotifyAfterOKClick()
    {
        // Applies only when the page started as "index" (case-insensitive) and the file name box
        // now holds another name.
        if (_initialFileName.EqualsNoCase("index") &&
            false == fileNameComboBox2.Text.Trim().EqualsNoCase("index"))
        {
            var dlgRes = MainHost.Instance?.MessageBoxShow(new MyMessageBoxInformation
            {
                Owner = this,
                Text = "Sie benötigen eine Index-Seite, damit Ihre Website korrekt aufrufbar ist.\r\n\r\nSollen wir das für Sie korrigieren?",
                Caption = RuntimeBaseConfiguration.ApplicationTitle,
                Buttons = MessageBoxButtons.YesNo,
                Icon = MessageBoxIcon.Question,
                DefaultButton = MessageBoxDefaultButton.Button1
            }.SetButtonText(DialogResult.Yes, "Dateiname wieder auf \"index\" setzen").SetButtonText(DialogResult.No, "Dateiname beibehalten"));
            if (dlgRes == DialogResult.Yes)
            {
                if (_owner?.PageToEdit != null)
                {
                    // Restores the page's FileName directly; the combo box text keeps the user's
                    // entry.
                    _owner.PageToEdit.FileName = _initialFileName;
                }
            }
        }

        // Returns true only when the last write-back changed a value; in that case the SEO check
        // is rerun in the main window without blocking this dialog.
        if (_didChangeSomething)
        {
            Form? form = MainHost.Instance?.ApplicationContext?.MainForm;
            MainShellForm? mf = form as MainShellForm;
            if (mf != null)
            {
                FormHelper.InvokeNonBlockingOnUiThread(mf, () =>
                {
                    _ = mf.PostMessageToInnerIFrame("rerunSeoCheck", new { context = "PageProperties" });
                });
            }
            return true;
        }
        return false;
    }

    #endregion

    #region Dispose

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (components != null)
            {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    #endregion
}
