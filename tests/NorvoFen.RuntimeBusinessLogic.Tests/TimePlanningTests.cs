using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.TimePlanning.General;
using NorvoFen.RuntimeBusinessLogic.Webbing.TimePlanning.Reminders;
using NorvoFen.RuntimeBusinessLogic.Webbing.TimePlanning.UserNotify;

namespace NorvoFen.RuntimeBusinessLogic.Tests;

public sealed class TimePlanningTests : IDisposable
{
    private readonly ProjectFixture _fixture = new();
    private readonly WebProject _project;

    public TimePlanningTests()
    {
        _project = _fixture.Open();
    }

    public void Dispose()
    {
        _project.Dispose();
        _fixture.Dispose();
    }

    [Fact]
    public void ArticleWithPeriodIsDueOnceUntilNotified()
    {
        var page = PageContentTests.AddPage(_project, "Aktionen");
        var column = PageContentTests.AddColumn(_project, page);
        PageContentTests.AddArticle(_project, column, "Ohne Zeitraum");
        var article = PageContentTests.AddArticle(_project, column, "Sommeraktion");
        article.ActiveBegin = DateTime.Now.AddHours(-1);
        article.ActiveEnd = DateTime.Now.AddDays(7);
        article.Store();

        var item = Assert.Single(TimePlanningOverviewController.GetAll(_project, null));
        Assert.Equal((article.ID, TimePlanningGeneralItemType.Article, TimePlanningGeneralStateType.Active), (item.ID, item.Type, item.State));
        Assert.True(TimePlanningUserNotifyManager.IsDue(item));
        Assert.False(new TimePlanningUserNotifyManager(_fixture.ProjectFolder).WasNotified(item));

        new TimePlanningUserNotifyController(_fixture.ProjectFolder)
            .StoreNotified(new[] { new TimePlanningUserNotifiedModel { ForeignId = item.ID, ForeignType = item.Type } });

        Assert.True(new TimePlanningUserNotifyManager(_fixture.ProjectFolder).WasNotified(item));
    }

    [Fact]
    public void FuturePageIsListedButNotDue()
    {
        var page = PageContentTests.AddPage(_project, "Neujahr");
        page.ActiveBegin = DateTime.Now.AddDays(3);
        page.Store(StoreInformation.All);

        var item = Assert.Single(TimePlanningOverviewController.GetAll(_project, null));
        Assert.Equal((page.ID, TimePlanningGeneralItemType.Page, TimePlanningGeneralStateType.Inactive), (item.ID, item.Type, item.State));
        Assert.False(TimePlanningUserNotifyManager.IsDue(item));
    }

    [Fact]
    public void PeriodEndGivesNewNoticeAfterBeginWasNotified()
    {
        var item = new TimePlanningGeneralItemModel { ID = 5, Type = TimePlanningGeneralItemType.Article, ValidFrom = DateTime.Now.AddDays(-2), ValidTo = DateTime.Now.AddDays(-1) };
        // The begin's notice, made before the end came, does not cover the end.
        var file = Path.Combine(_fixture.ProjectFolder.FullName, "content", "time-planning-notified.json");
        File.WriteAllText(file, $"[{{\"ForeignId\":5,\"ForeignType\":1,\"NotifiedDate\":\"{DateTime.Now.AddHours(-36):s}\"}}]");
        Assert.False(new TimePlanningUserNotifyManager(_fixture.ProjectFolder).WasNotified(item));

        new TimePlanningUserNotifyController(_fixture.ProjectFolder).StoreNotified(new[] { new TimePlanningUserNotifiedModel { ForeignId = 5, ForeignType = TimePlanningGeneralItemType.Article } });
        Assert.True(new TimePlanningUserNotifyManager(_fixture.ProjectFolder).WasNotified(item));
        Assert.False(new TimePlanningUserNotifyManager(_fixture.ProjectFolder).WasNotified(
            new TimePlanningGeneralItemModel { ID = 5, Type = TimePlanningGeneralItemType.Page, ValidFrom = item.ValidFrom }));
    }

    [Fact]
    public void AReminderIsListedAndOverdueOnceItsDateHasPassed()
    {
        var controller = new TimePlanningReminderController(_project);
        var page = _project.PageManager.GetAllPagesFlat().First(p => !p.IsProjectFolder);
        var stored = controller.StoreReminder(new TimePlanningReminderModel
        {
            Title = "Preise prüfen", Due = DateTime.Now.AddDays(-1),
            AssociationType = TimePlanningReminderAssociationType.Page, AssociationId = page.ID,
        });
        Assert.True(stored.Id > 0);
        Assert.Equal(stored.Id, controller.GetRemindersBySecondaryAssociation(page.ID, TimePlanningReminderAssociationType.Page).Single().Id);

        var item = TimePlanningOverviewController.GetAll(_project, null).Single(i => i.Type == TimePlanningGeneralItemType.Reminder);
        Assert.Equal(TimePlanningGeneralStateType.Overdue, item.State);

        stored.Due = DateTime.Now.AddDays(3);
        controller.StoreReminder(stored);
        Assert.Equal(TimePlanningGeneralStateType.Active, TimePlanningOverviewController.GetAll(_project, null).Single(i => i.ID == stored.Id && i.Type == TimePlanningGeneralItemType.Reminder).State);
        controller.DeleteReminderByID(stored.Id);
        Assert.Empty(controller.GetAllReminders());
    }
}
