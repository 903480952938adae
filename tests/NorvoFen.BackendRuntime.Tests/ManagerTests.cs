using System.Net;
using System.Net.Http;
using System.Text;
using NorvoFen.BackendRuntime.WebApiAccessor;
using NorvoFen.BackendRuntime.WebApiAccessor.Models;
using NorvoFen.BackendRuntime.WebApiAccessor.Models.AI;
using NorvoFen.BackendRuntime.WebApiAccessor.Models.ArticleGroups;
using NorvoFen.BackendRuntime.WebApiAccessor.Models.CumulatedComponents;
using NorvoFen.BackendRuntime.WebApiAccessor.Models.DynamicModules;
using NorvoFen.BackendRuntime.WebApiAccessor.Models.Layouts;
using NorvoFen.BackendRuntime.WebApiAccessor.Models.Misc;
using NorvoFen.BackendRuntime.WebApiAccessor.Models.ProjectTemplates;
using NorvoFen.BackendRuntime.WebApiAccessor.Models.TaskBarBuddy;
using NorvoFen.BackendRuntime.WebApiAccessor.Models.WebFonts;
using NorvoFen.BackendRuntime.WebApiAccessor.Models.Widgets;

namespace NorvoFen.BackendRuntime.Tests;

/// <summary>
/// Each manager family through the real client against the backend stand-in on loopback.
/// </summary>
public sealed class ManagerTests : IClassFixture<BackendFixture>
{
    private readonly BackendFixture _backend;

    public ManagerTests(BackendFixture backend)
    {
        _backend = backend;
    }

    [Fact]
    public void Layouts_an_older_version_gets_the_newest_file_the_newest_is_up_to_date_and_new_ones_are_listed()
    {
        var manager = new LayoutsRestApiManager(_backend.Si());
        LayoutResultApiModel[] check(string version, bool onlyRequested) => manager.CheckDownloadLayoutSync(new LayoutDownloadRequestApiModel
        {
            DownloadOnlyRequestedLayouts = onlyRequested,
            LayoutInfos = [new LayoutInfoApiModel { LayoutID = "corporate-blue", LayoutFolderName = "Corporate Blue", HaveLayoutVersionNumber = version }]
        }).LayoutResults;

        // 1.10 is newer than 1.2: versions compare by number, not as text.
        var older = Assert.Single(check("1.2", true));
        Assert.False(older.YourVersionIsUpToDate);
        Assert.Equal("1.10", older.IsVersionNumber);
        Assert.Equal("Corporate Blue", older.ContentFolderName);
        Assert.Equal(_backend.Zip("layouts", "corporate-blue", "1.10"), older.ContentBytes);

        var upToDate = Assert.Single(check("1.10", true));
        Assert.True(upToDate.YourVersionIsUpToDate);
        Assert.Null(upToDate.ContentBytes);

        var withNew = check("1.10", false);
        Assert.Equal(["corporate-blue", "minimal"], withNew.Select(r => r.LayoutID));
        Assert.Equal(_backend.Zip("layouts", "minimal", "2.0"), withNew[1].ContentBytes);
    }

    [Fact]
    public void Widgets_only_the_requested_outdated_widget_comes()
    {
        var result = new WidgetsRestApiManager(_backend.Si()).CheckDownloadWidgetsSync(new WidgetDownloadRequestApiModel
        {
            WidgetInfos = [new WidgetInfoApiModel { WidgetID = "slider", HaveWidgetVersionNumber = "1.0" }, new WidgetInfoApiModel { WidgetID = "unknown" }]
        });

        var slider = Assert.Single(result.WidgetResults);
        Assert.Equal(("slider", "2.0"), (slider.WidgetID, slider.IsVersionNumber));
        Assert.Equal(_backend.Zip("widgets", "slider", "2.0"), slider.ContentBytes);
    }

