using System.Data;
using NorvoFen.Data.Caching;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Attributes;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

/// <summary>
/// A page of a website project, one row of [Page]. The pages form a tree: a project folder
/// (<see cref="WebProjectFolder"/>) lies at the root (ParentPageID 0, ProjectFolderID its own
/// ID); every other page has a parent page and belongs to the project folder above it.
/// Siblings are ordered by OrderPosition.
/// </summary>
public partial class WebPage : WebEntityBase, PageContent.Paragraphs.Core.ICssProps
{
    public const string PageTableName = @"Page";

    private string? _storedUrlName;
    private int _storedProjectFolderID;

    public WebPage(WebProject webProject) : base(webProject)
    {
    }

    protected override string TableName => PageTableName;

    public string? ObjectID { get; set; }

    public int ParentPageID { get; private set; }

    public int ProjectFolderID { get; set; }

    public virtual bool IsProjectFolder => false;

    public PageType Type => IsProjectFolder ? PageType.ProjectFolder : PageType.Page;

    public int Id => ID;

    public string Name { get; set; } = string.Empty;

    public string? Title { get; set; }

    public string TitleOrName => string.IsNullOrWhiteSpace(Title) ? Name : Title!;

    public string? Description { get; set; }

    /// <summary>The file name of the page's output, without extension; empty for one from the name.</summary>
    public string? FileName { get; set; }

    /// <summary>The folder of the page's output below its parent's; empty for none.</summary>
    public string? FolderName { get; set; }

    public string? FileType { get; set; }

    /// <summary>Set for a page that only links to another address.</summary>
    public string? TargetUrl { get; set; }

    /// <summary>The target window of the link to a page with TargetUrl (e.g. "_blank").</summary>
    public string? TargetTarget { get; set; }

    public bool TargetNoFollow { get; set; }

    public string? SeoKeywords { get; set; }

    /// <summary>The keywords of the page's meta tag; null when none are set.</summary>
    public string[]? MetaKeywords { get; set; }

    /// <summary>Whether the page is listed in the sitemap.</summary>
    public bool SitemapFlag { get; set; } = true;

    /// <summary>Whether the page is built each time, also when it is not dirty.</summary>
    public bool AlwaysBuild { get; set; }

    public string? CssClass { get; set; }

    public string? InlineCss { get; set; }

    public bool IsActive { get; set; } = true;

    /// <summary>From when the page is active; DateTime.MinValue for no limit.</summary>
    public DateTime ActiveBegin { get; set; }

    /// <summary>Until when the page is active; DateTime.MinValue for no limit.</summary>
    public DateTime ActiveEnd { get; set; }

    public bool IsVisible { get; set; } = true;

    public bool HideInTree { get; set; }

    public int OrderPosition { get; set; }

    public string? Language2 { get; set; }

    public int ProjectFolderTemplatePageID { get; set; }

    public PageBuildState OutputBuildState { get; set; }

    public PageBuildState PreviewBuildState { get; set; }

    public DateTime? CreateDate { get; private set; }

    public DateTime? ModifyDate { get; private set; }

    /// <summary>True as long as the object was never stored.</summary>
    public bool IsEmpty => IsNew;

    /// <summary>The name under which the page's output is reached: folder and file name.</summary>
    public string UrlName =>
        string.Join("/", new[] { FolderName, FileName }.Where(s => !string.IsNullOrWhiteSpace(s)).Select(s => s!.Trim()));

    /// <summary>The names from the project folder down to this page, e.g. "Website/Produkte/Schuhe".</summary>
    public string TreePath
    {
        get
        {
            var names = new List<string>();
            var seen = new HashSet<int>();
            for (WebPage? p = this; p != null && seen.Add(p.ID); p = p.ParentPage) names.Insert(0, p.Name);
            return string.Join("/", names);
        }
    }

    public void SetParentPageId(int parentPageID) => ParentPageID = parentPageID;

