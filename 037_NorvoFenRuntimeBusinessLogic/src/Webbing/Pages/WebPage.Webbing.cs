using System.Data;
using NorvoFen.Data.Caching;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Attributes;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

/// <summary>
/// A page's name/value settings ([PageDynamicSetting]: the CSS of its template areas and other
/// values kept per page), its attributes and template file, and the deep copy of a page.
/// </summary>
public partial class WebPage
{
    public const string DynamicSettingTableName = @"PageDynamicSetting";
    public const string AreaCssClassKeyPrefix = @"areaCssClass.";
    public const string AreaInlineCssKeyPrefix = @"areaInlineCss.";

    private Dictionary<string, string>? _dynamicSettings;

    /// <summary>
    /// The page's name/value settings, read on first use; changed values are written by
    /// <see cref="StoreDynamicSettingsToDB"/>. A page that was never stored has none stored.
    /// </summary>
    public Dictionary<string, string> DynamicSettings => _dynamicSettings ??= readDynamicSettings();

    /// <summary>The page's own attributes (not the inherited or global ones).</summary>
    public List<WebAttribute> Attributes => WebProject.AttributeManager.GetAttributes(this);

    public const string TemplateFileKey = @"templateFile";

    /// <summary>
    /// The name of the layout's page template this page is made with (null without a layout); setting it
    /// chooses one of the layout's templates (empty: the default one), kept when the page is stored.
    /// </summary>
    public string? TemplateFile
    {
        get => Layouts.Templates.Files.PageTemplateFileManager.GetPageTemplateInfo(this)?.FileName;
        set => setDynamicSetting(TemplateFileKey, value?.Trim());
    }

    /// <summary>The template the page chose for itself; null for the layout's default one.</summary>
    public string? OwnTemplateFile => getDynamicSetting(TemplateFileKey);

    public string? GetAreaCssClass(string? areaName) => getDynamicSetting(AreaCssClassKeyPrefix + (areaName ?? string.Empty));

    public void SetAreaCssClass(string? areaName, string? value) => setDynamicSetting(AreaCssClassKeyPrefix + (areaName ?? string.Empty), value);

    public string? GetAreaInlineCss(string? areaName) => getDynamicSetting(AreaInlineCssKeyPrefix + (areaName ?? string.Empty));

    public void SetAreaInlineCss(string? areaName, string? value) => setDynamicSetting(AreaInlineCssKeyPrefix + (areaName ?? string.Empty), value);

    /// <summary>Stores the page with its name/value settings as they are now.</summary>
    public void StoreDynamicSettingsToDB()
    {
        _ = DynamicSettings;
        Store(StoreInformation.All);
    }

    /// <summary>Writes the loaded name/value settings (called by Store).</summary>
    private void writeDynamicSettings()
    {
        if (_dynamicSettings == null) return;
        var settings = _dynamicSettings;
        var querier = Querier;
        querier.ExecuteNonQuery("DELETE FROM [PageDynamicSetting] WHERE [PageID] = @PageID",
            querier.CreateParameterCollection(querier.CreateParameter("@PageID", ID)),
            new DataCacheInformation(DynamicSettingTableName));
        foreach (var setting in settings)
        {
            querier.ExecuteNonQuery("INSERT INTO [PageDynamicSetting] ([PageID], [Name], [Value]) VALUES (@PageID, @Name, @Value)",
                querier.CreateParameterCollection(
                    querier.CreateParameter("@PageID", ID),
                    querier.CreateParameter("@Name", setting.Key),
                    querier.CreateParameter("@Value", setting.Value)),
                new DataCacheInformation(DynamicSettingTableName));
        }
    }

    /// <summary>
    /// Makes this (new) page a copy of <paramref name="source"/> below <paramref name="parent"/>:
    /// its values (with a new object ID), attributes, name/value settings, permissions and content
    /// (the containers of its areas, with their assets); <paramref name="beforeStore"/> may change
    /// the copy before it is first stored, <paramref name="afterContentCopied"/> after its content was
    /// copied (then it is stored again). With <paramref name="deep"/> the sub-pages are copied below
    /// the copy the same way.
    /// </summary>
    public void CopyAndStoreDeepFrom(WebPage source, WebPage parent, StoreInformation storeInformation,
        Action<WebPage>? beforeStore, Action<WebPage>? afterContentCopied, bool deep)
    {
        if (source == null) throw new ArgumentNullException(nameof(source));
        if (parent == null) throw new ArgumentNullException(nameof(parent));
        WebProject.CheckThrowCanStoreContent();

        CopyFrom(source, storeInformation);
        if (source.WebProject == WebProject) ObjectID = null;
        SetParentPageId(parent.ID);
        ProjectFolderID = parent.IsProjectFolder ? parent.ID : parent.ProjectFolderID;
        OutputBuildState = PageBuildState.Dirty;
        PreviewBuildState = PageBuildState.Dirty;
        beforeStore?.Invoke(this);
        Store(storeInformation);

        foreach (var attribute in source.Attributes)
        {
            var copy = new WebAttribute(this);
            copy.CopyFrom(attribute, storeInformation);
            copy.PageID = ID;
            copy.Store(storeInformation);
        }

        _dynamicSettings = new Dictionary<string, string>(source.DynamicSettings, StringComparer.OrdinalIgnoreCase);
        writeDynamicSettings();

        foreach (var permission in source.Permissions)
        {
            var copy = new WebPagePermission(this);
            copy.CopyFrom(permission, storeInformation);
            copy.PageID = ID;
            copy.Store(storeInformation);
        }

        foreach (var container in source.WebProject.ContainerManager.GetContainersForPage(source.ID))
        {
            ContainerCloneController.CopyAndStoreDeepIncludingAssets(new WebContainer(WebProject), container, this, container.AreaName, storeInformation, false);
        }

        if (afterContentCopied != null)
        {
            afterContentCopied(this);
            Store(storeInformation);
        }

        if (!deep) return;
        foreach (var child in source.WebProject.PageManager.GetPageChildPages(source, PageActiveMode.All, PageVisibleMode.All))
        {
            WebPageManager.FactorNewPage(this).CopyAndStoreDeepFrom(child, this, storeInformation, null, null, true);
        }
    }

    private string? getDynamicSetting(string key) => DynamicSettings.TryGetValue(key, out var value) ? value : null;

    private void setDynamicSetting(string key, string? value)
    {
        if (string.IsNullOrEmpty(value)) DynamicSettings.Remove(key);
        else DynamicSettings[key] = value!;
    }

    private Dictionary<string, string> readDynamicSettings()
    {
        var result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        if (IsNew || ID <= 0 || WebProject.DataQuerier == null) return result;

        var querier = Querier;
        var table = querier.ExecuteTable("SELECT [Name], [Value] FROM [PageDynamicSetting] WHERE [PageID] = @PageID ORDER BY [ID]",
            querier.CreateParameterCollection(querier.CreateParameter("@PageID", ID)),
            new DataCacheInformation(DynamicSettingTableName));
        foreach (DataRow row in table.Rows)
        {
            if (row["Value"] is string value) result[(string)row["Name"]] = value;
        }

        return result;
    }

    private void deleteDynamicSettings()
    {
        var querier = Querier;
        querier.ExecuteNonQuery("DELETE FROM [PageDynamicSetting] WHERE [PageID] = @PageID",
            querier.CreateParameterCollection(querier.CreateParameter("@PageID", ID)),
            new DataCacheInformation(DynamicSettingTableName));
        _dynamicSettings = null;
    }
}
