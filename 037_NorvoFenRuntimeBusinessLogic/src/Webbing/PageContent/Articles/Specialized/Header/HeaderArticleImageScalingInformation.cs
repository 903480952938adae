namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Header;

/// <summary>
/// How the images of header articles are scaled when content is imported. The callers set no
/// values: the images are imported as they are (see
/// <see cref="BranchesContentImportExport.Branches.BranchContentImportInformation"/>).
/// </summary>
public sealed class HeaderArticleImageScalingInformation
{
}
