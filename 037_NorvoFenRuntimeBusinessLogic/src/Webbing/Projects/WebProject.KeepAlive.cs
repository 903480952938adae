namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

public partial class WebProject
{
    /// <summary>Keeps the connection to a database server alive while the project is open.</summary>
    public WebProjectKeepAliveManager KeepAliveManager => AreaState(() => new WebProjectKeepAliveManager(this));

    /// <summary>One thread at a time per stored object of the project.</summary>
    public WebObjectLockManager LockManager => AreaState(() => new WebObjectLockManager());
}
