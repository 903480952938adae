using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButtonEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.LicensingV17;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Properties;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Categories;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping.ExportImport;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using Zeta.VoyagerLibrary.Core.Tools.Text;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using ZetaShortPaths;

namespace NorvoFen.Main.PageContent.Articles.Grouping;

/// <summary>
/// Last page of the article-group export wizard: the name of the group, where it is saved
/// (folder scope), its root and child category and an optional preview picture.
/// </summary>
public class ExportArticleGroupSaveWizardContentControl : DevExpressXtraUserControlBase
{
    private const string InitialDirectoryStorageKey = "PageItemStyleEditForm.InitialDirectory.False";

    private WebPage? _page;

    private readonly MyLabelControl nameLabel = new();
    private readonly MyTextEdit nameTextEdit = new();
    private readonly MyLabelControl scopeLabel = new();
    private readonly MyComboBoxEdit scopeComboBox = new();
    private readonly MyLabelControl rootCategoryLabel = new();
    private readonly MyComboBoxEdit rootCategoryComboBox = new();
    private readonly MyLabelControl childCategoryLabel = new();
    private readonly MyComboBoxEdit childCategoryComboBox = new();
    private readonly MyLabelControl previewImageLabel = new();
    private readonly MyButtonEdit previewImageButtonEdit = new();

    public ExportArticleGroupSaveWizardContentControl()
    {
        InitializeComponent();
    }

    public void Initialize(WebPage page)
    {
        _page = page;
    }

    private static WebProject webProject => MainHost.Instance.Project;

    public bool CanNext()
    {
        return !string.IsNullOrWhiteSpace(nameTextEdit.Text) &&
               scopeComboBox.SelectedItem is ScopeWrapper &&
               rootCategoryComboBox.SelectedItem is RootCategoryWrapper &&
               childCategoryComboBox.SelectedItem is ChildCategoryWrapper;
    }

    public override void InitiallyFillLists()
    {
        base.InitiallyFillLists();
        fillScopes();
        fillRootCategories();
    }

    /// <summary>Called each time the page is shown: the name box gets the focus.</summary>
    public void NotifySelectedPageChanged()
    {
        nameTextEdit.Focus();
        PerformUpdateUI(null);
    }

    public void FillInfos(ArticleGroupExportInformation infos)
    {
        infos.Name = nameTextEdit.Text.Trim();
        infos.Scope = (scopeComboBox.SelectedItem as ScopeWrapper)?.Scope ?? FolderScope.Project;
        infos.RootCategoryInternalName = (rootCategoryComboBox.SelectedItem as RootCategoryWrapper)?.Category.InternalName;
        infos.ChildCategoryInternalName = (childCategoryComboBox.SelectedItem as ChildCategoryWrapper)?.Category.InternalName;
        infos.PreviewImageFilePath = string.IsNullOrWhiteSpace(previewImageButtonEdit.Text) ? null : new FileInfo(previewImageButtonEdit.Text);
    }

    private void fillScopes()
    {
        scopeComboBox.Properties.Items.Clear();
        // Global comes first, so manufacturer installations default to it; all others to the project.
        if (LicenseManager.Instance.IsManufacturerInstallation)
        {
            scopeComboBox.Properties.Items.Add(new ScopeWrapper(FolderScope.Global, FolderScope.Global.GetEnumDescription(true) ?? "Global"));
        }

        scopeComboBox.Properties.Items.Add(new ScopeWrapper(FolderScope.Project, FolderScope.Project.GetEnumDescription(true) ?? "Projekt"));
        scopeComboBox.Properties.Items.Add(new ScopeWrapper(FolderScope.User, FolderScope.User.GetEnumDescription(true) ?? "Benutzer"));
        scopeComboBox.SelectedIndex = 0;
    }

    private void fillRootCategories()
    {
        rootCategoryComboBox.Properties.Items.Clear();
        var categories = webProject.StyleManager.GetCategories().ToList();
        foreach (var category in categories)
        {
            rootCategoryComboBox.Properties.Items.Add(new RootCategoryWrapper(category));
        }

        // The root category flagged as the export default is preferred, else the first one.
        var preferred = categories.FirstOrDefault(c => c.IsDefaultForExport) ?? categories.FirstOrDefault();
        rootCategoryComboBox.SelectedIndex = preferred == null ? -1 : categories.IndexOf(preferred);
        fillChildCategories();
    }

