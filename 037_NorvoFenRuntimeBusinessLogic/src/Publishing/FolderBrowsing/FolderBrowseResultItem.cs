namespace NorvoFen.RuntimeBusinessLogic.Publishing.FolderBrowsing;

/// <summary>One folder on a publishing target, with the folders below it when they were read.</summary>
public sealed class FolderBrowseResultItem
{
    public FolderBrowseResultItem()
    {
    }

    public FolderBrowseResultItem(string FolderName, string FolderPath, bool HasChildFolders, FolderBrowseResultItem[]? ChildItems)
    {
        this.FolderName = FolderName;
        this.FolderPath = FolderPath;
        this.HasChildFolders = HasChildFolders;
        this.ChildItems = ChildItems;
    }

    public string FolderName { get; set; } = string.Empty;

    public string FolderPath { get; set; } = string.Empty;

    public bool HasChildFolders { get; set; }

    public FolderBrowseResultItem[]? ChildItems { get; set; }

    public override string ToString() => FolderPath;
}