    /// <summary>The parent page (a project folder for a top page); null for a project folder.</summary>
    public WebPage? ParentPage
    {
        get => ParentPageID > 0 ? WebProject.PageManager.GetPageByID(ParentPageID) : null;
        set
        {
            ParentPageID = value?.ID ?? 0;
            if (value != null) ProjectFolderID = value.IsProjectFolder ? value.ID : value.ProjectFolderID;
        }
    }

    /// <summary>The parent page; for a page directly in a project folder that folder.</summary>
    public WebPage? ParentPageOrProjectFolder => ParentPage;

    /// <summary>The project folder the page belongs to (a project folder itself for a project folder).</summary>
    public WebProjectFolder? ProjectFolder { get => WebProject.PageManager.GetProjectFolderByID(IsProjectFolder && ID > 0 ? ID : ProjectFolderID); set => ProjectFolderID = value?.ID ?? 0; }

    /// <summary>The value of the attribute set on this page; null when it has none.</summary>
    public string? GetAttributeValue(string name) =>
        WebProject.AttributeManager.GetAttributeByName(this, name, AttributeSearchMode.Page_Attribute, false)?.Value;

    /// <summary>The value that holds for this page: its own, an ancestor's entailed one, or the global one.</summary>
    public string? GetInheritedAttributeValue(string name) =>
        WebProject.AttributeManager.GetAttributeByName(this, name, AttributeSearchMode.FirstParent, true)?.Value;

    /// <summary>Sets the attribute on this page; an empty value removes it.</summary>
    public void SetAttribute(string name, string? value, StoreInformation? storeInformation) =>
        WebProject.AttributeManager.SetPageAttribute(this, name, value, storeInformation);

    public WebPageCollection ChildPages => WebProject.PageManager.GetPageChildPages(this);

    /// <summary>The permissions stored on this page.</summary>
    public IReadOnlyList<WebPagePermission> Permissions => WebProject.UserManager.GetPagePermissions(this);

    /// <summary>
    /// The permissions that hold for this page: its own and those of its ancestors that are
    /// handed down (Entail).
    /// </summary>
    public IReadOnlyList<WebPagePermission> CumulatedEffectivePermissions
    {
        get
        {
            var result = new List<WebPagePermission>(Permissions);
            var seen = new HashSet<int> { ID };
            for (var parent = ParentPage; parent != null && seen.Add(parent.ID); parent = parent.ParentPage)
            {
                result.AddRange(parent.Permissions.Where(p => p.Entail));
            }

            return result;
        }
    }

    protected override string? GetValidationError()
    {
        if (string.IsNullOrWhiteSpace(Name)) return "Der Name der Seite darf nicht leer sein.";
        if (IsProjectFolder)
        {
            if (ParentPageID != 0) return "Ein Projektordner liegt immer in der obersten Ebene.";
            return null;
        }

        if (ParentPageID <= 0) return $"Die Seite „{Name}“ hat keine übergeordnete Seite.";
        if (ParentPageID == ID) return $"Die Seite „{Name}“ kann nicht unter sich selbst liegen.";

        var parent = WebProject.PageManager.GetPageByID(ParentPageID);
        if (parent == null) return $"Die übergeordnete Seite mit ID {ParentPageID} besteht nicht mehr.";

        if (!IsNew)
        {
            var seen = new HashSet<int>();
            for (var p = parent; p != null && seen.Add(p.ID); p = p.ParentPage)
            {
                if (p.ID == ID) return $"Die Seite „{Name}“ kann nicht unter eine ihrer Unterseiten verschoben werden.";
            }
        }

        var expectedFolder = parent.IsProjectFolder ? parent.ID : parent.ProjectFolderID;
        if (ProjectFolderID != expectedFolder)
        {
            return $"Die Seite „{Name}“ gehört zum Projektordner {expectedFolder}, nicht zu {ProjectFolderID}.";
        }

        return null;
    }

