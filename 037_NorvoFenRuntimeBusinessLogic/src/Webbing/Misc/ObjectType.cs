namespace NorvoFen.RuntimeBusinessLogic.Webbing.Misc;

/// <summary>
/// What an object reference ("oid://&lt;type&gt;/&lt;object ID&gt;") names; a plain object ID
/// (without the prefix) is <see cref="Unknown"/>.
/// </summary>
public enum ObjectType
{
    Unknown = 0,
    OBJECTID = Unknown,
    None = Unknown,
    Unknow = Unknown,
    /// <summary>The callers' names of a plain (short, legacy) object ID beside a full reference.</summary>
    AssetId = Unknown,
    IntOid = Unknown,
    ObjectShortOID = Unknown,
    LegacyImageAsset = Unknown,

    Page = 1,
    PAGE = Page,

    Article = 2,
    ARTICLE = Article,

    Image = 3,
    IMAGE_ASSET = Image,
    ImageAsset = Image,
    WebImageAsset = Image,
    WebImage = Image,
    Images = Image,
    Asset = Image,
    ObjectOID = Image,
    DynamicImageAsset = Image,
    ImageAlbumItem = Image,

    File = 4,
    FILE_ASSET = File,
    FileAsset = File,
    WebFile = File,
    webFile = File,
    Oid = File,
}
