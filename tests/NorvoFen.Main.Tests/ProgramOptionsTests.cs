using NorvoFen.Main.AppHost;
using NorvoFen.Main.Program.ProgramOptions.Actions;
using NorvoFen.Main.Program.ProgramOptions.Content;
using NorvoFen.RuntimeBusinessLogic.Tests;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using ZetaShortPaths;

namespace NorvoFen.Main.Tests;

/// <summary>The actions the program options offer, as their page builds them (the performer that runs them queues
/// them for the window's idle loop, which needs the window: the steps are run here in its order).</summary>
[Collection("MainHost")]
public sealed class ProgramOptionsTests
{
    [Fact]
    public async Task The_options_mark_all_pages_of_the_open_website_as_built_or_as_changed()
    {
        using var fixture = new ProjectFixture();
        try
        {
            MainHost.Instance.Project.Load(new ZspFileOrDirectoryInfo(fixture.ProjectFolder));
            var actions = ProgramOptionsActionToPerformHelper.CreateActions(null!, new ProgramOptionsActionsComponent());

            await run(actions.Single(a => a.Name == "Alle Seiten als „nicht geändert“ markieren"));
            Assert.All(pages(), p => Assert.Equal(PageBuildState.Built, p.OutputBuildState));

            await run(actions.Single(a => a.Name == "Alle Seiten als „geändert“ markieren"));
            Assert.All(pages(), p => Assert.Equal(PageBuildState.Dirty, p.OutputBuildState));
        }
        finally
        {
            MainHost.Instance.ClearWebProject(null);
        }
    }

    [Fact]
    public void Without_an_open_website_only_the_database_repair_is_offered()
    {
        MainHost.Instance.ClearWebProject(null);
        var actions = ProgramOptionsActionToPerformHelper.CreateActions(null!, new ProgramOptionsActionsComponent());
        Assert.Equal(["SQL-CE-Datenbank reparieren"], actions.Select(a => a.Name));
    }

    private static List<WebPage> pages()
    {
        var result = MainHost.Instance.Project.PageManager.GetAllPagesFlat().Where(p => !p.IsProjectFolder).ToList();
        Assert.NotEmpty(result);
        return result;
    }

    private static async Task run(ProgramOptionsActionToPerform action)
    {
        await action.ExecuteForegroundBeforeAction();
        await action.ExecuteBackgroundActionAsync();
        await action.ExecuteForegroundAfterAction();
        Assert.False(action.Context.WantCancel);
    }
}