    [Fact]
    public void ArticleGroups_an_incomplete_group_is_sent_again_and_others_only_when_wanted()
    {
        var manager = new ArticleGroupsRestApiManager(_backend.Si());
        ArticleGroupResultApiModel[] check(bool doNotAddOthers) => manager.CheckDownloadArticleGroupSync(new ArticleGroupDownloadRequestApiModel
        {
            DoNotAddOthers = doNotAddOthers,
            ArticleGroupInfos = [new ArticleGroupInfoApiModel { ArticleGroupID = "faq", HaveArticleGroupVersionNumber = "1.0", IsIncomplete = true }]
        }).ArticleGroupResults;

        var faq = Assert.Single(check(true));
        Assert.False(faq.YourVersionIsUpToDate);
        Assert.Equal(_backend.Zip("article-groups", "faq", "1.0"), faq.ContentBytes);

        Assert.Equal(["faq", "team"], check(false).Select(r => r.ArticleGroupID));
    }

    [Fact]
    public void ProjectTemplates_a_check_for_existence_gives_versions_without_content()
    {
        var request = new ProjectTemplateDownloadRequestApiModel { OnlyCheckForExistNoDownload = true };

        var results = new ProjectTemplatesRestApiManager(_backend.Si()).CheckDownloadProjectTemplateSync(request).ProjectTemplateResults;

        Assert.Equal([("restaurant", "5.1"), ("shop", "1.0")], results.Select(r => (r.ProjectTemplateID, r.IsVersionNumber)));
        Assert.All(results, r => Assert.Null(r.ContentBytes));
    }

    [Fact]
    public void DynamicModules_an_older_module_comes_with_name_and_size_the_newest_is_up_to_date()
    {
        var manager = new DynamicModulesRestApiManager(_backend.Si());

        var older = manager.CheckDownloadModuleSync(new DynamicModuleDownloadRequestApiModel { ModuleName = "PdfExport", HaveVersionNumber = "3.0" });
        Assert.Equal(("3.1", "PdfExport.zip", false), (older.IsVersionNumber, older.ContentFileName, older.YourVersionIsUpToDate));
        Assert.Equal(_backend.Zip("dynamic-modules", "PdfExport", "3.1"), older.ContentBytes);
        Assert.Equal(older.ContentBytes.Length, older.ContentFileSize);

        var newest = manager.CheckDownloadModuleSync(new DynamicModuleDownloadRequestApiModel { ModuleName = "PdfExport", HaveVersionNumber = "3.1" });
        Assert.True(newest.YourVersionIsUpToDate);
        Assert.Null(newest.ContentBytes);
    }

    [Fact]
    public async Task CumulatedComponents_one_check_answers_each_kind_asked_and_skips_the_ignored()
    {
        var result = await new CumulatedComponentsRestApiManager(_backend.Si()).CheckDownloadUpdates(new CumulatedComponentsUpdateCheckRequestApiModel
        {
            DontAddNewElements = true,
            LayoutInfo = new CumulatedLayoutCheckApiModel { LayoutInfos = [new CumulatedLayoutInfoApiModel { LayoutID = "corporate-blue", HaveLayoutVersionNumber = "1.0" }] },
            WidgetInfo = new CumulatedWidgetCheckApiModel { WidgetInfos = [new CumulatedWidgetInfoApiModel { WidgetID = "slider", HaveWidgetVersionNumber = "2.0" }] },
            ArticleGroupInfo = new CumulatedArticleGroupCheckApiModel { Ignore = true }
        });

        var layout = Assert.Single(result.LayoutResults);
        Assert.Equal(_backend.Zip("layouts", "corporate-blue", "1.10"), layout.ContentBytes);
        Assert.True(Assert.Single(result.WidgetResults).YourVersionIsUpToDate);
        Assert.Null(result.ArticleGroupResults);
        Assert.Null(result.ProjectTemplateResults);
        Assert.True(result.MustRebuild && result.NeedApplyLayout);
    }

    [Fact]
    public async Task TaskBarBuddy_a_function_call_answers_with_the_pairs_of_that_function()
    {
        var manager = new TaskBarBuddyCommunicationRestApiManager(_backend.Si());
        TaskBarBuddyFunctionCallRequestApiModel call(string function) => new()
        {
            Data = [new TaskBarBuddyPairApiModel { Name = "Function", Value = function }],
            EnvironmentInfo = new TaskBarBuddyEnvironmentInfoApiModel { UsedUILanguage2 = "de", VersionDate = new DateTime(2026, 1, 1) }
        };

        var interval = (await manager.CallFunction(call("GetPollInterval"))).Data.Single();
        Assert.Equal(("PollIntervalSeconds", "900"), (interval.Name, interval.Value));
        Assert.Equal("Pong", manager.CallFunctionSync(call("Ping")).Data.Single().Name);
    }

