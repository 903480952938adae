using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl.Core;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

public partial class WebProject
{
    /// <summary>What the logged-in user may do in the project.</summary>
    public WebAccessControlCentral AccessControlCentral => AreaState(() => new WebAccessControlCentral(this));
}