    public override void Store(StoreInformation storeInformation)
    {
        WebProject.CheckThrowCanStoreContent();
        if (string.IsNullOrWhiteSpace(ObjectID)) ObjectID = Guid.NewGuid().ToString("N");
        var now = DateTime.Now;
        CreateDate ??= now;
        ModifyDate = now;
        var wasNew = IsNew;
        var oldUrlName = _storedUrlName;
        var oldProjectFolderID = _storedProjectFolderID;

        base.Store(storeInformation);

        if (IsProjectFolder && ProjectFolderID != ID)
        {
            // A project folder belongs to itself; its ID is known only after the first insert.
            ProjectFolderID = ID;
            base.Store(storeInformation);
        }

        if (!wasNew && !string.IsNullOrEmpty(oldUrlName) &&
            !string.Equals(oldUrlName, UrlName, StringComparison.OrdinalIgnoreCase))
        {
            // The old address stays reachable: it is kept as a rewrite info of the page.
            WebProject.PageManager.AddUrlRewriteInfo(this, oldUrlName!);
        }

        if (!wasNew && oldProjectFolderID != ProjectFolderID)
        {
            WebProject.PageManager.MoveDescendantsToProjectFolder(this);
        }

        writeDynamicSettings();
        rememberStored();
        WebProject.PageManager.ClearCache();
    }

    /// <summary>Deletes the page with all its sub-pages, their content, permissions and rewrite infos.</summary>
    public override void Delete(StoreInformation storeInformation)
    {
        base.Delete(storeInformation);
        WebProject.PageManager.ClearCache();
    }

    protected override void OnDeleting(StoreInformation storeInformation)
    {
        foreach (var child in WebProject.PageManager.GetPageChildPages(this))
        {
            child.Delete(storeInformation);
        }

        foreach (var container in WebProject.ContainerManager.GetContainersForPage(ID)) container.Delete(storeInformation);

        var querier = Querier;
        var parameters = querier.CreateParameterCollection(querier.CreateParameter("@PageID", ID));
        querier.ExecuteNonQuery("DELETE FROM [PagePermission] WHERE [PageID] = @PageID", parameters,
            new DataCacheInformation(WebPagePermission.PermissionTableName));
        querier.ExecuteNonQuery("DELETE FROM [PageUrlRewriteInfo] WHERE [PageID] = @PageID",
            querier.CreateParameterCollection(querier.CreateParameter("@PageID", ID)),
            new DataCacheInformation("PageUrlRewriteInfo"));
        deleteDynamicSettings();
        querier.ExecuteNonQuery("DELETE FROM [Attribute] WHERE [PageID] = @PageID",
            querier.CreateParameterCollection(querier.CreateParameter("@PageID", ID)),
            new DataCacheInformation(WebAttribute.AttributeTableName));
        WebProject.AttributeManager.ClearCache();
    }

    protected internal override void LoadFrom(DataRow row)
    {
        ID = GetInt(row, "ID");
        ObjectID = GetString(row, "ObjectID");
        ParentPageID = GetInt(row, "ParentPageID");
        ProjectFolderID = GetInt(row, "ProjectFolderID");
        Name = GetString(row, "Name") ?? string.Empty;
        Title = GetString(row, "Title");
        Description = GetString(row, "Description");
        FileName = GetString(row, "FileName");
        FolderName = GetString(row, "FolderName");
        FileType = GetString(row, "FileType");
        TargetUrl = GetString(row, "TargetUrl");
        TargetTarget = GetString(row, "TargetTarget");
        TargetNoFollow = GetBool(row, "TargetNoFollow");
        SeoKeywords = GetString(row, "SeoKeywords");
        MetaKeywords = GetString(row, "MetaKeywords")?.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
        SitemapFlag = GetBool(row, "SitemapFlag");
        AlwaysBuild = GetBool(row, "AlwaysBuild");
        CssClass = GetString(row, "CssClass");
        InlineCss = GetString(row, "InlineCss");
        loadValuesFrom(row);
        IsActive = GetBool(row, "Active");
        ActiveBegin = GetDate(row, "ActiveBegin") ?? DateTime.MinValue;
        ActiveEnd = GetDate(row, "ActiveEnd") ?? DateTime.MinValue;
        IsVisible = GetBool(row, "Visible");
        HideInTree = GetBool(row, "HideInTree");
        OrderPosition = GetInt(row, "OrderPosition");
        Language2 = GetString(row, "Language2");
        ProjectFolderTemplatePageID = GetInt(row, "ProjectFolderTemplatePageID");
        OutputBuildState = (PageBuildState)GetInt(row, "BuildState");
        PreviewBuildState = (PageBuildState)GetInt(row, "PreviewBuildState");
        CreateDate = GetDate(row, "CreateDate");
        ModifyDate = GetDate(row, "ModifyDate");
        rememberStored();
    }

