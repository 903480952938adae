namespace NorvoFen.RuntimeBusinessLogic.Shop.Models.Optimized;

/// <summary>A category as the category tree shows it.</summary>
public sealed partial class ShopCategoryInListModel
{
    public int Id { get; set; }

    /// <summary>0 for a top-level category.</summary>
    public int ParentId { get; set; }

    public int OrderPosition { get; set; }

    public string? Name { get; set; }

    public string? Description { get; set; }

    public bool IsActive { get; set; }

    public string? ImageOid { get; set; }

    /// <summary>The number of categories directly below it.</summary>
    public int ChildrenCount { get; set; }

    /// <summary>The number of articles in it.</summary>
    public int ArticleCount { get; set; }
}
