namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
}