    private void fillChildCategories()
    {
        childCategoryComboBox.Properties.Items.Clear();
        var children = (rootCategoryComboBox.SelectedItem as RootCategoryWrapper)?.Category.ChildCategories.ToList() ??
                       new List<WebStyleChildCategory>();
        foreach (var category in children)
        {
            childCategoryComboBox.Properties.Items.Add(new ChildCategoryWrapper(category));
        }

        var preferred = children.FirstOrDefault(c => c.IsDefaultChildCategory) ?? children.FirstOrDefault();
        childCategoryComboBox.SelectedIndex = preferred == null ? -1 : children.IndexOf(preferred);
    }

    private void browsePreviewImage()
    {
        using var dialog = new OpenFileDialog();
        dialog.Filter = Resources.Str_UIPageItems_ImageFiles + "|*.bmp;*.jpg;*.jpeg;*.jpe;*.png;*.gif";
        dialog.FilterIndex = 0;
        dialog.InitialDirectory = (string)PersistanceHelper.RestoreValue(InitialDirectoryStorageKey,
            Environment.GetFolderPath(Environment.SpecialFolder.MyPictures))!;

        if (dialog.ShowDialog(this) == DialogResult.OK)
        {
            PersistanceHelper.SaveValue(InitialDirectoryStorageKey, ZspPathHelper.GetDirectoryPathNameFromFilePath(dialog.FileName));
            previewImageButtonEdit.Text = dialog.FileName;
        }
    }

    private void previewImageButtonEdit_ButtonClick(object? sender, ButtonPressedEventArgs e)
    {
        if (e.Button.Kind == ButtonPredefines.Delete)
        {
            previewImageButtonEdit.Text = string.Empty;
        }
        else
        {
            browsePreviewImage();
        }

        PerformUpdateUI(null);
    }

    private sealed class ScopeWrapper
    {
        public ScopeWrapper(FolderScope scope, string name)
        {
            Scope = scope;
            Name = name;
        }

        public FolderScope Scope { get; }
        private string Name { get; }
        public override string ToString() => Name;
    }

    private sealed class RootCategoryWrapper
    {
        public RootCategoryWrapper(WebStyleRootCategory category) => Category = category;
        public WebStyleRootCategory Category { get; }
        public override string ToString() => Category.UIName ?? Category.InternalName ?? string.Empty;
    }

    private sealed class ChildCategoryWrapper
    {
        public ChildCategoryWrapper(WebStyleChildCategory category) => Category = category;
        public WebStyleChildCategory Category { get; }
        public override string ToString() => Category.UIName ?? Category.InternalName ?? string.Empty;
    }

    private void InitializeComponent()
    {
        SuspendLayout();
        var labels = new[] { nameLabel, scopeLabel, rootCategoryLabel, childCategoryLabel, previewImageLabel };
        var editors = new Control[] { nameTextEdit, scopeComboBox, rootCategoryComboBox, childCategoryComboBox, previewImageButtonEdit };
        var texts = new[] { "Name", "Speicherort", "Kategorie", "Unterkategorie", "Vorschaubild" };
        for (var i = 0; i < labels.Length; i++)
        {
            labels[i].Text = texts[i];
            labels[i].Location = new Point(0, 3 + i * 34);
            labels[i].Size = new Size(120, 20);
            editors[i].Location = new Point(130, i * 34);
            editors[i].Size = new Size(400, 26);
            editors[i].Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            editors[i].TabIndex = i;
            Controls.Add(labels[i]);
            Controls.Add(editors[i]);
        }

        scopeComboBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
        rootCategoryComboBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
        childCategoryComboBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
        previewImageButtonEdit.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
        previewImageButtonEdit.Properties.Buttons.Add(new EditorButton(ButtonPredefines.Delete));

        nameTextEdit.TextChanged += (_, _) => PerformUpdateUI(null);
        scopeComboBox.SelectedIndexChanged += (_, _) => PerformUpdateUI(null);
        rootCategoryComboBox.SelectedIndexChanged += (_, _) =>
        {
            fillChildCategories();
            PerformUpdateUI(null);
        };
        childCategoryComboBox.SelectedIndexChanged += (_, _) => PerformUpdateUI(null);
        previewImageButtonEdit.ButtonClick += previewImageButtonEdit_ButtonClick;

        Name = "ExportArticleGroupSaveWizardContentControl";
        Size = new Size(554, 346);
        ResumeLayout(false);
    }
}
