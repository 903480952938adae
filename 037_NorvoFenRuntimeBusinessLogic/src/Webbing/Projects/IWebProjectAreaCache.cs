namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

/// <summary>
/// An area object of a project (see WebProject.AreaState) that keeps what it read from the
/// database; WebProject.ClearInMemoryCache drops it.
/// </summary>
internal interface IWebProjectAreaCache
{
    void ClearCache();
}
