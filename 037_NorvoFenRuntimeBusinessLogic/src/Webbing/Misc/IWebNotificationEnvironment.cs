using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Misc;

/// <summary>Tells the host about a website that was published.</summary>
public interface IWebNotificationEnvironment
{
    void NotifyWebsitePublished(WebProject webProject);
}
