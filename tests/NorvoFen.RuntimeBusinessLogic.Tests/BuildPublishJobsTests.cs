using NorvoFen.RuntimeBusinessLogic.BuildPublish.Build;
using NorvoFen.RuntimeBusinessLogic.Publishing;
using NorvoFen.RuntimeBusinessLogic.Rendering.Engine;
using NorvoFen.RuntimeBusinessLogic.Rendering.FileOperations;
using NorvoFen.RuntimeBusinessLogic.Rendering.Macros;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Tests;

/// <summary>A build-and-publish sends what the build wrote: the engine reports those files as publish jobs.</summary>
public sealed class BuildPublishJobsTests : IDisposable
{
    private readonly ProjectFixture _fixture = new();
    private readonly WebProject _project;

    public BuildPublishJobsTests()
    {
        _project = _fixture.Open();
    }

    public void Dispose()
    {
        _project.Dispose();
        _fixture.Dispose();
    }

    private sealed class TestBuildParameterInfo : BuildParameterInfo
    {
        public TestBuildParameterInfo(WebProject webProject)
            : base(webProject, new StoreInformation(OutputFlavor.Production), false)
        {
        }
    }

    private List<PublishFileOperationJobInfo> build()
    {
        var bpi = new TestBuildParameterInfo(_project);
        bpi.AutoConfigureForBuild(null!, ProgressGuiMode.ToStdoutOnly);
        var jobs = new List<PublishFileOperationJobInfo>();
        var engine = new RenderEngine(new RenderEngineContext { WebProject = _project });
        engine.PublishJobsAdded += (_, e) => jobs.AddRange(e.Infos);
        engine.Process(bpi);
        return jobs;
    }

    [Fact]
    public void TheFilesABuildWroteBecomePublishJobs_AnUnchangedSiteGivesNone()
    {
        var first = build();

        Assert.Contains(first, j => j.RemoteRelativeFilePath == "index.html" && j.IsPage && File.Exists(j.LocalFilePath));
        Assert.Contains(first, j => j.RemoteRelativeFilePath == "layout/css/site.css" && !j.IsPage);
        Assert.DoesNotContain(build(), j => j.IsPage);
    }

    [Fact]
    public void ThePredefinedDirtyCopyJobsAreTheLayoutFilesKeptToCopyOrMissingInTheOutput()
    {
        build();
        var production = new StoreInformation(OutputFlavor.Production);
        var parameters = new RenderEngineParameterInfo(_project, production, false);
        Assert.Empty(parameters.GetPredefinedDirtyCopyJobs(null, production));

        using var manager = new RenderFileOperationManager(null, _project, production);
        manager.GenerateTodoJobCopyAll().Single(j => j.RelativePath2 == "layout/css/site.css").Store();
        Assert.Equal("layout/css/site.css", Assert.Single(parameters.GetPredefinedDirtyCopyJobs(null, production)).RelativePath2);

        build();
        File.Delete(Path.Combine(_project.SettingsOutput.GetOutputBaseFolder().FullName, "layout", "css", "site.css"));
        Assert.Equal("layout/css/site.css", Assert.Single(parameters.GetPredefinedDirtyCopyJobs(null, production)).RelativePath2);
    }

    [Fact]
    public void StoredCopyAllJobsCopyTheLayoutFilesAgainAtTheNextBuildOnly()
    {
        build();
        using var manager = new RenderFileOperationManager(null, _project, new StoreInformation(OutputFlavor.Production));
        var jobs = manager.GenerateTodoJobCopyAll();
        Assert.Contains(jobs, j => j.RelativePath2 == "layout/css/site.css" && File.Exists(j.AbsolutePath1));
        Assert.DoesNotContain(build(), j => j.RemoteRelativeFilePath == "layout/css/site.css");

        jobs.ForEach(job => job.Store());

        Assert.Contains(build(), j => j.RemoteRelativeFilePath == "layout/css/site.css");
        Assert.DoesNotContain(build(), j => j.RemoteRelativeFilePath == "layout/css/site.css");
    }

    [Fact]
    public void AnOidPatternMatchesTheWholeObjectIDOnly()
    {
        var pattern = "oid://image/12" + RenderingObjectIDMacrosNew.CheckAddGeneratedOidRX("12");

        Assert.Equal("<img src=\"x.png\"> <img src=\"oid://image/123\">",
            System.Text.RegularExpressions.Regex.Replace("<img src=\"oid://image/12\"> <img src=\"oid://image/123\">", pattern, "x.png"));
    }
}
