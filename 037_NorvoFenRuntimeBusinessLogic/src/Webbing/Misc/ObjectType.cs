namespace NorvoFen.RuntimeBusinessLogic.Webbing.Misc;

/// <summary>
/// What an object reference ("oid://&lt;type&gt;/&lt;object ID&gt;") names; a plain object ID
/// (without the prefix) is <see cref="Unknown"/>.
/// </summary>
public enum ObjectType
{
    Unknown = 0,
    OBJECTID = Unknown,

    Page = 1,
    PAGE = Page,

    Article = 2,
    ARTICLE = Article,

    Image = 3,
    IMAGE_ASSET = Image,

    File = 4,
    FILE_ASSET = File,
}
