namespace NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;

/// <summary>What is done with an object (a page, page content or an asset) of a website project.</summary>
public enum AccessOperation
{
    /// <summary>Something is made below the object (e.g. a page below a page).</summary>
    Create,
    Edit,
    Delete,
}

/// <summary>What is done on a page, as the page permissions of the user groups name it.</summary>
public enum PageAccessOperation
{
    Read,
    EditPage,
    EditArticle,
    AddSubPages,
}
