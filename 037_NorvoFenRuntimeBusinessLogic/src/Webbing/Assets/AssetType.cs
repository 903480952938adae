namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets;

/// <summary>The two kinds of asset (stored in [Asset].[Type] and [AssetCategory].[Type]).</summary>
public enum AssetType
{
    Image = 1,
    Images = Image,
    ImageAsset = Image,
    Picture = Image,

    File = 2,
    Files = File,
    Binary = File,
    Directory = File,
    Folder = File,
}
