using System.Data;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Base;

/// <summary>
/// An image or file of a project (row of [Asset]), kept in a category. Its file lies in the
/// project folder (see <see cref="WebAssetManager"/> for the folders); pages name it by its
/// ObjectID, which is unique among all assets.
/// </summary>
public abstract partial class WebAsset : WebEntityBase
{
    public const string AssetTableName = @"Asset";

    protected WebAsset(WebProject webProject) : base(webProject)
    {
    }

    protected override string TableName => AssetTableName;

    public abstract AssetType Type { get; }

    public string? ObjectID { get; set; }

    public string? Name { get; set; }

    public string? Description { get; set; }

    public int CategoryID { get; set; }

    public int OrderPosition { get; set; }

    /// <summary>The name of the stored file in the asset's folder of the project.</summary>
    public string? SourceFileName { get; set; }

    /// <summary>The file name under which the asset is written to the output.</summary>
    public string? VisualOutputFileName { get; set; }

    /// <summary>The file that the asset was last imported from.</summary>
    public FileInfo? LastImportedFilePath { get; set; }

    public bool IsNotDeletable { get; set; }

    public DateTime? CreateDate { get; private set; }

    public DateTime? ModifyDate { get; private set; }

    public bool IsEmpty => IsNew && string.IsNullOrEmpty(SourceFileName);

    public WebAssetCategory? Category
    {
        get => WebProject.AssetManager.GetAssetCategoryByID(CategoryID);
        set => CategoryID = value?.ID ?? 0;
    }

    public string? CategoryName => Category?.UINameIntelligent;

    public void Store() => Store(StoreInformation.All);

    public void Delete() => Delete(StoreInformation.All);

    public bool Validate() => Validate(true);

    public override void Store(StoreInformation storeInformation)
    {
        WebProject.CheckThrowCanStoreContent();
        if (string.IsNullOrWhiteSpace(ObjectID)) ObjectID = WebProject.AssetManager.MakeValidAssetObjectID(Name ?? SourceFileName ?? @"asset", ID);
        var now = DateTime.Now;
        CreateDate ??= now;
        ModifyDate = now;
        base.Store(storeInformation);
    }

    protected override string? GetValidationError()
    {
        if (string.IsNullOrWhiteSpace(SourceFileName)) return "Das Asset hat keine Datei.";
        if (CategoryID > 0)
        {
            var category = WebProject.AssetManager.GetAssetCategoryByID(CategoryID);
            if (category == null) return $"Die Asset-Kategorie mit ID {CategoryID} besteht nicht.";
            if (category.Type != Type) return $"Die Kategorie „{category.UINameIntelligent}“ ist für eine andere Art von Assets.";
        }

        if (!string.IsNullOrWhiteSpace(ObjectID) && WebProject.AssetManager.IsAssetObjectIDInUse(ObjectID!, ID))
        {
            return $"Die Objekt-ID „{ObjectID}“ hat schon ein anderes Asset.";
        }

        return null;
    }

    /// <summary>Refused for an asset marked not deletable; removes the asset's files.</summary>
    protected override void OnDeleting(StoreInformation storeInformation)
    {
        if (IsNotDeletable) throw new InvalidOperationException($"Das Asset „{Name}“ darf nicht gelöscht werden.");
        DeleteFiles();
    }

    /// <summary>Removes the files that belong to the asset.</summary>
    protected abstract void DeleteFiles();

    protected internal override void LoadFrom(DataRow row)
    {
        ID = GetInt(row, "ID");
        ObjectID = GetString(row, "ObjectID");
        CategoryID = GetInt(row, "CategoryID");
        Name = GetString(row, "Name");
        Description = GetString(row, "Description");
        OrderPosition = GetInt(row, "OrderPosition");
        SourceFileName = GetString(row, "SourceFileName");
        VisualOutputFileName = GetString(row, "VisualOutputFileName");
        LastImportedFilePath = GetString(row, "LastImportedFilePath") is { Length: > 0 } lastImported ? new FileInfo(lastImported) : null;
        IsNotDeletable = GetBool(row, "IsNotDeletable");
        CreateDate = GetDate(row, "CreateDate");
        ModifyDate = GetDate(row, "ModifyDate");
    }

    protected override void WriteTo(DataRow row)
    {
        row["ObjectID"] = ToDb(ObjectID);
        row["Type"] = (int)Type;
        row["CategoryID"] = CategoryID;
        row["Name"] = ToDb(Name);
        row["Description"] = ToDb(Description);
        row["OrderPosition"] = OrderPosition;
        row["SourceFileName"] = ToDb(SourceFileName);
        row["VisualOutputFileName"] = ToDb(VisualOutputFileName);
        row["LastImportedFilePath"] = ToDb(LastImportedFilePath?.FullName);
        row["IsNotDeletable"] = IsNotDeletable;
        row["CreateDate"] = ToDb(CreateDate);
        row["ModifyDate"] = ToDb(ModifyDate);
    }

    public override void CopyFrom(WebObjectBase other, StoreInformation storeInformation)
    {
        var source = (WebAsset)other;
        ObjectID = source.ObjectID;
        CategoryID = source.CategoryID;
        Name = source.Name;
        Description = source.Description;
        OrderPosition = source.OrderPosition;
        SourceFileName = source.SourceFileName;
        VisualOutputFileName = source.VisualOutputFileName;
        LastImportedFilePath = source.LastImportedFilePath;
        IsNotDeletable = source.IsNotDeletable;
    }

    protected static long FileLength(string? path) => path != null && File.Exists(path) ? new FileInfo(path).Length : 0;

    public override string ToString() => $"{Name} ({ObjectID}, {ID})";
}
