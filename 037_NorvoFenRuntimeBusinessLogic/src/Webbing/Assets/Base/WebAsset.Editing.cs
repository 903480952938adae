using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Base;

public abstract partial class WebAsset
{
    /// <summary>
    /// The UI name of the asset's category. Setting a name puts the asset into the category of its
    /// type with that name (made below the first root category when there is none); empty: no change.
    /// </summary>
    public string? UICategoryName
    {
        get => Category?.UINameIntelligent;
        set
        {
            var name = value?.Trim();
            if (string.IsNullOrEmpty(name) || string.Equals(name, Category?.UINameIntelligent, StringComparison.Ordinal)) return;
            var manager = WebProject.AssetManager;
            var category = manager.GetAssetCategoriesByType(Type).FirstOrDefault(c => string.Equals(c.UINameIntelligent, name, StringComparison.OrdinalIgnoreCase));
            if (category == null)
            {
                var root = manager.GetRootAssetCategories(Type).First();
                category = new WebAssetCategory(WebProject) { Type = Type, ParentID = root.ID, Name = name!, UIName = name };
                category.Store();
            }

            CategoryID = category.ID;
        }
    }

    /// <summary>Forgets the ObjectID, so that the next store gives the asset a free one (for a copy).</summary>
    public void ResetUnique() => ObjectID = null;

    /// <summary>The name for people: the name, else the file name, else the ObjectID.</summary>
    public string GetUserReadableName() =>
        !string.IsNullOrWhiteSpace(Name) ? Name! : !string.IsNullOrWhiteSpace(SourceFileName) ? SourceFileName! : ObjectID ?? $@"#{ID}";
}
