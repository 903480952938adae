using System.Data;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets;

/// <summary>
/// A category of images (an album) or of files (a folder), row of [AssetCategory]. Categories form
/// a tree per asset type (ParentID 0 at the root). A file category is a folder: its files lie in
/// media/files/&lt;path of category names&gt;/ and are written there to the output.
/// </summary>
public partial class WebAssetCategory : WebEntityBase
{
    public const string AssetCategoryTableName = @"AssetCategory";

    public WebAssetCategory(WebProject webProject) : base(webProject)
    {
    }

    protected override string TableName => AssetCategoryTableName;

    public string? ObjectID { get; set; }

    public int ParentID { get; set; }

    public AssetType Type { get; set; } = AssetType.Image;

    private string? _name;

    /// <summary>The category's name (a file category's folder name); the UI name while none is set.</summary>
    public string Name
    {
        get => string.IsNullOrWhiteSpace(_name) ? (UIName ?? string.Empty).Trim() : _name!;
        set => _name = value;
    }

    public string? UIName { get; set; }

    public string UINameIntelligent => string.IsNullOrWhiteSpace(UIName) ? Name : UIName!;

    public int OrderPosition { get; set; }

    public WebAssetCategory? Parent
    {
        get => WebProject.AssetManager.GetAssetCategoryByID(ParentID);
        set
        {
            ParentID = value?.ID ?? 0;
            if (value != null) Type = value.Type;
        }
    }

    public List<WebAssetCategory> ChildCategories =>
        WebProject.AssetManager.GetAllAssetCategories().Where(c => c.ParentID == ID && ID > 0).ToList();

    /// <summary>The folder of the category below the asset type's folder: the names from the root down, "/" between.</summary>
    public string SourceFolderRelative
    {
        get
        {
            var names = new List<string>();
            var seen = new HashSet<int>();
            for (var c = this; c != null && seen.Add(c.ID); c = c.ParentID > 0 ? c.Parent : null) names.Insert(0, c.Name);
            return string.Join(@"/", names);
        }
    }

    public DirectoryInfo SourceFolderAbsolute =>
        new(Path.Combine(WebProject.AssetManager.GetAssetsFolder(Type).FullName, SourceFolderRelative.Replace('/', Path.DirectorySeparatorChar)));

    /// <summary>The highest order position of the category's assets; -1 when it holds none.</summary>
    public int HighestAssetOrderPosition =>
        (Type == AssetType.Image
            ? WebProject.AssetManager.GetImageAssetsByCategoryID(ID).Select(a => a.OrderPosition)
            : WebProject.AssetManager.GetFileAssetsByCategory(ID).Select(a => a.OrderPosition)).DefaultIfEmpty(-1).Max();

    public WebImageAssetCollection GetImages() => WebProject.AssetManager.GetImageAssetsByCategoryID(ID);

    public int CountImages() => GetImages().Count;

    public bool HasImages() => CountImages() > 0;

    /// <summary>Deletes the thumbnails made of the category's images (they are made again when asked for).</summary>
    public void DeleteThumbnails()
    {
        foreach (var image in GetImages()) image.DeleteThumbnails();
    }

    public void Store() => Store(StoreInformation.All);

    public void Delete() => Delete(StoreInformation.All);

    public override void Store(StoreInformation storeInformation)
    {
        if (string.IsNullOrWhiteSpace(ObjectID)) ObjectID = Guid.NewGuid().ToString("N");
        base.Store(storeInformation);
    }

    protected override string? GetValidationError()
    {
        if (string.IsNullOrWhiteSpace(Name)) return "Der Name der Kategorie darf nicht leer sein.";
        if (Type == AssetType.File && Name.IndexOfAny(Path.GetInvalidFileNameChars().Concat(new[] { '/', '\\' }).ToArray()) >= 0)
        {
            return $"Der Name „{Name}“ ist kein gültiger Ordnername.";
        }

        if (ParentID > 0)
        {
            var parent = WebProject.AssetManager.GetAssetCategoryByID(ParentID);
            if (parent == null) return $"Die übergeordnete Kategorie mit ID {ParentID} besteht nicht.";
            if (parent.Type != Type) return "Die übergeordnete Kategorie ist für eine andere Art von Assets.";
            var seen = new HashSet<int>();
            for (var p = parent; p != null && seen.Add(p.ID); p = p.ParentID > 0 ? p.Parent : null)
            {
                if (p.ID == ID) return "Eine Kategorie kann nicht unter sich selbst liegen.";
            }
        }

        var sibling = WebProject.AssetManager.GetAllAssetCategories()
            .FirstOrDefault(c => c.ID != ID && c.Type == Type && c.ParentID == ParentID && c.Name.Equals(Name, StringComparison.OrdinalIgnoreCase));
        return sibling != null ? $"Eine Kategorie „{Name}“ besteht hier schon." : null;
    }

    /// <summary>A category that still holds assets or sub-categories is not deleted.</summary>
    protected override void OnDeleting(StoreInformation storeInformation)
    {
        if (WebProject.AssetManager.CountAssetsInCategory(this) > 0 || ChildCategories.Count > 0)
        {
            throw new InvalidOperationException($"Die Kategorie „{UINameIntelligent}“ ist nicht leer.");
        }
    }

    protected internal override void LoadFrom(DataRow row)
    {
        ID = GetInt(row, "ID");
        ObjectID = GetString(row, "ObjectID");
        ParentID = GetInt(row, "ParentID");
        Type = (AssetType)GetInt(row, "Type");
        _name = GetString(row, "Name");
        UIName = GetString(row, "UIName");
        OrderPosition = GetInt(row, "OrderPosition");
    }

    protected override void WriteTo(DataRow row)
    {
        row["ObjectID"] = ToDb(ObjectID);
        row["ParentID"] = ParentID;
        row["Type"] = (int)Type;
        row["Name"] = Name;
        row["UIName"] = ToDb(UIName);
        row["OrderPosition"] = OrderPosition;
    }

    public override void CopyFrom(WebObjectBase other, StoreInformation storeInformation)
    {
        var source = (WebAssetCategory)other;
        ObjectID = source.ObjectID;
        ParentID = source.ParentID;
        Type = source.Type;
        _name = source._name;
        UIName = source.UIName;
        OrderPosition = source.OrderPosition;
    }

    public override string ToString() => $"{UINameIntelligent} ({Type}, {ID})";
}