    [Fact]
    public void Misc_and_web_fonts_come_from_the_data_folder()
    {
        var notice = new MiscRestApiManager(_backend.Si()).GetFreewareVersionNotifySync(new MiscFreewareVersionNotifyRequestApiModel());
        Assert.Equal("Made with {0}", notice.AnchorTemplate);
        Assert.Equal(("a website builder", true, 2), (notice.AnchorTexts[0].Text, notice.AnchorTexts[0].NoFollow, notice.AnchorTexts[0].Count));
        Assert.Equal("https://example.org/", notice.LinkDestinations[0].Url);

        var fonts = new WebFontsRestApiManager(_backend.Si());
        Assert.Contains("Roboto", fonts.GetJsonSync().Content);
        var file = fonts.DownloadFileSync(new WebFontsDownloadRequestApiModel { Url = "https://fonts.example/s/roboto.woff2", UserAgent = "test" });
        Assert.Equal("font bytes", Encoding.UTF8.GetString(file.Content));
    }

    [Fact]
    public async Task StockImages_categories_and_pages_are_the_folders_and_their_pictures()
    {
        var manager = new StockImagesRestApiManager(_backend.Si());

        var categories = (await manager.GetCategories(new StockImagesCategoriesInformation())).Categories;
        Assert.Equal([(1, "animals", 2), (2, "city", 1)], categories.Select(c => (c.ID, c.Name, c.ImageCount)));

        var animals = await manager.GetPhotos(new StockImagesPhotosInformation { CategoryId = 1, Page = 1 });
        Assert.Equal(["cat", "dog"], animals.Photos.Select(p => p.Name));
        using var http = new HttpClient();
        Assert.Equal("png", await http.GetStringAsync(animals.Photos[0].ImageDownloadUrl));

        Assert.Equal("bridge", (await manager.SearchPhotos(new StockImagesSearchInformation { Query = "BRID", Page = 1 })).Photos.Single().Name);
    }

    [Fact]
    public async Task Ai_the_stand_in_sells_no_tokens()
    {
        var status = await new AiRestApiManager(_backend.Si()).GetTokenStatus(new AiTokenStatusRequestApiModel { LicenseKey = "ANY-KEY" });

        Assert.False(status.Succeeded);
        Assert.False(status.CanStartRequest);
        Assert.False(string.IsNullOrEmpty(status.Message));
    }

    [Fact]
    public void An_error_answer_becomes_a_web_exception_with_status_and_server_message()
    {
        var x = Assert.Throws<WebApiCallException>(() => new DynamicModulesRestApiManager(_backend.Si())
            .CheckDownloadModuleSync(new DynamicModuleDownloadRequestApiModel { ModuleName = "NoSuchModule" }));

        Assert.Equal(WebExceptionStatus.ProtocolError, x.Status);
        Assert.Equal(HttpStatusCode.NotFound, x.StatusCode);
        Assert.Equal("No add-on module 'NoSuchModule'.", x.ServerMessage);
        Assert.Contains(WebApiCallException.UnsuccessfulResponseMessage, x.Message);
    }

    [Fact]
    public void A_backend_that_is_not_there_gives_a_connect_failure_and_the_sink_hears_of_it()
    {
        // Nothing listens on a port that was free a moment ago.
        var port = BackendFixture.FreePort();
        var sink = new RecordingSink();
        var x = Assert.Throws<WebApiCallException>(() => new LayoutsRestApiManager(new ServerInformation { BaseUrl = $"http://127.0.0.1:{port}/", LoggingSink = sink })
            .CheckDownloadLayoutSync(new LayoutDownloadRequestApiModel()));

        Assert.Equal(WebExceptionStatus.ConnectFailure, x.Status);
        Assert.Null(x.StatusCode);
        Assert.Contains(sink.Errors, e => e.Contains("LayoutsRestApiManager"));
    }

    private sealed class RecordingSink : ISimpleLoggingSink
    {
        public List<string> Errors { get; } = [];

        public void LogInfo(string message) { }

        public void LogWarn(string message) { }

        public void LogError(string message) => Errors.Add(message);
    }
}
