// Example of NorvoFen.RuntimeBusinessLogic: creates a website project in the given folder
// (or opens it when it is one already), adds a page, a protected area with a user, prints the page
// tree and closes the project.
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Create;
using NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement;
using ZetaShortPaths;

var folder = new DirectoryInfo(args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "norvofen-example-project"));
if (!new WebProjectHelper().IsValidWebPath(new ZspFileOrDirectoryInfo(folder)))
{
    new WebProjectCreationController(new WebProjectCreateContext
        {
            Context = new WebProjectContext(),
            ProgressAction = info => Console.WriteLine("  " + info.ProgressText),
        })
        .CreateProject(new WebProjectCreateInformation { WebName = folder.Name, ProjectFolderPath = folder });
}

using var project = new WebProject(new WebProjectContext(), ReadOnlyMode.Off);
project.Events.Loaded.Add((_, _) => Console.WriteLine($"Geöffnet: {project.BaseFolderPath}"), true);
project.Load(new ZspFileOrDirectoryInfo(folder));

var root = project.PageManager.RootProjectFolder!;
var area = project.PageManager.GetPageChildPages(root).FirstOrDefault(p => p.Name == "Intern");
if (area == null)
{
    area = WebPageManager.FactorNewPage(root);
    area.Name = "Intern";
    area.FileName = "intern";
    area.OrderPosition = project.PageManager.GetMaxChildPosition(root) + 1;
    area.Store(StoreInformation.All);

    var group = new WebUserGroup(project) { Name = "Mitglieder" };
    group.Store(StoreInformation.All);
    var user = new WebUser(project) { SamName = "anna", Password = "geheim" };
    user.Store(StoreInformation.All);
    user.AddToGroup(group);
    new WebPagePermission(area) { UserGroup = group, CanRead = true, Entail = true }.Store(StoreInformation.All);
}

var sub = WebPageManager.FactorNewPage(area);
sub.Name = "Protokoll " + DateTime.Now.ToString("HH:mm:ss");
sub.OrderPosition = project.PageManager.GetMaxChildPosition(area) + 1;
sub.Store(StoreInformation.All);

void print(WebPage page, int depth)
{
    var readers = page.CumulatedEffectivePermissions.Where(p => p.CanRead).Select(p => p.UserGroupName).ToList();
    Console.WriteLine($"{new string(' ', depth * 2)}{page.ID,3} {page.Name}{(readers.Count > 0 ? "  [geschützt: " + string.Join(", ", readers) + "]" : string.Empty)}");
    foreach (var child in project.PageManager.GetPageChildPages(page)) print(child, depth + 1);
}

foreach (var projectFolder in project.PageManager.GetAllProjectFolders()) print(projectFolder, 0);
foreach (var user in project.UserManager.GetAllUsers(UserRetrieveActiveMode.AllUsers))
{
    Console.WriteLine($"Benutzer {user.SamName}: {string.Join(", ", user.Groups.Select(g => g.Name))}");
}

project.Close(WaitFinishedInfo.All, false);