    protected override void WriteTo(DataRow row)
    {
        row["ObjectID"] = ToDb(ObjectID);
        row["ParentPageID"] = ParentPageID;
        row["ProjectFolderID"] = ProjectFolderID;
        row["IsProjectFolder"] = IsProjectFolder;
        row["Name"] = Name;
        row["Title"] = ToDb(Title);
        row["Description"] = ToDb(Description);
        row["FileName"] = ToDb(FileName);
        row["FolderName"] = ToDb(FolderName);
        row["FileType"] = ToDb(FileType);
        row["TargetUrl"] = ToDb(TargetUrl);
        row["TargetTarget"] = ToDb(TargetTarget);
        row["TargetNoFollow"] = TargetNoFollow;
        row["SeoKeywords"] = ToDb(SeoKeywords);
        row["MetaKeywords"] = MetaKeywords == null ? DBNull.Value : string.Join("\n", MetaKeywords);
        row["SitemapFlag"] = SitemapFlag;
        row["AlwaysBuild"] = AlwaysBuild;
        row["CssClass"] = ToDb(CssClass);
        row["InlineCss"] = ToDb(InlineCss);
        writeValuesTo(row);
        row["Active"] = IsActive;
        row["ActiveBegin"] = ActiveBegin > DateTime.MinValue ? ActiveBegin : DBNull.Value;
        row["ActiveEnd"] = ActiveEnd > DateTime.MinValue ? ActiveEnd : DBNull.Value;
        row["Visible"] = IsVisible;
        row["HideInTree"] = HideInTree;
        row["OrderPosition"] = OrderPosition;
        row["Language2"] = ToDb(Language2);
        row["ProjectFolderTemplatePageID"] = ProjectFolderTemplatePageID;
        row["BuildState"] = (int)OutputBuildState;
        row["PreviewBuildState"] = (int)PreviewBuildState;
        row["CreateDate"] = ToDb(CreateDate);
        row["ModifyDate"] = ToDb(ModifyDate);
    }

    public override void CopyFrom(WebObjectBase other, StoreInformation storeInformation)
    {
        var source = (WebPage)other;
        ObjectID = source.ObjectID;
        ParentPageID = source.ParentPageID;
        ProjectFolderID = source.ProjectFolderID;
        Name = source.Name;
        Title = source.Title;
        Description = source.Description;
        FileName = source.FileName;
        FolderName = source.FolderName;
        FileType = source.FileType;
        TargetUrl = source.TargetUrl;
        TargetTarget = source.TargetTarget;
        TargetNoFollow = source.TargetNoFollow;
        SeoKeywords = source.SeoKeywords;
        MetaKeywords = source.MetaKeywords?.ToArray();
        SitemapFlag = source.SitemapFlag;
        AlwaysBuild = source.AlwaysBuild;
        CssClass = source.CssClass;
        InlineCss = source.InlineCss;
        copyValuesFrom(source);
        IsActive = source.IsActive;
        ActiveBegin = source.ActiveBegin;
        ActiveEnd = source.ActiveEnd;
        IsVisible = source.IsVisible;
        HideInTree = source.HideInTree;
        OrderPosition = source.OrderPosition;
        Language2 = source.Language2;
        ProjectFolderTemplatePageID = source.ProjectFolderTemplatePageID;
    }

    private void rememberStored()
    {
        _storedUrlName = UrlName;
        _storedProjectFolderID = ProjectFolderID;
    }

    public override string ToString() => $"{Name} ({ID})";
}
